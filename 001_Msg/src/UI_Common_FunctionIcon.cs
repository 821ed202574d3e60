/*
 * Shows a function icon. On open, objects[0] is cast to a string id, and the sprite loaded from
 * "FunctionIcon/" plus that id overrides the cached Image's sprite.
 */
using DataBaseSpace;
using Msg;
using UnityEngine;
using UnityEngine.UI;

public class UI_Common_FunctionIcon : UI_Behaviour_Language
{
    Image image__function_icon;//图片__功能图标

    protected override void OnInitWindow()
    {
        image__function_icon = transform.Find("image__function_icon").GetComponent<Image>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        string objID = (string)objects[0];//objects 0
        image__function_icon.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite("FunctionIcon/" + objID);
    }
}
