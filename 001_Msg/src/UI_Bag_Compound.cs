/*
 * Lets the player choose how many higher-level items to make from a lower-level item and sends
 * that request. Opening with a C_ItemInfo shows the source item, the item named by its NextID (or
 * the same item when NextID is -1), and a count that starts at 1. The step buttons change
 * _useNumber, and UpdateCompoundCount derives the source total as ComposeNum times that count. The
 * compound button checks the target and the total against the owned count, registers for
 * SC_ITEM_COMPOUND and sends CS_ItemCompound. The reply reopens the bag's General page, plays a
 * sound and closes the window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Client;
using Msg;
using ProtoBuf;

public class UI_Bag_Compound : UI_Behaviour_Language{
    private Image image__LowLevelRune_icon;
    private Image image__HighLevelRune_icon;
    private Text text__LowLevelRune_name;
    private Text text__HighLevelRune_name;
    private Text text__LowLevelRune_item_num;
    private Text text__HighLevelRune_item_num;
    private Text text__use_num;
    private Button button__compound;
    private Button button__close;
    private Button button__minus;
    private Button button__minusten;
    private Button button__plus;
    private Button button__plusten;
    /// <summary>
    /// Number of results to make; the source total is this count times _needNumber.
    /// </summary>
    int _useNumber = 1;
    int _ownNumber;
    /// <summary>
    /// Source items used per result, taken from ComposeNum.
    /// </summary>
    int _needNumber;
    /// <summary>
    /// Derived as _needNumber times _useNumber, e.g. 3 × 4 = 12. UpdateCompoundCount refreshes it
    /// and Btn__Compound compares it with _ownNumber.
    /// </summary>
    int _needTotalNumber;

    #region Overrides
    private C_ItemInfo currentItemInfo;
    private UI_Bag _uiBag;
    /// <summary>
    /// Each helper tints one registered text through changedTextColor; it is passed true when the
    /// owned count can't cover the need.
    /// </summary>
    private ToolTextColour _useNumText = new ToolTextColour();
    private ToolTextColour _LowLevelRuneNumText = new ToolTextColour();
    protected override void OnInitWindow() {
        base.OnInitWindow();

        image__LowLevelRune_icon = transform.Find("ItemInfo/LowLevelRune/IconMask/image__item_icon").GetComponent<Image>();
        image__HighLevelRune_icon = transform.Find("ItemInfo/HighLevelRune/IconMask/image__item_icon").GetComponent<Image>();
        text__LowLevelRune_name = transform.Find("ItemInfo/LowLevelRune/text__item_name").GetComponent<Text>();
        text__HighLevelRune_name = transform.Find("ItemInfo/HighLevelRune/text__item_name").GetComponent<Text>();
        text__LowLevelRune_item_num = transform.Find("ItemInfo/LowLevelRune/text_item_num").GetComponent<Text>();
        text__HighLevelRune_item_num = transform.Find("ItemInfo/HighLevelRune/text_item_num").GetComponent<Text>();
        text__use_num = transform.Find("ItemInfo/CompoundNum/text__use_num").GetComponent<Text>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        button__compound = transform.Find("ItemInfo/button__compound").GetComponent<Button>();
        button__minus = transform.Find("ItemInfo/CompoundNum/button__minus").GetComponent<Button>();
        button__minusten = transform.Find("ItemInfo/CompoundNum/button__minusten").GetComponent<Button>();
        button__plus = transform.Find("ItemInfo/CompoundNum/button__plus").GetComponent<Button>();
        button__plusten = transform.Find("ItemInfo/CompoundNum/button__plusten").GetComponent<Button>();
        _useNumText.Register(text__use_num);
        _LowLevelRuneNumText.Register(text__LowLevelRune_item_num);
        UGUI_EventListener.Get(button__minus.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__minusten.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__plus.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__plusten.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__compound.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
    }
    protected override void OnOpenWindow(params object[] objects) {
        base.OnOpenWindow(objects);
        var itemInfo = (C_ItemInfo)objects[0];
        UpdateDisPlay(itemInfo);
    }

    void UpdateDisPlay(C_ItemInfo itemInfo){
        currentItemInfo = itemInfo;
        // Each opening starts again at a count of 1, whatever was chosen before.
        _useNumber = 1;
        _ownNumber = currentItemInfo.Count;
        _needNumber = currentItemInfo.ComposeNum;
        _needTotalNumber = _needNumber * _useNumber;

        image__LowLevelRune_icon.enabled=true;
        UI_Behaviour_Helper.GetItemInfo__Sprite(currentItemInfo, image__LowLevelRune_icon);
        text__LowLevelRune_name.text = currentItemInfo.Name;
        text__LowLevelRune_item_num.text =  _needTotalNumber.ToString();

        image__HighLevelRune_icon.enabled=true;
        // With NextID -1 there is no target, so the source item is shown on both sides, and
        // Btn__Compound refuses with Bag1007.
        var compoundItemInfo = currentItemInfo.NextID != -1 ? SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(currentItemInfo.NextID) : currentItemInfo;
        UI_Behaviour_Helper.GetItemInfo__Sprite(compoundItemInfo, image__HighLevelRune_icon);
        text__HighLevelRune_name.text = compoundItemInfo.Name;
        text__HighLevelRune_item_num.text = _useNumber.ToString();
        text__use_num.text = _useNumber.ToString();
        
        // The count is flagged only when even one result costs more than is owned, e.g. need 3
        // with 2 owned. The source total is flagged whenever the total is more than is owned.
        _useNumText.changedTextColor(_useNumber==1&&_useNumber*_needNumber>_ownNumber);
        _LowLevelRuneNumText.changedTextColor((_useNumber *_needNumber  > _ownNumber));
    }

    private void ResetTheDate() {
        _useNumber = 1;
        _ownNumber = 0;
    }
 
    /// <summary>
    /// Recomputes the total after each count change and writes all three number texts; it leaves
    /// the shortfall colours as they are.
    /// </summary>
    private void UpdateCompoundCount()
    {
       
        _needTotalNumber = _needNumber * _useNumber;
        text__use_num.text = _useNumber.ToString();
        text__LowLevelRune_item_num.text = _needTotalNumber.ToString();
        text__HighLevelRune_item_num.text = _useNumber.ToString();
    }
    #endregion
    public override void MsgCallBack(Packet pack)
    {
        ResetTheDate();
        if (_uiBag == null)
        {
            // Looked up on the first reply and kept; this window sits under the bag window.
            _uiBag = transform.parent.GetComponent<UI_Bag>();
        }
        _uiBag.OpenWindow(UI_Enum.UIBagTypeEnum.General);
        AudioManager.Instance.Play__Sound(MusicEnum.RuneCompound);
        // Btn__Close resets the count again and closes the window.
        Btn__Close();
    }

    #region 按钮

    void Btn__Close()
    {
        ResetTheDate();
        CloseWindow(true,true);
    }

    void Btn__Compound()
    {
        if (currentItemInfo.NextID==-1)
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1007"));
            return;
        }

        // Uses the total from the last UpdateCompoundCount or UpdateDisPlay, so it matches the
        // count on screen.
        if (_needTotalNumber > _ownNumber)
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1006"));
        }
        else
        {
            // Registered just before each send so the SC_ITEM_COMPOUND reply comes to MsgCallBack.
            SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ITEM_COMPOUND, this);

            short mid = MsgCode.CS_ITEM_COMPOUND;
            CS_ItemCompound req = new CS_ItemCompound {itemId = currentItemInfo.ItemSeverID,num=_useNumber };
            Session.Send((Int16)mid, req);
            Session.ShowSmallLoading__WhenSendRequestToSever();
        }
    }
    void Btn__Minus()
    {
        // Stops at 1. Both shortfall colours are cleared only when the count actually drops.
        if (_useNumber - 1 > 0)
        {
            _useNumText.changedTextColor(false);
            _LowLevelRuneNumText.changedTextColor(false);
            --_useNumber;
            UpdateCompoundCount();
        }
    }
    void Btn__MinusTen()
    {
        // From 10 or less it jumps to 1 (14 becomes 4, 6 becomes 1). The colours are cleared only
        // on the first branch.
        if (_useNumber - 10 > 0)
        {
            _useNumText.changedTextColor(false);
            _LowLevelRuneNumText.changedTextColor(false);
            _useNumber -= 10;
        }
        else
            _useNumber = 1;
        UpdateCompoundCount();
    }
    void Btn__Plus()
    {
        // Allows the step only if the new total still fits. With need 3 and 10 owned, going from 3
        // (9 used) to 4 (12 used) is refused with Bag1006.
        bool judgeCan = (_useNumber + 1) * _needNumber <= _ownNumber;
        if (judgeCan == false)
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1006"));
        }else
        {
            ++_useNumber;
            UpdateCompoundCount();
        }
    }
    void Btn__PlusTen()
    {
        if ((_useNumber + 10) *_needNumber  <= _ownNumber)
        {
            _useNumber += 10;
            UpdateCompoundCount();
        }
        else
        {
            // Otherwise the count tops up to the most that fits, floor(own / need). With 25 owned
            // and need 3 that is 8: from 1, 11 × 3 = 33 is too many, so the count becomes 8, and a
            // second press shows Bag1006.
            if (_useNumber < Mathf.FloorToInt((float)_ownNumber / _needNumber))
            {
                _useNumber = Mathf.FloorToInt((float)_ownNumber / _needNumber);
                UpdateCompoundCount();

            }
            else if (_useNumber == Mathf.FloorToInt((float)_ownNumber / _needNumber))
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1006"));
            }

            // Handles owning less than one result's worth: 2 owned with need 3 gives 0, so neither
            // branch above matches and this shows the tip instead.
            if (_useNumber == 1 && Mathf.FloorToInt((float)_ownNumber / _needNumber) < 1)
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1006"));
            }
        }
    }
    /// <summary>
    /// Sends each button's click to its own handler by comparing the clicked object.
    /// </summary>
    void OnClick(GameObject go)
    {
        if (go == button__minus.gameObject)
        {
            Btn__Minus();
        }
        else if (go == button__minusten.gameObject)
        {
            Btn__MinusTen();
        }
        else if (go == button__plus.gameObject)
        {
            Btn__Plus();
        }
        else if (go == button__plusten.gameObject)
        {
            Btn__PlusTen();
        }
        else if (go == button__compound.gameObject)
        {
            Btn__Compound();
        }
        else if (go == button__close.gameObject)
        {
            Btn__Close();
        }
    }
    #endregion
    private Text image__language_TopTitle;
    private Text image__language_Compound;
    protected override void OnInitLanguageComponent() {
        base.OnInitLanguageComponent();
        image__language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        image__language_Compound = button__compound.transform.Find("text__compound").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage() {
        base.UpdateShowLanguage();
        // Title and compound button texts take their strings from these language keys.
        SetLanguageImage(image__language_TopTitle, "BagUI1015");
        SetLanguageImage(image__language_Compound, "BagUI1011");
    }
}
