/*
 * Shows an integer fight-force value through the child Image components, redrawing only when
 * SetData receives a different number. Refresh forces a redraw with the stored value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DataBaseSpace;
using UI_Enum;


public class FightForceIcon : HMComponent
{
    private Image[] image__fightingForces;

    /// <summary>
    /// Starts at -1 so that the first SetData with any other value draws.
    /// </summary>
    private int fightForceNum = -1;
    public override void SetData(object _data)
    {
        int fightForce = (int)_data;
        if (fightForceNum == fightForce)
            return;

        fightForceNum = fightForce;
        updateDisplay();
    }

    void updateDisplay()
    {
        // The images are collected once, inactive children included, and reused on every later
        // redraw.
        if (image__fightingForces == null)
            image__fightingForces = GetComponentsInChildren<UnityEngine.UI.Image>(true);

        UI_Behaviour_Helper.UpdatePowerShow(image__fightingForces, fightForceNum);
    }

    public void Refresh()
    {
        updateDisplay();
    }

}
