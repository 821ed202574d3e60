/*
 * Shows one reward icon and its count from a map entry whose key is the item id and whose value is
 * the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widgt_UI_WelfareHall_Carnival_DayReward_Item_Grid : UI_Behaviour
{
    private Image image__item_icon;
    private Text text__item_num;

    protected override void OnInitWindow()
    {

        this.image__item_icon = this.transform.Find("IconMask/image__item_icon").GetComponent<Image>();
        this.text__item_num = this.transform.Find("text__item_num").GetComponent<Text>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // The first argument has to be a UI_struct.Map.
        UI_struct.Map map = (UI_struct.Map)objects[0];
        C_ItemInfo c_ItemInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(map.Key);
        UI_Behaviour_Helper.GetItemInfo__Sprite(c_ItemInfo, this.image__item_icon, null);
        this.text__item_num.text = map.Value.ToString();

    }

}
