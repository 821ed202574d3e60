/*
 * Fills one reward row from the C_ItemInfo given as the first open argument: the icon through the
 * shared helper, plus the item's name and count.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_GetItems_ItemController : UI_Behaviour
{
    private Image image__item_icon;
    private Text text__item_num;
    private Text text__item_name;

    protected override void OnInitWindow()
    {
        image__item_icon = transform.Find("IconMask/image__item_icon").GetComponent<Image>();
        text__item_name = transform.Find("text__item_name").GetComponent<Text>();
        text__item_num = transform.Find("text__item_num").GetComponent<Text>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        C_ItemInfo info = (C_ItemInfo)objects[0];
        UI_Behaviour_Helper.GetItemInfo__Sprite(info, image__item_icon);
        text__item_name.text = info.Name;
        // When the row comes from UI_GetItems, this is the merged total for that Id.
        text__item_num.text = info.Count.ToString();
    }

}
