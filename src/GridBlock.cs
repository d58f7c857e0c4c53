/*
 * A board cell: on click it writes the controller's current mark into its label, disables itself
 * so the cell cannot be retaken, then ends the turn.
 */
using UnityEngine.UI;
using UnityEngine;

public class GridBlock : MonoBehaviour
{
    

    public Button btn;
    public Text btntext;
    private controller gamecontroller;

    public void SetBlock()
    {
        btntext.text = gamecontroller.Getplayersid();
        btn.interactable = false;
        gamecontroller.endturn();
    }

    /// <summary>
    /// Called by controller.Awake for every cell, so gamecontroller is set before any click.
    /// </summary>
    public void setReference (controller control)
    {
        gamecontroller = control;
    }
    public void setBlock()
    {
        btntext.text = gamecontroller.Getplayersid();
        btn.interactable = false;
        gamecontroller.endturn();
    }
}
