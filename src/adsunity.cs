/*
 * Makes each click of the assigned button show the "video" ad, only when Unity Ads reports it
 * ready.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class adsunity : MonoBehaviour 
{

    public Button yourButton;
    

    // Use this for initialization
    
    void Start()
    {
        yourButton.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        if (Advertisement.IsReady("video")) Advertisement.Show("video");
    }
}
