/*
 * A reward icon in the task tips. OnOpenWindow takes an item id and loads its C_ItemInfo and
 * sprite, and a click on the icon opens that item's tips through UI_TipsManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_Task_Tips_RewardItemController : UI_Behaviour
{   
    /// <summary>
    /// 物品图片
    /// </summary>
    private Image image__item_icom;
   
    /// <summary>
    /// 物品信息 
    /// </summary>
    private C_ItemInfo itemInFo;

    protected override void OnInitWindow()
    {
        image__item_icom = transform.Find("image__item_icom").GetComponent<Image>();
        // Read once at init; while raycastTarget is false, the icon takes no clicks and OnClick
        // never runs.
        image__item_icom.raycastTarget = UI_TipsManager.IsfunctionOpen;
    
        UGUI_EventListener.Get(image__item_icom.gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (go == image__item_icom.gameObject)
        {
            UI_TipsManager.ShowTips(itemInFo);
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a boxed Int32; any other type throws InvalidCastException here.
        Int32 itemid = (Int32)objects[0];
        itemInFo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(itemid);

        UI_Behaviour_Helper.GetItemInfo__Sprite(itemInFo, image__item_icom, null);
    }
}
