/*
 * Fills one cell of the gem scroll with an item icon and count. Index 25 shows the first entry of
 * the drop list passed in by the scroll. Every other index cycles through the configured display
 * list for the given type.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UI_GemThomas_ScrollItem : UI_Behaviour
{
    private Image image__item_icon;
    private Text text__item_num;
    private int _index;

    public int Index
    {
        get
        {
            return _index;
        }
    }
    public void SetIndex(int newIndex, Vector2 position)
    {
        _index = newIndex;
        transform.localPosition = position;
        // Pads the name to two digits, e.g. index 7 becomes "Scroll07".
        gameObject.name = "Scroll" + (_index >= 10 ? _index.ToString() : "0" + _index);
    }
    protected override void OnInitWindow()
    {
        image__item_icon = transform.Find("IconMask/image__item_icon").GetComponent<Image>();
        text__item_num = transform.Find("text__item_num").GetComponent<Text>();
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        int threeType = (int)objects[0];
        C_ItemInfo info = null;
        // Only index 25 shows the real drop; it is the cell that lands in view when the scroll
        // stops.
        if (Index == 25)
        {
            List<Msg.ItemInfo> dropList = (List<Msg.ItemInfo>)objects[1];
            if (dropList.Count <= 0)
            {
                Debug.LogError("数据异常");
                return;
            }
            info = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(dropList[0].itemDataId);
            info.Count = dropList[0].itemNum;
        }
        else
        {
            GemThomasCVO d = SingletonGeneric<ResMan>.Instance.LoadCSV_GemThomasInfo(threeType);
            // Wraps the index around the configured list. Example: index 9 with 4 entries shows
            // entry 1.
            int newIndex = Index % d._clientItemShow.Count;
            UI_struct.Map c = d._clientItemShow[newIndex];
            info = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(c.Key);
            info.Count = c.Value;
        }

        UI_Behaviour_Helper.GetItemInfo__Sprite(info, image__item_icon);
        text__item_num.text = info.Count.ToString();
    }
}
