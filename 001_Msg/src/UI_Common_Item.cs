/*
 * Shows one reward slot, an icon and a count for an item id and amount, where tapping the icon
 * opens a tip for either a coin record or an item record. OnInitWindow finds the child widgets
 * once. Each OnOpenWindow clears both cached records and fills exactly one, and OnClick uses that
 * to pick the tip.
 */
using DataBaseSpace;
using UnityEngine;
using UnityEngine.UI;

public class UI_Common_Item : UI_Behaviour
{
    Image image__item_icon;
    Text text__item_num;

    protected C_ItemInfo cacheCItemInFo;
    protected CoinCVO cacheCoinInFo;

    protected override void OnInitWindow()
    {
        text__item_num = transform.Find("text__item_num").GetComponent<Text>();
        image__item_icon = transform.Find("IconMask/image__item_icon").GetComponent<Image>();
        // Read once at init, so the icon takes clicks only if the tips feature was open at that
        // moment.
        image__item_icon.raycastTarget = UI_TipsManager.IsfunctionOpen;
        UGUI_EventListener.Get(image__item_icon.gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (go == image__item_icon.gameObject)
        {
            if (cacheCoinInFo != null)
            {
                UI_TipsManager.ShowTips(cacheCoinInFo);
            }
            else
            {
                UI_TipsManager.ShowTips(cacheCItemInFo);
            }
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // Returns before the caches are cleared, so a null id or amount leaves the slot showing
        // its previous data.
        if (objects[0] == null || objects[1] == null) { return; }
        cacheCItemInFo = null;
        cacheCoinInFo = null;
        int item_id = (int)objects[0];
        int item_Num = (int)objects[1];
        text__item_num.enabled = item_Num > 0;
        // Ids up to 30 are coin-like: id 5 loads the sprite at Sprites/Icon/ItemIcon/Icon5 plus a
        // coin record, while higher ids go through the item table.
        if (item_id <= 30)
        {
            //金币之类的
            SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/Icon/ItemIcon/" + "Icon" + item_id, image__item_icon);
            //设置提示文本
            cacheCoinInFo = SingletonGeneric<ResMan>.Instance.LoadCSV_coinInFo(item_id);
            cacheCoinInFo.Count = item_Num;

            text__item_num.text = item_Num.ToString();
        }
        else
        {
            //普通道具
            cacheCItemInFo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(item_id);
            cacheCItemInFo.Count = item_Num;
            //加载道具
            UI_Behaviour_Helper.GetItemInfo__Sprite(cacheCItemInFo, image__item_icon,
                (iconName) =>
                {
                    // In the item branch the count text is set only when the sprite callback runs,
                    // whereas the coin branch sets it at once.
                    text__item_num.text = item_Num.ToString();
                });
        }
    }
}
