/*
 * Displays one item or currency icon, with optional count and name texts, and shows a tip for it
 * on click. SetData accepts either a bare id or an int array and wires up child references on
 * first use. updateDisplay then loads coin info for ids up to 30, or item info otherwise, and
 * caches it for the click handler.
 */
using UnityEngine.UI;
using UnityEngine;

using DataBaseSpace;


public class ItemIcon : HMComponent
{
    Image image__item_icon;
    Text text__item_num;
    Text text_item_name;

    /// <summary>
    /// After each updateDisplay, exactly one of these two is set, and OnClick uses whichever is
    /// non-null.
    /// </summary>
    protected C_ItemInfo cacheCItemInFo = null;
    protected CoinCVO cacheCoinInFo = null;
    int itemId;
    int itemCount;
    int alwaysShowCount = 0;
    bool canClick = true;

    /// <summary>
    /// The count and name texts are optional and stay null when their child is absent. The icon
    /// path must exist: Find returns null otherwise, and GetComponent on it throws.
    /// </summary>
    protected void Init() {
        Transform numTran = transform.Find("text__item_num");
        if (numTran != null) {
            text__item_num = numTran.GetComponent<Text>();
        }
        Transform nameTran = transform.Find("text__item_name");
        if (nameTran != null) {
            text_item_name = nameTran.GetComponent<Text>();
        }
        image__item_icon = transform.Find("IconMask/image__item_icon").GetComponent<Image>();
        image__item_icon.raycastTarget = UI_TipsManager.IsfunctionOpen;//控制点击placeholder传递或者点击icon弹出
        UGUI_EventListener.Get(image__item_icon.gameObject).onClick = OnClick;
    }
    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="go"></param>
    void OnClick(GameObject go)
    {
        if (go == image__item_icon.gameObject && canClick)
        {
            // Coin info wins when present; otherwise the item info is passed to the tip.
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
    public void SetCanClick(bool canClick) {
        this.canClick = canClick;
    }
    public override void SetData(object _data)
    {
        if (image__item_icon == null)
        {
            Init();
        }

        int[] ids;
        // A bare id means one unit, with the count not forced visible.
        if (_data is int)
        {
            itemId = (int)_data;
            itemCount = 1;
            alwaysShowCount = 0;
        }
        else
        {
            // The array form is {id, count} or {id, count, alwaysShowCount}. For example, {1001,
            // 5} gives count 5 and alwaysShowCount 0, while an array shorter than two elements
            // throws on ids[1].
            ids = (int[])_data;
            itemId = ids[0];
            itemCount = ids[1];
            alwaysShowCount = ids.Length > 2 ? ids[2] : 0;
        }
        
        updateDisplay();
    }

    protected void updateDisplay()
    {
        // Both caches are cleared so that info from a previous id cannot leak into this one's tip
        // or name.
        cacheCItemInFo = null;
        cacheCoinInFo = null;
        gameObject.SetActive(true);
        //  硬币类型(1：金币，2: 钻石，3：代金券，4：绑钻，5：灵魂结晶、6：灵魂塔扫荡券, 7: VIP 经验 8 :勇冠三军 9: 一键重置 10: 免费勇冠三军 ,11 :强化石)

        if (itemId <= 30)
        {   
            SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/Icon/ItemIcon/Icon" + itemId, this.image__item_icon, null);
            cacheCoinInFo = SingletonGeneric<ResMan>.Instance.LoadCSV_coinInFo(itemId);
            cacheCoinInFo.Count = itemCount;
        }
        else
        {
            cacheCItemInFo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(itemId);
            cacheCItemInFo.Count = itemCount;
            UI_Behaviour_Helper.GetItemInfo__Sprite(cacheCItemInFo, this.image__item_icon, null);
        }
        if (text__item_num != null)
        {
            // The count shows when forced; otherwise it shows only for 1 to 9998. For example, a
            // count of 9999 or 0 is hidden unless alwaysShowCount is above 0.
            if(alwaysShowCount>0)
            {
                text__item_num.enabled = true;
            }
            else
            {
                text__item_num.enabled = itemCount > 0 && itemCount < 9999;
            }
            text__item_num.text = GameUtil.GetFitStr(itemCount.ToString(), itemCount > 0);
        }
        // Coins never set the name, so a reused icon keeps whatever name text it already had.
        if (text_item_name != null && cacheCItemInFo != null) {
            text_item_name.text = cacheCItemInFo.Name;
        }
    }
}
