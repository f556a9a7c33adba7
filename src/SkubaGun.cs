/*
 * Activates one entry of All_Guns by the saved SelectedWeapon string: SpearGun selects index 0 and
 * RifleGun index 1, and any other value activates none.
 */
using UnityEngine;

public class SkubaGun : MonoBehaviour
{
   
    public GameObject[] All_Guns;
	
	
	void Start ()
	{
	    	
	    if (PlayerPrefs.GetString ("SelectedWeapon").Equals ("SpearGun"))
        {
            All_Guns[0].gameObject.SetActive(true);           
        }
        else if (PlayerPrefs.GetString ("SelectedWeapon").Equals ("RifleGun"))
        {
            All_Guns[1].gameObject.SetActive(true);
        }
	}


	
	
}
