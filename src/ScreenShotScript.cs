using UnityEngine;

public class ScreenShotScript : MonoBehaviour
{
    private string folderPath;
    private string filename = "ScreenShotCount";
    void Start()
    {
        folderPath = Application.dataPath;
        Debug.Log(Application.dataPath);

        if (!PlayerPrefs.HasKey(filename))
            PlayerPrefs.SetInt(filename, 0);
    }
    void Update()
    {
        // The counter is raised before capture, so the first screenshot is numbered 1.
        if (Input.GetMouseButtonDown(1))
        {
            PlayerPrefs.SetInt(filename, PlayerPrefs.GetInt(filename) + 1);
            Application.CaptureScreenshot(folderPath + "/" + PlayerPrefs.GetInt(filename) + ".png", 1);
        }
    }
}
