/*
 * Each frame, a number key loads a scene by its build index, giving direct jumps between levels.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;
using CnControls;

public class ReloadLvl : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Keys map in reverse: 0 loads index 0, and 9 down to 5 load 1 to 5. The else chain loads
        // at most one scene per frame.
        if (Input.GetKeyDown("0"))
            Application.LoadLevel(0);
        else if (Input.GetKeyDown("9"))
            Application.LoadLevel(1);
        else if (Input.GetKeyDown("8"))
            Application.LoadLevel(2);
        else if (Input.GetKeyDown("7"))
            Application.LoadLevel(3);
        else if (Input.GetKeyDown("6"))
            Application.LoadLevel(4);
        else if (Input.GetKeyDown("5"))
            Application.LoadLevel(5);
    }


}
