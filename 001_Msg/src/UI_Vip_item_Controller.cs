/*
 * Fills one gift item cell: objects[0] is an item id used to load the item's table entry and icon,
 * and objects[1] the count shown as text; both must be boxed ints.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_Vip_item_Controller : UI_Behaviour
{
    private Image image__item_icon;
    private Text text__item_num;

    /// <summary>
    /// item_icon
    /// </summary>
    protected override void OnInitWindow()
    {
        image__item_icon = transform.Find("IconMask/image__item_icon").GetComponent<Image>();
        text__item_num = transform.Find("text__item_num").GetComponent<Text>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        int itemId = (int)objects[0];
        int num = (int)objects[1];
        C_ItemInfo temp = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(itemId);
        UI_Behaviour_Helper.GetItemInfo__Sprite(temp, image__item_icon, null);
        text__item_num.text = num.ToString();

    }
}
