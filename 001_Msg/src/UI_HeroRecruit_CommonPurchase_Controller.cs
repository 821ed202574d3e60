/*
 * Shows a purchase panel for one of two fixed shop items and sends a shop purchase for a chosen
 * quantity. OnInitWindow finds the child widgets and hooks the buy button. OnOpenWindow then picks
 * the item, caches its shop row, fills in the icon, name, description and total price, and enables
 * the button only when the player holds enough of the cost currency. A click sends the request
 * using the cached row and quantity set by OnOpenWindow, so OnOpenWindow must run before the first
 * click.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_HeroRecruit_CommonPurchase_Controller : UI_Behaviour_Language
{
    Image image__item_icon;
    Image image__coin_icon;
    Text text__item_num;
    Text text__item_name;
    Text text__usedes;
    Text text__coin_num;
    Button button__one;
    Text text__buy;

    /// <summary>
    /// Shop row for the item on display, set in OnOpenWindow and read by OnClick when it builds the
    /// purchase request.
    /// </summary>
    ShopItemCVO cache_Shopiteminfo;

    Tool_UIButtonController toolUiButtonController = new Tool_UIButtonController();

    protected override void OnInitWindow()
    {
        image__item_icon = transform.Find("IconMask/image__item_icon").GetComponent<Image>();
        text__item_num = transform.Find("text__item_num").GetComponent<Text>();
        text__item_name = transform.Find("text__item_name").GetComponent<Text>();
        text__usedes = transform.Find("text__usedes").GetComponent<Text>();
        text__coin_num = transform.Find("OneCost/text__coin_num").GetComponent<Text>();
        image__coin_icon = transform.Find("OneCost/image__coin_icon").GetComponent<Image>();
        button__one = transform.Find("button__one").GetComponent<Button>();
        text__buy = button__one.transform.Find("text__one").GetComponent<Text>();

        UGUI_EventListener.Get(button__one.gameObject).onClick = OnClick;

        toolUiButtonController.Register(button__one);
    }

    /// <summary>
    /// Quantity to buy; OnOpenWindow overwrites it, so the default of 1 is used only if a click
    /// comes before any open.
    /// </summary>
    private int useNumber = 1;
    void OnClick(GameObject go)
    {
        if (go == button__one.gameObject)
        {
            // The click listener sits on the GameObject rather than on the Button, so this check
            // on Button.enabled is what blocks the request.
            if (button__one.enabled == false)
                return;

            {
                //购买物品得到商店的物品信息
                Session.SendShoppingRequest(useNumber, cache_Shopiteminfo.ShopId, cache_Shopiteminfo.Id, cache_Shopiteminfo.ItemId);
                // The parent object is hidden as soon as the request is sent, without waiting for
                // any reply.
                transform.parent.gameObject.SetActive(false);
            }
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a bool and objects[1] an int; a missing entry or another type throws
        // at the cast.
        var isOne = (bool)objects[0];
        var itemnumber = (int)objects[1];
        useNumber = itemnumber;
        // The item id is the integer before ':' in one of two fixed strings, chosen by isOne.
        int itemid = isOne ? int.Parse("21100003:1".Split(':')[0]) : int.Parse("21100002:1".Split(':')[0]);
        cache_Shopiteminfo = ResMan.Instance.LoadCSV_ShopItemInfo__ByItemId(Client_Define.ShopID_Props, itemid);
        C_ItemInfo itemInfo = ResMan.Instance.LoadCSV_ItemInfo(cache_Shopiteminfo.ItemId);
        image__item_icon.sprite = ResMan.Instance.LoadSprite("Icon/ItemIcon/" + itemInfo.ItemIcon);
        // _costCoin[0] serves as the currency type (icon path and balance lookup) and _costCoin[1]
        // as the unit price.
        ResMan.Instance.LoadSpreiteAsync("Sprites/Icon/CoinIcon/Icon" + cache_Shopiteminfo._costCoin[0], image__coin_icon);
        text__item_num.text = itemnumber.ToString();
        text__item_name.text = ResMan.Instance.LoadCSV_ItemInfo(cache_Shopiteminfo.ItemId).Name;
        // A quantity of exactly 10 gets 90% of the full price, rounded down; e.g. unit price 30
        // gives floor(0.9 * 30 * 10) = 270, while 5 units cost 30 * 5 = 150.
        int showCoin = useNumber == 10 ? Mathf.FloorToInt(0.9f * cache_Shopiteminfo._costCoin[1] * useNumber) : cache_Shopiteminfo._costCoin[1] * useNumber;
        text__coin_num.text = Mathf.FloorToInt(showCoin).ToString();
        toolUiButtonController.Set__IsEnable(ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(cache_Shopiteminfo._costCoin[0]) >= showCoin);

        text__usedes.text = UI_Behaviour_Helper.GetItemFunctionDes(itemInfo, false);
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__buy, "CommonUI1023");
    }
}
