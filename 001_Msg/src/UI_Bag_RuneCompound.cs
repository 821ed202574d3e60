/*
 * Runs the rune or gem compound panel: a list of bag items of one kind, a detail area for the
 * selected one, a count stepper and a compound button. OnOpenWindow picks gems or runes from the
 * item's rune record, rebuilds the pooled list entries, marks the matching one and scrolls to its
 * row. OnRuneSelect handles selection events, resets the count to one and fills the detail area,
 * and the step buttons then keep _useNumber within what _ownNumber covers. Compound sends the
 * request and remembers the item id, and MsgCallBack refreshes the bag and reopens this panel so
 * that item is selected again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ProtoBuf;
public class UI_Bag_RuneCompound :  UI_Behaviour_Language 
{
    private Image image__LowLevelRune_icon;
    private Image image__HighLevelRune_icon;

    private Text text__LowLevelRune_name;
    private Text text__HighLevelRune_name;

    private Text text__LowLevelRune_item_num;
    private Text text__HighLevelRune_item_num;
    
    private Text text__use_num;
    
    private Image image__coin_icon;
    private Text text__cost_num;

    private Button button__compound;
    private Button button__close;

    private Button button__minus;
    private Button button__minusten;
    private Button button__plus;
    private Button button__plusten;

    //语言环境
    private Text image__language_TopTitle;
    private Text image__language_Compound;
    private Text text_language_cost;

    /// <summary>
    /// _ownNumber is the selected item's count, _needNumber is its ComposeNum per result, and
    /// _needTotalNumber is _needNumber times _useNumber. _useNumber is the number of results
    /// requested, and the step buttons never take it below one.
    /// </summary>
    private int _ownNumber;
    private int _needNumber;
    private int _needTotalNumber;
    private int _useNumber = 1;
	
	/// <summary>
	/// Id of the item just sent for compounding. The next list rebuild selects it in place of the
	/// opened item and then sets it back to -1.
	/// </summary>
	private int _lastCompoundId = -1;

    /// <summary>
    /// The bag window that is this panel's parent; it is reopened after a compound reply.
    /// </summary>
    private UI_Bag _uiBag;
    private C_ItemInfo currentItemInfo;

    private List<UI_Bag_RuneCompound_ItemController> _runeCompoundItemList = new List<UI_Bag_RuneCompound_ItemController>(); 

    /// <summary>
    /// Colour helpers for the count text and the required-material text, switched when the stock
    /// does not cover the count.
    /// </summary>
    private ToolTextColour _UseNumText = new ToolTextColour();
    private ToolTextColour _lowLevelNumText = new ToolTextColour();

    private ScrollRect _mScrollRect; //scrollRect组件
    /// <summary>
    /// The ScrollRect's Items node. List entries are created under it and join its ToggleGroup, so
    /// at most one entry is toggled on.
    /// </summary>
    private Transform parenTransform;

    /// <summary>
    /// Set in UpdateScrollRect and read again by MsgCallBack to reopen the bag on the same
    /// category.
    /// </summary>
    private bool isGem;

    protected override void UI_Awake()
    {
        base.UI_Awake();
        // Subscribed here and removed in UI_OnDestroy, so a destroyed panel no longer receives
        // selection events.
        UIEventManager.AddListener(UIDefine.Event_UIBag__RuneCompoundSelect, OnRuneSelect);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        UIEventManager.RemoveListener(UIDefine.Event_UIBag__RuneCompoundSelect, OnRuneSelect);
    }

    protected override void OnInitWindow()
    {
        // The parent must carry a UI_Bag, because MsgCallBack calls OpenWindow on it.
        _uiBag = transform.parent.GetComponent<UI_Bag>();
        image__LowLevelRune_icon = transform.Find("ItemInfo/LowLevelRune/IconMask/image__item_icon").GetComponent<Image>();
        image__HighLevelRune_icon = transform.Find("ItemInfo/HighLevelRune/IconMask/image__item_icon").GetComponent<Image>();

        text__LowLevelRune_name = transform.Find("ItemInfo/LowLevelRune/text__item_name").GetComponent<Text>();
        text__HighLevelRune_name = transform.Find("ItemInfo/HighLevelRune/text__item_name").GetComponent<Text>();

        text__LowLevelRune_item_num = transform.Find("ItemInfo/LowLevelRune/text_item_num").GetComponent<Text>();
        text__HighLevelRune_item_num = transform.Find("ItemInfo/HighLevelRune/text_item_num").GetComponent<Text>();

        text__use_num = transform.Find("ItemInfo/CompoundNum/text__use_num").GetComponent<Text>();

        image__coin_icon = transform.Find("ItemInfo/CompoundNum/image__coin_icon").GetComponent<Image>();
        text__cost_num = transform.Find("ItemInfo/CompoundNum/text__cost_num").GetComponent<Text>();

        button__close = transform.Find("button__close").GetComponent<Button>();
        button__compound = transform.Find("ItemInfo/button__compound").GetComponent<Button>();

        button__minus = transform.Find("ItemInfo/CompoundNum/button__minus").GetComponent<Button>();
        button__minusten = transform.Find("ItemInfo/CompoundNum/button__minusten").GetComponent<Button>();
        button__plus = transform.Find("ItemInfo/CompoundNum/button__plus").GetComponent<Button>();
        button__plusten = transform.Find("ItemInfo/CompoundNum/button__plusten").GetComponent<Button>();

        _mScrollRect = transform.Find("ScrollRect").GetComponent<ScrollRect>();

        _UseNumText.Register(text__use_num);
        _lowLevelNumText.Register(text__LowLevelRune_item_num);

        UGUI_EventListener.Get(button__minus.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__minusten.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__plus.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__plusten.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__compound.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;

        parenTransform = _mScrollRect.transform.Find("Items").transform;

    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a C_ItemInfo, since the direct cast throws for any other type.
        // Opening only rebuilds the list; the detail area is filled when a selection event
        // arrives.
        C_ItemInfo itemInfo = (C_ItemInfo)objects[0];
        UpdateScrollRect(itemInfo);
    }

    private void OnRuneSelect(object obj)
    {
        // A payload that is not a C_ItemInfo is ignored.
        var itemInfo = obj as C_ItemInfo;
        if (itemInfo != null)
        {
            UpdateDisPlay(itemInfo);
        }
    }

    private void UpdateDisPlay(C_ItemInfo itemInfo)
    {
        currentItemInfo = itemInfo;

        // Each new selection starts at a count of one, so the needed total equals ComposeNum.
        _useNumber = 1;
        _ownNumber = currentItemInfo.Count;
        _needNumber = currentItemInfo.ComposeNum;
        _needTotalNumber = _needNumber * _useNumber;

        image__LowLevelRune_icon.enabled = true;
        UI_Behaviour_Helper.GetItemInfo__Sprite(currentItemInfo, image__LowLevelRune_icon);
       
        text__LowLevelRune_name.text = currentItemInfo.Name;
        text__LowLevelRune_item_num.text =  _needTotalNumber.ToString();

        image__HighLevelRune_icon.enabled = true;

        // When NextID is -1 the result slot shows the current item itself, because there is no
        // next item to load.
        C_ItemInfo nextItemInfo = currentItemInfo.NextID != -1 ? SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(currentItemInfo.NextID) : currentItemInfo;
        UI_Behaviour_Helper.GetItemInfo__Sprite(nextItemInfo , image__HighLevelRune_icon);

        text__HighLevelRune_name.text = nextItemInfo.Name;
        text__HighLevelRune_item_num.text = _useNumber.ToString();
        
        text__use_num.text = _useNumber.ToString();

        // The cost text shows _UseCostItem.Value and the icon path is built from _UseCostItem.Key;
        // the step buttons do not change either.
        text__cost_num.text = currentItemInfo._UseCostItem.Value.ToString();
        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/Icon/CoinIcon/Icon" + currentItemInfo._UseCostItem.Key, image__coin_icon);
        // Example: ComposeNum 3 with 2 owned gives 3 > 2, so both texts switch colour; with 5
        // owned both keep the normal colour.
        _UseNumText.changedTextColor((_useNumber == 1 && _useNumber * _needNumber > _ownNumber));
        _lowLevelNumText.changedTextColor((_useNumber * _needNumber > _ownNumber));
    }


    private void UpdateScrollRect(C_ItemInfo cItemInFo)
    {
        float scrollRectNumber = 0;
        // RuneType 1 selects the EqpGem list, and any other value selects the Rune list.
        isGem = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroRuneInfo(cItemInFo.Id).RuneType == 1;

        UI_Enum.UIBagTypeEnum uiBagTypeEnum = isGem ? UI_Enum.UIBagTypeEnum.EqpGem : UI_Enum.UIBagTypeEnum.Rune;

        List<C_ItemInfo> data = ClientDateBase.Instance().BagData.GetItemListByType(uiBagTypeEnum);

        UpdateTotalItemCount(data);
        
        // The pool must already match data.Count here, because entries are filled by index.
        UpdateScrollInfo_CaculatePos(cItemInFo, data, out scrollRectNumber);

        SetScrollPos(scrollRectNumber, data);

    }

    /// <summary>
    /// Reuses existing entries: extra entries are destroyed from the end and missing ones are
    /// created. With 8 entries and 5 items, entries 7, 6 and 5 are removed; with 3 entries and 5
    /// items, two are added.
    /// </summary>
    private void UpdateTotalItemCount(List<C_ItemInfo> data)
    {
        
        for (int i = _runeCompoundItemList.Count - 1; i >= data.Count ; i--)
        {
            Destroy(_runeCompoundItemList[i].gameObject);
            _runeCompoundItemList.RemoveAt(i);
        }
        int start = _runeCompoundItemList.Count;
        for (int i = start; i < data.Count ; i++)
        {
            var item = SingletonGeneric<ResMan>.Instance.AddUI<UI_Bag_RuneCompound_ItemController>("widget_UI_RuneCompound_ItemToggle", parenTransform);
            item.GetComponent<Toggle>().group = item.transform.parent.GetComponent<ToggleGroup>();
            item.transform.localScale = new Vector3(1, 1, 1);
            _runeCompoundItemList.Add(item);
        }
        
    }

    /// <summary>
    /// 详细的更新数据操作
    /// </summary>
    private void UpdateScrollInfo_CaculatePos(C_ItemInfo cItemInFo, List<C_ItemInfo> data, out float scrollRectNumber)
    {
        // A pending _lastCompoundId takes priority over the item that was passed in.
        int id = (_lastCompoundId != -1) ? _lastCompoundId : cItemInFo.Id;
        int clickCount = 0;
        bool isClicked = false;
        for (int i = 0; i < data.Count; i++)
        {
            if (id == data[i].Id)
            {
                _runeCompoundItemList[i].OpenWindow(data[i], true);
                // clickCount is the match's one-based position, or 0 when nothing matches; if an
                // id appears twice, the later position wins.
                clickCount = i + 1;
                isClicked = true;
            }
            else
            {
                _runeCompoundItemList[i].OpenWindow(data[i]);
            }
        }
        // When nothing matches, entry 0 is opened again without the selection flag.
        if(isClicked == false && data.Count > 0)
        {
            _runeCompoundItemList[0].OpenWindow(data[0]);
        }
        scrollRectNumber = clickCount;
        // Cleared after one use, so later openings select the passed item again.
        _lastCompoundId = -1;
    }

    /// <summary>
    /// 设置scrollRect的位置
    /// </summary>
    private void SetScrollPos(float scrollRectNumber, List<C_ItemInfo> data)
    {
        // Rows hold five entries. Example: 12 items with the match at position 8 give row 2 of 3,
        // so the position is 1 - 2/3, about 0.33. Row 1 pins to the top (1) and the last row to
        // the bottom (0). With no match the row is 0 and the else branch gives 1; with an empty
        // list both rows are 0 and the position is 0.
        int currentRow = Mathf.CeilToInt(scrollRectNumber / 5.0f);
        int maxRow = Mathf.CeilToInt(data.Count / 5.0f);
        if (currentRow == 1)
        {
            _mScrollRect.verticalNormalizedPosition = 1.0f;
        }
        else if (currentRow == maxRow)
        {
            _mScrollRect.verticalNormalizedPosition = 0.0f;
        }
        else
        {
            _mScrollRect.verticalNormalizedPosition = 1.0f - (float)currentRow / (float)maxRow;
        }
    }

    /// <summary>
    /// Only the count and stock are cleared; _needNumber and the texts stay until the next
    /// selection.
    /// </summary>
    private void ResetTheDate()
    {
        _useNumber = 1;
        _ownNumber = 0;
    }

    /// <summary>
    /// Recomputes the required total and writes the three count texts; the callers set the colour.
    /// </summary>
    private void CompoundTextCount__UpdateShow()
    {
        _needTotalNumber = _needNumber * _useNumber;
        text__use_num.text = _useNumber.ToString();
        text__LowLevelRune_item_num.text = _needTotalNumber.ToString();
        text__HighLevelRune_item_num.text = _useNumber.ToString();
    }

    private void ButtonFunction__Close()
    {
        ResetTheDate();
        CloseWindow(true);
    }

    private void ButtonFunction__Compound()
    {
        // A NextID of -1 shows Bag1007 and too little stock shows Bag1006; in both cases nothing
        // is sent.
        if (currentItemInfo.NextID == -1)
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1007", false));
        }
        else
        {
            if (_needTotalNumber > _ownNumber)
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1006", false));
            }
            else
            {
                // The callback is registered before sending so the SC_ITEM_COMPOUND reply reaches
                // MsgCallBack.
                SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ITEM_COMPOUND, this);
                Msg.CS_ItemCompound msg = new Msg.CS_ItemCompound();
                msg.itemId = currentItemInfo.ItemSeverID;
                msg.num = _useNumber;
				// Remembered so the list rebuild in MsgCallBack selects this item again.
				_lastCompoundId = currentItemInfo.Id;
				
                Packet pack = new Packet(MsgCode.CS_ITEM_COMPOUND);
                pack.WriteProtobuf(msg);

                Session.Send(pack);
                Session.ShowSmallLoading__WhenSendRequestToSever();
            }
        }
    }

    private void ButtonFunction__Minus()
    {
        // Keeps the count at one or more; a press at one does nothing.
        if (_useNumber - 1 > 0)
        {
            _UseNumText.changedTextColor(false);
            _lowLevelNumText.changedTextColor(false);
            _useNumber--;
            CompoundTextCount__UpdateShow();
        }
    }

    private void ButtonFunction__MinusTen()
    {
        // Example: a count of 12 becomes 2, while 10 or less drops to 1.
        if (_useNumber - 10 > 0)
        {
            _UseNumText.changedTextColor(false);
            _lowLevelNumText.changedTextColor(false);
            _useNumber -= 10;
        }
        else
        {
            _useNumber = 1;
        }
        CompoundTextCount__UpdateShow();       
    }

    private void ButtonFunction__Plus()
    {
        // The colour flags can only turn on while the count is one and a count of two would exceed
        // the stock.
        _UseNumText.changedTextColor((_useNumber == 1 && (_useNumber + 1) * _needNumber > _ownNumber));
        _lowLevelNumText.changedTextColor((_useNumber == 1 && (_useNumber + 1) * _needNumber > _ownNumber));
        // Example: 7 owned, ComposeNum 3, count 2: three results would need 9, so the count stays
        // at 2 and Bag1006 shows.
        if ((_useNumber + 1) * _needNumber <= _ownNumber)
        {
            _useNumber++;
            CompoundTextCount__UpdateShow();
        }
        else
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1006", false));
        }
    }

    private void ButtonFunction__PlusTen()
    {
        // Tries a full step of ten and otherwise clamps to the most the stock covers. Example: 23
        // owned, ComposeNum 3, count 2: twelve results would need 36, so the count jumps to
        // floor(23/3) = 7, and a further press at 7 shows Bag1006.
        if ((_useNumber + 10)*_needNumber <= _ownNumber)
        {
            _useNumber += 10;
            CompoundTextCount__UpdateShow();
        }
        else
        {
            if (_useNumber < Mathf.FloorToInt((float)_ownNumber / (float)_needNumber))
            {
                _useNumber = Mathf.FloorToInt((float)_ownNumber / (float)_needNumber);
                CompoundTextCount__UpdateShow();
                return;
            }
            if (_useNumber == Mathf.FloorToInt((float)_ownNumber / (float)_needNumber))
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1006", false));
            }
            // Covers stock below one result: with 2 owned and ComposeNum 3 the maximum is 0, so
            // the count stays at 1 and the tip shows.
            if (_useNumber == 1 && Mathf.FloorToInt((float)_ownNumber / (float)_needNumber) < 1)
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1006", false));
            }
        }
    }
        
    private void OnClick(GameObject go)
    {
        // All six buttons share this handler, which tells them apart by their GameObject.
        if(go == button__minus.gameObject)
        {
            ButtonFunction__Minus();
        }
        else if(go == button__minusten.gameObject)
        {
            ButtonFunction__MinusTen();
        }
        else if(go == button__plus.gameObject)
        {
            ButtonFunction__Plus();
        }
        else if(go == button__plusten.gameObject)
        {
            ButtonFunction__PlusTen();
        }
        else if(go == button__compound.gameObject)
        {
            ButtonFunction__Compound();
        }
        else if(go == button__close.gameObject)
        {
            ButtonFunction__Close();
        }
    }

    public override void MsgCallBack(Packet pack)
    {
        // Reply to a compound: the count is reset and the bag reopens on the category from isGem.
        // The panel then reopens on currentItemInfo, so the list reloads, and the compound sound
        // plays.
        ResetTheDate();
        UI_Enum.UIBagTypeEnum uiBagTypeEnum = isGem ? UI_Enum.UIBagTypeEnum.EqpGem : UI_Enum.UIBagTypeEnum.Rune;
        _uiBag.OpenWindow(uiBagTypeEnum);
        OnOpenWindow(currentItemInfo);
        AudioManager.Instance.Play__Sound(MusicEnum.RuneCompound);
    }


    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        // Looks up a child of button__compound, so that field must already be assigned when this
        // runs.
        image__language_Compound = button__compound.transform.Find("text__compound").GetComponent<Text>();
        text_language_cost = transform.Find("ItemInfo/CompoundNum/text_cost").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__language_TopTitle, "BagUI1015");
        SetLanguageImage(image__language_Compound, "BagUI1011");
        SetLanguageImage(text_language_cost, "BagUI1016");
    }
}
