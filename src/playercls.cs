/*
 * Inspector-serializable groups: a player's panel, label and button, and a colour pair.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;

[Serializable]
public class player
{
    public Image panel;
    public Text text;
    public Button btn;
}
[Serializable]
public class playerColor
{
    public Color panelColor;
    public Color textColor;
}
