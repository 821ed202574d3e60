/*
 * Maps each promote type to one registered GameObject and shows or hides that object on request.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Promote {

    private Dictionary<UI_Enum.UiPromoteTypeEnum, GameObject> promoteImageDic = new Dictionary<UI_Enum.UiPromoteTypeEnum, GameObject>();

    /// <summary>
    /// A type registers once; a second registration is logged and ignored, keeping the first
    /// object.
    /// </summary>
    public void Register(UI_Enum.UiPromoteTypeEnum uiPromote, GameObject go)
    {
        if (promoteImageDic.ContainsKey(uiPromote))
        {
            Logger.LogError("[UI_Promote]  Repeat Register");
            return;
        }
        promoteImageDic.Add(uiPromote, go); 
    }

    /// <summary>
    /// An unregistered type is logged and nothing changes.
    /// </summary>
    public void UpdatePromoteState(UI_Enum.UiPromoteTypeEnum uiPromote, bool state)
    {
        if (!promoteImageDic.ContainsKey(uiPromote))
        {
            Logger.LogError("[UI_Promote] Want To Action a UnRegister Component   [NAME] " + uiPromote);
            return;
        }
        promoteImageDic[uiPromote].SetActive(state);
    }

    public UI_Promote()
    { }
}
