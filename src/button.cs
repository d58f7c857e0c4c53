/*
 * Menu actions: load scene index 1, or quit.
 */
using UnityEngine;

public class button : MonoBehaviour {

    public void buttons()
    {
        Application.LoadLevel(1);
    }
    public void exit()
    {
        Application.Quit();
    }
}
