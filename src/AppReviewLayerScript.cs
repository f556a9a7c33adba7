/*
 * Handles taps on the app review layer. On each mouse release it casts a ray from the HUD camera
 * and checks the tag of the collider it hits. The review, feedback and close buttons each play the
 * controller's sound, hide the review layer and show the level-accomplished layer.
 */
using UnityEngine;

public class AppReviewLayerScript : MonoBehaviour
{
    public GameObject controller;
    public Camera HUDCamera;
    public GameObject AppReviewLayer;
    public GameObject LevelaccomplishedLayer;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Acts on button release rather than press, so one tap triggers one action.
        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hit;
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);

            // If the ray hits no collider, the tap does nothing.
            if (Physics.Raycast(ray, out hit))
            {
                Debug.Log("button hit tag " + hit.collider.tag);

                if (hit.collider.tag == "ReviewButton")
                {
                    controller.GetComponent<AudioSource>().Play();
                    // open review link
                    AGameUtils.rateUsLink();
                    AppReviewLayer.SetActive(false);
                    LevelaccomplishedLayer.SetActive(true);
                    // Only the review button sets this flag. Feedback and close leave it
                    // unchanged.
                    Constants.isappreviewed = true;
                }
                if (hit.collider.tag == "FeedBack")
                {
                    controller.GetComponent<AudioSource>().Play();
                    AGameUtils.SendFeedbackMail();
                    AppReviewLayer.SetActive(false);
                    LevelaccomplishedLayer.SetActive(true);
                }


                // The three tag checks are separate ifs, but a collider has exactly one tag, so at
                // most one branch runs per tap.
                if (hit.collider.tag == "CloseButton")
                {
                    controller.GetComponent<AudioSource>().Play();
                    AppReviewLayer.SetActive(false);
                    LevelaccomplishedLayer.SetActive(true);

                }


            }
        }

    }


}
