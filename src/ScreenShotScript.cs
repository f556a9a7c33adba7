/*
 * On each right mouse press, increments a PlayerPrefs counter and saves a screenshot named after
 * the new count, such as 3.png, into Application.dataPath; Start seeds the counter at 0 once.
 */
using UnityEngine;

public class ScreenShotScript : MonoBehaviour
{
    private string folderPath;
    private string screenShotCountKey = "ScreenShotCount";
    void Start()
    {
        folderPath = Application.dataPath;
        Debug.Log(Application.dataPath);

        if (!PlayerPrefs.HasKey(screenShotCountKey))
            PlayerPrefs.SetInt(screenShotCountKey, 0);
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            PlayerPrefs.SetInt(screenShotCountKey, PlayerPrefs.GetInt(screenShotCountKey) + 1);
            Application.CaptureScreenshot(folderPath + "/" + PlayerPrefs.GetInt(screenShotCountKey) + ".png", 1);
        }
    }
}
