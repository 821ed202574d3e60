/*
 * At init each UiMapEnum value's name is tried as "Map/button__" plus that name; each button found
 * is stored with its value in mapButtonDic, so one OnClick serves both the close button and every
 * map button. Opening places the self mark from System_MapTransfer and passes this window to
 * Logic_Main.Ui_main.ActiveUI_AfterTween.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The world map: a button per map, named "button__" and the map's name (button__Snow, ...); a click
/// closes the map and transfers the player there. A mark shows where the player stands.
/// </summary>
public class UI_WorldMap : UI_Behaviour_Language
{
    private Button button__close;
    private RectTransform image__self;
    private Dictionary<GameObject, UiMapEnum> mapButtonDic = new Dictionary<GameObject, UiMapEnum>();

    protected override void OnInitWindow()
    {
        isAutoEnable = false;
        button__close = transform.Find("button__close").GetComponent<Button>();
        image__self = transform.Find("Map/image__self").GetComponent<RectTransform>();
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        // A value without a matching button is skipped, so the map can show fewer buttons than the
        // enum has values.
        foreach (UiMapEnum map in Enum.GetValues(typeof(UiMapEnum)))
        {
            Transform button = transform.Find("Map/button__" + map);
            if (button != null)
            {
                mapButtonDic.Add(button.gameObject, map);
                UGUI_EventListener.Get(button.gameObject).onClick = OnClick;
            }
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        image__self.anchoredPosition = ClientSystem.Instance.GetSystem<System_MapTransfer>().GetWorldMapAnchoredPostion();
        Logic_Main.Ui_main.ActiveUI_AfterTween(this);
    }

    private void OnClick(GameObject go)
    {
        UiMapEnum map;
        // Any other clicked object is neither close nor in mapButtonDic, so it does nothing.
        if (go == button__close.gameObject)
        {
            UIManager.Instance.CloseUi<UI_WorldMap>();
        }
        else if (mapButtonDic.TryGetValue(go, out map))
        {
            // The window is closed before MapTransfer runs, so the map is gone when the transfer
            // starts.
            UIManager.Instance.CloseUi<UI_WorldMap>();
            ClientSystem.Instance.GetSystem<System_MapTransfer>().MapTransfer(map);
        }
    }
}
