/*
 * Quits the application on the frame Escape is pressed.
 */
using UnityEngine;

public class GlobalQuit : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
            Debug.Log("Game Quit");
        }

    }
}
