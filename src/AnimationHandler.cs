/*
 * Fades two scratch objects out after they are shown. Start hides both; Update lowers each one's
 * alpha every frame; each hit method shows its scratch at full opacity, and the fade then takes it
 * back to transparent.
 */
using UnityEngine;

public class AnimationHandler : MonoBehaviour
{
    public GameObject rightScratch;
    public GameObject leftScratch;

    // Use this for initialization
    void Start()
    {
        rightScratch.SetActive(false);
        leftScratch.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha drops by 0.02 per frame and is clamped at 0. A full-opacity scratch therefore
        // becomes transparent after 50 frames, so the fade speed depends on frame rate.
        rightScratch.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, Mathf.Clamp01(rightScratch.GetComponent<Renderer>().material.color.a - 0.02f));
        leftScratch.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, Mathf.Clamp01(leftScratch.GetComponent<Renderer>().material.color.a - 0.02f));
    }

    void onHitRightEventComplete()
    {
        // Setting alpha back to 1 restarts the fade from full opacity.
        rightScratch.SetActive(true);
        rightScratch.transform.GetComponent<Renderer>().sharedMaterial.color = new Color(1f, 1f, 1f, 1);
    }
    void onHitLeftEventComplete()
    {
        leftScratch.SetActive(true);
        leftScratch.transform.GetComponent<Renderer>().sharedMaterial.color = new Color(1f, 1f, 1f, 1);
    }

}
