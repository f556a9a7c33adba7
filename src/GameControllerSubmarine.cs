/*
 * Switches between a movement view and a scoped firing view for two independent control sets, the
 * plain fields and the _heli ones, and fires a gun from the scope. Update raycasts from
 * ShipGunSponer each frame and keeps the result in hit, which OnGunshipFire reads to place a
 * spark. OnSwitchWeapon swaps the gun and missile fire buttons and publishes the choice in
 * Constants. The three flags each start false, so the first call of every toggle enters the scope
 * or selects the gun.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameControllerSubmarine : MonoBehaviour
{

    public GameObject spark;

    public Sprite redcrossair_ship, whitecrosair_ship;

    public GameObject ShipGunSponer;


    public GameObject crossair;
    public GameObject joystick;
    public GameObject firebutton;
    public GameObject scopecamera;
    public GameObject maincamera;
    public GameObject touchpanel;
    public GameObject Missilefirbutton;
    public GameObject gunfirebutton;
    public GameObject switchweaponbutton;
    public GameObject gunship;
    public GameObject muzzel;


    public GameObject switchweaponbutton_heli;
    public GameObject crossair_heli;
    public GameObject joystick_heli;
    public GameObject firebutton_heli;
    public GameObject scopecamera_heli;
    public GameObject maincamera_heli;
    public GameObject touchpanel_heli;

    public GameObject joystick2_heli;





    private bool isfiring;

    private bool isfiring_heli;

    private bool isgunship;


    private RaycastHit hit;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Raycast with no range limit, run every frame. OnGunshipFire reuses its result, and the
        // crosshair turns white when nothing is hit.
        if (Physics.Raycast(ShipGunSponer.transform.position, ShipGunSponer.transform.forward, out hit))
        {


            if (hit.collider.tag == "NavyShip" || hit.collider.tag == "Submarine")
            {
                crossair.GetComponent<Image>().sprite = redcrossair_ship;
            }
            else
            {
                crossair.GetComponent<Image>().sprite = whitecrosair_ship;

            }
        }
        else
        {
            crossair.GetComponent<Image>().sprite = whitecrosair_ship;
        }
        // Draws only the unscaled forward vector, a one-unit line in the Scene view, although the
        // cast itself has no limit.
        Debug.DrawRay(ShipGunSponer.transform.position, ShipGunSponer.transform.forward, Color.red);
    }


    /// <summary>
    /// There is no timeScale check here, so the toggle works at any time; the two branches set the
    /// same seven objects to opposite states.
    /// </summary>
    public void OnFrieMode()
    {
        isfiring = !isfiring;

        if (isfiring)
        {
            switchweaponbutton.SetActive(true);
            crossair.SetActive(true);
            joystick.SetActive(false);
            touchpanel.SetActive(true);
            firebutton.SetActive(true);
            scopecamera.SetActive(true);
            maincamera.SetActive(false);
        }
        else
        {

            switchweaponbutton.SetActive(false);
            crossair.SetActive(false);
            joystick.SetActive(true);
            touchpanel.SetActive(false);
            firebutton.SetActive(false);
            scopecamera.SetActive(false);
            maincamera.SetActive(true);
        }
    }

    /// <summary>
    /// The same toggle for the _heli set, which also hides and restores a second joystick.
    /// </summary>
    public void OnFrieMode_heli()
    {
        isfiring_heli = !isfiring_heli;

        if (isfiring_heli)
        {
            switchweaponbutton_heli.SetActive(true);
            crossair_heli.SetActive(true);
            joystick_heli.SetActive(false);
            joystick2_heli.SetActive(false);
            touchpanel_heli.SetActive(true);
            firebutton_heli.SetActive(true);
            scopecamera_heli.SetActive(true);
            maincamera_heli.SetActive(false);


        }
        else
        {

            switchweaponbutton_heli.SetActive(false);
            crossair_heli.SetActive(false);
            joystick_heli.SetActive(true);
            joystick2_heli.SetActive(true);
            touchpanel_heli.SetActive(false);
            firebutton_heli.SetActive(false);
            scopecamera_heli.SetActive(false);
            maincamera_heli.SetActive(true);
        }
    }



    public void OnSwitchWeapon()
    {
        isgunship = !isgunship;
        // The choice is copied into the static Constants.isMachineGunSelected, so it can be read
        // outside this component.
        Constants.isMachineGunSelected = isgunship;
        if (isgunship)
        {
            gunfirebutton.SetActive(true);
            Missilefirbutton.SetActive(false);
            gunship.SetActive(true);
        }
        else
        {
            gunfirebutton.SetActive(false);
            Missilefirbutton.SetActive(true);
            gunship.SetActive(false);

        }
    }


    public void OnGunshipFire()
    {
        // The spark takes the hit object's rotation, not the surface normal, and is removed after
        // 2 s; with no hit there is no spark.
        if (hit.collider)
        {

            Destroy(Instantiate(spark, hit.point, hit.transform.rotation), 2);
        }

        // The recoil punch and the muzzle flash run on every shot, hit or miss; PunchPosition
        // shakes gunship by -1 on z and returns it.
        iTween.PunchPosition(gunship, iTween.Hash("z", -1f, "easetype", iTween.EaseType.punch));

        muzzel.SetActive(true);
        // Each shot starts its own 0.2 s timer, so an earlier shot's timer can hide the flash of a
        // later shot sooner.
        StartCoroutine(muzzlewait(0.2f));
    }

    IEnumerator muzzlewait(float s)
    {
        yield return new WaitForSeconds(s);
        muzzel.SetActive(false);
    }
}
