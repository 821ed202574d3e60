/*
 * Runs the quantity dialog for buying a shop item. OnOpenWindow reads the ShopItemCVO and caches
 * its stock, purchase limit, currency type and unit price, then fills the icon, name, stock text
 * and total cost. OnClick changes useNumber by one or ten within the purchase limit, the stock and
 * what the player can afford, and refreshes the count and total. Confirm sends the shopping
 * request, hides the panel and resets the state. Cancel and close go through CloseWindow.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_Common_ExChange : UI_Behaviour_Language
{
    private Image image__item_icon;
    private Image image__coin_icon;
    private Text text__item_name;
    private Text text__use_num;
    private Text text_num;
    private Text Text_totalcost;
    private Text text__totalcost_num;

    private Button button__minus;
    private Button button__minusten;
    private Button button__plus;
    private Button button__plusten;
    private Button button__confirm;
    private Button button__cancel;
    private Button button__close;

    /// <summary>
    /// Filled from Num. Both the stock text and the plus limits use it.
    /// </summary>
    private int ownNumber;
    /// <summary>
    /// Filled from MaxTime. It caps the quantity alongside the stock and the currency.
    /// </summary>
    private int MaxNumber;
    private int teampUsedNumber;
    /// <summary>
    /// The unit price, taken from _costCoin[1]. The total shown is this value times useNumber.
    /// </summary>
    private int _currencyValue;
    private int _currencyType;
    private ShopItemCVO cache_Shopiteminfo;

    /// <summary>
    /// Starts at 1, and ResetTheDate sets it back to 1, so each open begins at one unit.
    /// </summary>
    private int useNumber = 1;

    protected override void OnInitWindow()
    {
        image__item_icon = transform.Find("ItemInfo/IconMask/image__item_icon").GetComponent<Image>();
        image__coin_icon = transform.Find("CoinCost/image__coin_icon").GetComponent<Image>();
        text__totalcost_num = transform.Find("CoinCost/text__totalcost_num").GetComponent<Text>();
        text__item_name = transform.Find("ItemInfo/text__item_name").GetComponent<Text>();
        text__use_num = transform.Find("ExchangeNum_choose/text__use_num").GetComponent<Text>();
        text_num = transform.Find("ExchangeNum/text_num").GetComponent<Text>();
        Text_totalcost = transform.Find("CoinCost/text_totalcost").GetComponent<Text>();
        button__minus = transform.Find("ExchangeNum_choose/button__minus").GetComponent<Button>();
        button__minusten = transform.Find("ExchangeNum_choose/button__minusten").GetComponent<Button>();
        button__plus = transform.Find("ExchangeNum_choose/button__plus").GetComponent<Button>();
        button__plusten = transform.Find("ExchangeNum_choose/button__plusten").GetComponent<Button>();
        button__confirm = transform.Find("ButtonGroup/button__confirm").GetComponent<Button>();
        button__cancel = transform.Find("ButtonGroup/button__cancel").GetComponent<Button>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        UGUI_EventListener.Get(button__minus.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__minusten.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__plus.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__plusten.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__cancel.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        // Set once at init. UpdateShowLanguage does not refresh this label.
        Text_totalcost.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Shop1004");
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        cache_Shopiteminfo = (ShopItemCVO)objects[0];
        ownNumber = cache_Shopiteminfo.Num;
        MaxNumber = cache_Shopiteminfo.MaxTime;
        // _costCoin needs at least two entries: [0] is the currency type and [1] is the unit
        // price.
        _currencyType = cache_Shopiteminfo._costCoin[0];
        _currencyValue = cache_Shopiteminfo._costCoin[1];
        // Up to 100 the stock count replaces "%1". Above 100 the text from key Shop1002 replaces
        // it instead. For example, Num 40 puts "40" in place of "%1".
        string num = cache_Shopiteminfo.Num <= 100 ? SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Shop1001").Replace("%1", cache_Shopiteminfo.Num.ToString()) : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Shop1001").Replace("%1", SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Shop1002"));
        C_ItemInfo cache_iteminfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(cache_Shopiteminfo.ItemId);
        UI_Behaviour_Helper.GetItemInfo__Sprite(cache_iteminfo, image__item_icon);
        text_num.text = num;
        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/Icon/CoinIcon/Icon" + _currencyType, image__coin_icon);

        text__item_name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(cache_Shopiteminfo.ItemId).Name;
        // For example, a unit price of 30 at the starting quantity of 1 shows 30.
        text__totalcost_num.text = (_currencyValue * useNumber).ToString();
        text__use_num.text = useNumber.ToString();
    }

    private void OnClick(UnityEngine.GameObject go)
    {
        // The held currency is read fresh on each click. maxChoice is integer division, so 250
        // held at price 30 gives 8. A unit price of zero throws DivideByZeroException here on any
        // click.
        var chnageHaveCurrencyValue = ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(_currencyType);
        var maxChoice = chnageHaveCurrencyValue / _currencyValue;
        if (go == button__minus.gameObject)
        {
            // Never goes below 1. At 1 the click leaves the count unchanged.
            if (useNumber - 1 > 0)
                useNumber -= 1;
            SetNumberTextUpdateShow();
        }
        else if (go == button__minusten.gameObject)
        {
            // Subtracts ten only while the result stays above zero. Otherwise it clamps to 1, so
            // 12 becomes 2, while 10 and 5 both become 1.
            if (useNumber - 10 > 0)
                useNumber -= 10;
            else
                useNumber = 1;
            SetNumberTextUpdateShow();
        }
        else if (go == button__plus.gameObject)
        {
            // Adds one only if the new count stays within the purchase limit and the stock, and
            // the new total is affordable.
            if ((useNumber + 1) <= MaxNumber && (useNumber + 1) <= ownNumber && (useNumber + 1) * cache_Shopiteminfo._costCoin[1] <= chnageHaveCurrencyValue)
                useNumber += 1;
            SetNumberTextUpdateShow();
        }
        else if (go == button__plusten.gameObject)
        {
            // If ten more does not fit, the count jumps to the smallest of maxChoice, MaxNumber
            // and the stock, with a floor of 1. For example, from 3 with limit 20, stock 8 and 250
            // held at price 30, 13 fails, and the count becomes 8.
            if ((useNumber + 10) <= MaxNumber && (useNumber + 10) <= ownNumber && cache_Shopiteminfo._costCoin[1] * (useNumber + 10) <= chnageHaveCurrencyValue)
                useNumber += 10;
            else if (ownNumber > MaxNumber)
                useNumber = Math.Max(1, maxChoice < MaxNumber ? maxChoice : MaxNumber);
            else
                useNumber = Math.Max(1, maxChoice < ownNumber ? maxChoice : ownNumber);
            SetNumberTextUpdateShow();
        }
        else if (go == button__cancel.gameObject)
        {
            CloseWindow(true, true);
        }
        else if (go == button__confirm.gameObject)
        {
            // A disabled confirm button ignores the click.
            if (button__confirm.enabled == false)
                return;
            Btn_Shopping();
        }
        else if (go == button__close.gameObject)
        {
            CloseWindow(true, true);
        }
    }
    private void SetNumberTextUpdateShow()
    {
        text__use_num.text = useNumber.ToString();
        text__totalcost_num.text = (_currencyValue * useNumber).ToString();
    }

    /// <summary>
    /// The -1 values mark the currency as unset until the next OnOpenWindow fills them again.
    /// </summary>
    private void ResetTheDate()
    {
        useNumber = 1;
        ownNumber = 0;
        MaxNumber = 0;
        _currencyType = -1;
        _currencyValue = -1;
    }

    private void Btn_Shopping()
    {
        // Sends the chosen quantity along with the shop, entry and item IDs.
        Session.SendShoppingRequest(useNumber, cache_Shopiteminfo.ShopId, cache_Shopiteminfo.Id, cache_Shopiteminfo.ItemId);
        // The panel is hidden directly and then reset, so a later open starts at a quantity of 1.
        gameObject.SetActive(false);
        ResetTheDate();
    }

    protected override void OnCloseWindow(bool canDeactive = true)
    {
        base.OnCloseWindow(canDeactive);
        // Resets after the base close, so a dialog closed by cancel or close also reopens at a
        // quantity of 1.
        ResetTheDate();
    }

    private Text image__Language_TopTitle;
    private Text image__Language_confirm;
    private Text image__Language_cancel;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__Language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        image__Language_confirm = transform.Find("ButtonGroup/button__confirm/text__confirm").GetComponent<Text>();
        image__Language_cancel = transform.Find("ButtonGroup/button__cancel/text__cancel").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__Language_TopTitle, "CommonUI1024");
        SetLanguageImage(image__Language_confirm, "CommonUI1025");
        SetLanguageImage(image__Language_cancel, "CommonUI1026");
    }
}
