/*
 * Dialog for choosing a quantity in an army exchange and sending it. OnOpenWindow takes an
 * ArmyExchangeInfo and stores the unit price, currency type, param id, exchange type and maximum
 * count. It also loads the item and coin icons. The four step buttons change _useNumber, and every
 * change refreshes the count and the total (unit price × count). Confirm sends a legion message
 * through Btn_Operation. Confirm, cancel and close all reset the count to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UI_Army_HelpExchange : UI_Behaviour_Language
{
    /// <summary>
    /// Compared with ArmyExchangeInfo.ExChangeType. Request selects CS_LEGION_HELP and cost label
    /// ArmyUI1077, Donate selects label ArmyUI1079, and any other value leaves the label as it was
    /// and sends CS_LEGION_HANDLE_EVENT.
    /// </summary>
    public const int ExchangeType_Request = 1;
    public const int ExchangeType_Donate = 2;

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
    /// _maxTime caps the count, _useNumber is the chosen count starting at 1, and _currencyValue is
    /// the unit price multiplied into the total; a reset sets the price and currency type to -1.
    /// </summary>
    private int _maxTime;
    private int _useNumber = 1;
    private int _currencyValue;
    private int _currencyType;

    private int _paramId;
    private int _exchangeType;


    //----------language----

    private Text image__Language_TopTitle;
    private Text image__Language_confirm;
    private Text image__Language_cancel;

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

        // All seven buttons share OnClick, which tells them apart by comparing the clicked
        // GameObject.
        UGUI_EventListener.Get(button__minus.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__minusten.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__plus.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__plusten.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__cancel.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__close.gameObject).onClick = this.OnClick;


    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be an ArmyExchangeInfo; an empty array or another type throws here.
        ArmyExchangeInfo info = (ArmyExchangeInfo)objects[0];
        // Moving to the last sibling makes UGUI draw the dialog above its siblings.
        CacheTransform.SetAsLastSibling();
        _currencyType = info.CurrencyType;
        _currencyValue = info.CurrencyValue;
        _paramId = info.ParamId;
        _exchangeType = info.ExChangeType;
        _maxTime = info.MaxTime;
        C_ItemInfo c_iteminfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(info.ItemId);
        UI_Behaviour_Helper.GetItemInfo__Sprite(c_iteminfo, image__item_icon);
        // The sprite path ends in the currency type number, for example type 3 loads
        // "Sprites/Icon/CoinIcon/Icon3".
        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/Icon/CoinIcon/Icon" + _currencyType, image__coin_icon);

        text__item_name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(c_iteminfo.Id).Name;
        // _useNumber is 1 after a reset, so the first total equals the unit price, for example 50
        // × 1 shows "50".
        text__totalcost_num.text = (_currencyValue * _useNumber).ToString();
        text__use_num.text = _useNumber.ToString();

        switch (_exchangeType)
        {
            case ExchangeType_Request:
                SetLanguageImage(Text_totalcost, "ArmyUI1077");
                break;
            case ExchangeType_Donate:
                SetLanguageImage(Text_totalcost, "ArmyUI1079");
                break;
        }

        // The %1 placeholder in the language string is replaced by the maximum count.
        text_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("ArmyUI1078").Replace("%1", _maxTime.ToString());
    }

    /// <summary>
    /// Called after every step button, even when the count did not change, so both labels always
    /// match _useNumber; for example price 20 and count 7 shows 140.
    /// </summary>
    private void SetNumberTextUpdateShow()
    {
        text__use_num.text = _useNumber.ToString();
        text__totalcost_num.text = (_currencyValue * _useNumber).ToString();
    }

    /// <summary>
    /// Only the count, price and currency type are reset; _paramId, _exchangeType and _maxTime keep
    /// their values until the next OnOpenWindow overwrites them.
    /// </summary>
    private void ResetTheDate()
    {
        _useNumber = 1;
        _currencyType = -1;
        _currencyValue = -1;
    }

    /// <summary>
    /// Request type sends CS_LEGION_HELP, every other type sends CS_LEGION_HANDLE_EVENT, both
    /// carrying the param id and count.
    /// </summary>
    private void Btn_Operation()
    {
        short exchangeType = _exchangeType == ExchangeType_Request ? MsgCode.CS_LEGION_HELP : MsgCode.CS_LEGION_HANDLE_EVENT;
        Msg.CS_LegionEvent sendMeassage = new Msg.CS_LegionEvent();
        sendMeassage.dataEventId = _paramId;
        sendMeassage.dataEventNum = _useNumber;
        Session.Send(exchangeType, sendMeassage);

        // Hides the dialog by deactivating it instead of calling CloseWindow, then resets, so the
        // next opening starts again at count 1.
        this.gameObject.SetActive(false);
        ResetTheDate();
    }

    private void OnClick(GameObject go)
    {
        if (go == button__minus.gameObject)
        {
            // The count never goes below 1: at 1 the decrement is skipped.
            if (_useNumber - 1 > 0)
            {
                _useNumber--;
            }

            SetNumberTextUpdateShow();
        }
        else if (go == button__minusten.gameObject)
        {
            // Subtracts ten but floors at 1, for example 14 becomes 4 and 8 becomes 1.
            _useNumber = _useNumber - 10 <= 0 ? 1 : _useNumber - 10;
            SetNumberTextUpdateShow();
        }
        else if (go == button__plus.gameObject)
        {
            // Increments only while the result stays within _maxTime; at the cap the count is
            // unchanged.
            int numeber = _useNumber + 1;
            if (numeber <= _maxTime)
            {
                _useNumber = numeber;
            }
            SetNumberTextUpdateShow();
        }
        else if (go == button__plusten.gameObject)
        {
            // Adds ten but clamps to _maxTime, for example with a cap of 25, 10 becomes 20 and 20
            // becomes 25; when _maxTime is below 1 the count is set to _maxTime itself.
            int numeber = _useNumber + 10;
            if (numeber <= _maxTime)
            {
                _useNumber = numeber;
            }
            else
            {
                _useNumber = _maxTime;
            }
            SetNumberTextUpdateShow();
        }
        else if (go == button__cancel.gameObject)
        {
            CloseWindow();
        }
        else if (go == button__confirm.gameObject)
        {
            // Sending happens only while the Button component is enabled, so disabling it blocks
            // Btn_Operation even though the click still reaches this handler.
            if (button__confirm.enabled)
            {
                Btn_Operation();
            }
        }
        else if (go == button__close.gameObject)
        {
            CloseWindow();
        }
    }

    /// <summary>
    /// Resets after the base close so a cancelled or closed dialog also reopens at count 1.
    /// </summary>
    protected override void OnCloseWindow(bool canDeactive = true)
    {
        base.OnCloseWindow(canDeactive);
        ResetTheDate();
    }

    #region language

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

        // The title shares key ArmyUI1025 with the help button; confirm and cancel use the common
        // keys.
        SetLanguageImage(image__Language_TopTitle, "ArmyUI1025");
        SetLanguageImage(image__Language_confirm, "CommonUI1025");
        SetLanguageImage(image__Language_cancel, "CommonUI1026");
    }


    #endregion
}
