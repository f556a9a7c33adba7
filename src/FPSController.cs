/*
 * Runs the player's scoped weapon in the shark-hunting mode. Start records which of SharkAreas is
 * active, and Update raycasts from ShipGunSponer every frame, tints the crosshair red over
 * NavyShip or Submarine tags, stores the result in hit and steers the latest arrow toward it.
 * OnFrieMode swaps between the movement controls and the scope view. OnGunshipFire fires using the
 * stored hit: each hit on a tagged target stops its hoMove, enables its EnemyAI and shrinks a
 * child's scale, and the third hit from full scale kills it and reports to the current area.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FPSController : MonoBehaviour
{

    public GameObject spark;

    public Sprite redcrossair_ship, whitecrosair_ship;

    public GameObject ShipGunSponer;



    public GameObject crossair;
    public GameObject joystick;
    public GameObject scopecamera;
    public GameObject maincamera;
    public GameObject touchpanel;

    public GameObject gunfirebutton;

    public GameObject muzzel;

    private bool isfiring;

    private bool isfiring_heli;

    private bool isgunship;

    public GameObject Gun;

    public GameObject BloodPrefab;





    /// <summary>
    /// Written by Update's raycast and read by OnGunshipFire, so a shot acts on whatever the last
    /// frame's ray found.
    /// </summary>
    private RaycastHit hit;

    float RayDistance;

    // Use this for initialization
    void Start()
    {
        #region For SharkHunting

        ActivateCurrentSharkAreaa();

        #endregion
    }

    #region For SharkHunting
     private GameObject CurrentSharkAreaa;
     
     public GameObject[] SharkAreas;

    /// <summary>
    /// The loop does not break on a match, so with several active areas the one at the highest
    /// index is kept; with none, the field is left as it was, which is null at start.
    /// </summary>
    public void ActivateCurrentSharkAreaa()
    {
        for (int i = 0; i < SharkAreas.Length; i++)
        {
            if (SharkAreas[i].activeInHierarchy)
            {
                CurrentSharkAreaa = SharkAreas[i].gameObject;
                Debug.Log("Current-----" + CurrentSharkAreaa.name);
            }
        }
    }

    public void Inform_Shark_Height()
    {
        // Component.SendMessage reaches every MonoBehaviour on the area's GameObject that has a
        // MAintain_Shark_Height method, not just the SharkAreas component.
        CurrentSharkAreaa.GetComponent<SharkAreas>().SendMessage("MAintain_Shark_Height");
    }
    #endregion
    #region For SharkHunting
 public GameObject SwimButton1 , SwimButton2;
    #endregion


    // Update is called once per frame
    void Update()
    {

         #region For SharkHunting
        // Range depends on the saved "level": 20 units below level 9 and 40 from level 9 up; a
        // missing key reads as 0 and gets 20.
        if (PlayerPrefs.GetInt("level") < 9)
        {
            if (Physics.Raycast(ShipGunSponer.transform.position, ShipGunSponer.transform.forward, out hit, 20))
            {

                if (hit.collider.tag == "NavyShip" || hit.collider.tag == "Submarine")
                {
                    crossair.GetComponent<Image>().sprite = redcrossair_ship;
                    Debug.Log("Reddd");
                }
                else
                {
                    crossair.GetComponent<Image>().sprite = whitecrosair_ship;

                }
                // Moves the last fired arrow at most 0.8 units per frame toward the current hit
                // point, so a point 16 units away takes 20 frames; once the arrow is destroyed,
                // Unity's null comparison ends these updates.
                if (ArrowClones != null)
                {
                    ArrowClones.transform.position = Vector3.MoveTowards(ArrowClones.transform.position, hit.point , 0.8f);
                }
            }
            else
            {
                crossair.GetComponent<Image>().sprite = whitecrosair_ship;
            }
            Debug.DrawRay(ShipGunSponer.transform.position, ShipGunSponer.transform.forward * 20, Color.red);
        }
        else
        {
            if (Physics.Raycast(ShipGunSponer.transform.position, ShipGunSponer.transform.forward, out hit, 40))
            {


                if (hit.collider.tag == "NavyShip" || hit.collider.tag == "Submarine")
                {
                    crossair.GetComponent<Image>().sprite = redcrossair_ship;
                    Debug.Log("Reddd");
                }
                else
                {
                    crossair.GetComponent<Image>().sprite = whitecrosair_ship;
                    Debug.Log("white");
                }

                if (ArrowClones != null)
                {
                    ArrowClones.transform.position = Vector3.MoveTowards(ArrowClones.transform.position ,hit.point , 0.8f);
                }
            }
            else
            {
                
                    crossair.GetComponent<Image>().sprite = whitecrosair_ship;
                
                Debug.Log("NotCasting.....");
            }
            Debug.DrawRay(ShipGunSponer.transform.position, ShipGunSponer.transform.forward * 40, Color.red);
        }
         #endregion
    }


    public void OnFrieMode()
    {
        // With timeScale at 0 the toggle is ignored and the UI stays as it is.
        if (Time.timeScale > 0)
        {
            isfiring = !isfiring;


            if (isfiring)
            {
                crossair.SetActive(true);
                joystick.SetActive(false);
                touchpanel.SetActive(true);
                gunfirebutton.SetActive(true);
                scopecamera.SetActive(true);
                maincamera.SetActive(false);

                #region For SharkHunting
                SwimButton1.SetActive(false); //ForSharkHnting
                SwimButton2.SetActive(false); //ForSharkHnting
                #endregion
                #region For SharkHunting
                // Only FPS_Arrow is null-checked, so Players_Arrow must be assigned whenever
                // FPS_Arrow is.
                if (FPS_Arrow != null)
                {
                    FPS_Arrow.SetActive(true);
                    Players_Arrow.SetActive(false);
                }
               
                // Only the diver's renderers are turned off and the objects stay active; SkubaSkin
                // must be set whenever SkubaAccessories is.
                if (SkubaAccessories != null)
                {
                    SkubaAccessories.GetComponent<SkinnedMeshRenderer>().enabled = false;
                    SkubaSkin.GetComponent<SkinnedMeshRenderer>().enabled = false;
                }
                // The boat canvas is hidden in the scope and restored afterwards only when the
                // saved level is above 5.
                if (BoatCanvas != null && PlayerPrefs.GetInt("level") > 5)
                {
                    BoatCanvas.SetActive(false);
                }
                #endregion


            }
            else
            {
               


                crossair.SetActive(false);
                touchpanel.SetActive(false);
                gunfirebutton.SetActive(false);
                scopecamera.SetActive(false);
                maincamera.SetActive(true);
                #region For SharkHunting
                if (FPS_Arrow != null)
                {
                    FPS_Arrow.SetActive(false);
                    Players_Arrow.SetActive(true);
                }
                // On the object named "FPSCanvas_Boat", the joystick and swim buttons stay hidden
                // after leaving the scope.
                if (this.gameObject.name != "FPSCanvas_Boat")
                {
                    joystick.SetActive(true);

                    SwimButton1.SetActive(true);
                    SwimButton2.SetActive(true);
                }
                if (SkubaAccessories != null)
                {
                    SkubaAccessories.GetComponent<SkinnedMeshRenderer>().enabled = true;
                    SkubaSkin.GetComponent<SkinnedMeshRenderer>().enabled = true;
                }
                if (BoatCanvas != null && PlayerPrefs.GetInt("level") > 5)
                {
                    BoatCanvas.SetActive(true);
                }
                #endregion
            }
        }
    }

    public GameObject Arrow;

   private GameObject ArrowClones;
    public void OnGunshipFire()
    {
        if (Time.timeScale > 0)
        {
            #region For SharkHunting

            // An arrow is spawned only when the last raycast hit something; it is parented to
            // scopecamera so it follows the view while Update moves it, and it is destroyed after
            // 0.7 s.
            if (hit.collider)
            {
                ArrowClones = Instantiate(Arrow, ShipGunSponer.transform.position, ShipGunSponer.transform.rotation) as GameObject;
                ArrowClones.transform.parent = scopecamera.transform;
                ArrowClones.GetComponent<Renderer>().enabled = true;
                Destroy(ArrowClones, 0.7f);
            }
            

            #endregion
            Gun.GetComponent<Animation>().CrossFade("Single_Shot");

            // GunSound plays on every shot, and once more in the target branch, so a hit on a
            // tagged target plays it twice.
            Player_Obj.GetComponent<AudioSource>().PlayOneShot(GunSound);

            if (hit.collider)
            {


                if (hit.collider.tag == "NavyShip" || hit.collider.tag == "Submarine")
                {
                    #region For SharkHunting

                    hit.collider.GetComponent<hoMove>().Stop();
                    hit.collider.GetComponent<EnemyAI>().enabled = true;

                    #endregion
                    Player_Obj.GetComponent<AudioSource>().PlayOneShot(GunSound);

                    GameObject bloodEffect = Instantiate(BloodPrefab, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
                    Destroy(bloodEffect, 0.5f);

                    // The x scale of child index 3 counts the remaining hits, dropping 0.33 per
                    // hit: from 1 it goes 0.67, 0.34, 0.01, and only the third value is under
                    // 0.09, so the third hit kills. Once the scale is at or below 0, nothing more
                    // is subtracted.
                    if (hit.collider.gameObject.transform.GetChild(3).localScale.x > 0)
                    {
                        hit.collider.gameObject.transform.GetChild(3).localScale -= new Vector3(0.33f, 0, 0);

                        if (hit.collider.gameObject.transform.GetChild(3).localScale.x < 0.09)
                        {
                            Player_Obj2.GetComponent<AudioSource>().Play();

                            // The added Rigidbody hands the body to physics, and clearing the tag
                            // makes later raycasts and shots no longer treat it as a target.
                            hit.collider.gameObject.AddComponent<Rigidbody>();
                            hit.collider.gameObject.tag = "Untagged";

                            KilledShark = hit.collider.gameObject;

                            // HideSharks hides this target after 0.5 s.
                            StartCoroutine(HideSharks(KilledShark));


                            Debug.Log("Killed");

                            #region For SharkHunting
                            // Needs CurrentSharkAreaa to have been set by
                            // ActivateCurrentSharkAreaa; each kill sends one Shark_Killing_Status
                            // message to that area's GameObject.
                            CurrentSharkAreaa.gameObject.GetComponent<LevelObjectiveManager>().SendMessage("Shark_Killing_Status");
                            #endregion
                        }
                    }

                    // Runs on every hit, not only on kills: the target's hoMove is stopped and
                    // disabled, and its EnemyAI chase toward the diver begins.
                    hit.collider.gameObject.GetComponent<hoMove>().Stop();
                    hit.collider.gameObject.GetComponent<hoMove>().enabled = false;

                    #region For SharkHunting

                    hit.collider.gameObject.GetComponent<EnemyAI>().enabled = true;
                    #endregion
                }
            }
        }
    }

    private GameObject KilledShark;

    IEnumerator muzzlewait(float s)
    {
        yield return new WaitForSeconds(s);
        muzzel.SetActive(false);
    }

    #region For SharkHunting
    public GameObject SkubaAccessories , SkubaSkin;
    public GameObject BoatCanvas;
    #endregion

    /// <summary>
    /// Runs on this component, so if this object is deactivated within the 0.5 s the shark is not
    /// hidden.
    /// </summary>
    IEnumerator HideSharks(GameObject shark)
    {
        yield return new WaitForSeconds(0.5f);
        shark.SetActive(false);
    }

    #region For SharkHunting
    public GameObject Player_Obj , Player_Obj2;
    public AudioClip GunSound , SharkKillSound;
    public GameObject FPS_Arrow ;
    #endregion
    public GameObject Players_Arrow;
}
