/*
 * Lets the player pick how many of one bag item to use at once and sends that count to the server.
 * OnOpenWindow takes a C_ItemInfo as its first argument and sets the upper bound. The four step
 * buttons keep the chosen count between 1 and that bound, and confirm sends CS_ItemUse with it.
 * The SC_ITEM_USE reply closes the window, shows any currency gained and any dropped items, then
 * reopens the bag's General page. Closing resets the count so each opening starts again at 1.
 */
using System;
using System.Text;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using Client;
using Msg;
using ProtoBuf;

public class UI_Bag_Batchuse : UI_Behaviour_Language{
    private Image image__item_icon;
    private Text text__item_name;
    private Text text__item_num;
    private Text text__use_num;
    private Text text__own_num;
    private Button button__minus;
    private Button button__minusten;
    private Button button__plus;
    private Button button__plusten;
    private Button button__confirm;
    private Button button__cancel;
    private Button button__close;

    /// <summary>
    /// Count to use. The minus buttons keep it at 1 or more and the plus buttons at most ownNumber;
    /// it goes back to 1 on close.
    /// </summary>
    int useNumber=1;
    /// <summary>
    /// Upper bound for useNumber: the item's count, lowered by OnOpenWindow when the cost item pays
    /// for fewer uses.
    /// </summary>
    int ownNumber;

    // 加体力专用
    int teampStrethNumber;
    /// <summary>
    /// useNumber as it was when the request was sent; the reply multiplies it by teampStrethNumber
    /// for the popup amount, so presses after sending don't change it.
    /// </summary>
    int teampUsedNumber;
    /// <summary>
    /// Set on opening a stamina item and cleared after the first reply that carries currency, so
    /// only that reply can open coin popups.
    /// </summary>
    bool _canShowCoin;

    #region Overrides
    private C_ItemInfo _currentInfo;
    private UI_Bag uiBag;
    protected override void OnInitWindow() {
        // This window sits under the bag window; the reference is used to return to the bag's
        // General page after the reply.
        uiBag = transform.parent.GetComponent<UI_Bag>();
        image__item_icon = transform.Find("ItemInfo/IconMask/image__item_icon").GetComponent<Image>();
        text__item_name = transform.Find("ItemInfo/text__item_name").GetComponent<Text>();
        text__item_num = transform.Find("ItemInfo/text__item_num").GetComponent<Text>();
        text__own_num = transform.Find("UseNum/text__own_num").GetComponent<Text>();
        text__use_num = transform.Find("UseNum/text__use_num").GetComponent<Text>();
        button__minus = transform.Find("UseNum/button__minus").GetComponent<Button>();
        button__minusten = transform.Find("UseNum/button__minusten").GetComponent<Button>();
        button__plus = transform.Find("UseNum/button__plus").GetComponent<Button>();
        button__plusten = transform.Find("UseNum/button__plusten").GetComponent<Button>();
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
        // Registered once at init rather than per send, so every later SC_ITEM_USE reply reaches
        // MsgCallBack.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ITEM_USE,this);
    }
    protected override void OnOpenWindow(params object[] objects) {
        // objects[0] must be a C_ItemInfo or the cast throws. useNumber is not set here; it keeps
        // the 1 left by ResetTheDate.
        _currentInfo = (C_ItemInfo)objects[0];
        if (_currentInfo.UseType == ItemUseTypeEnum.Stamina)
        {
            _canShowCoin = true;
        }
        ownNumber=_currentInfo.Count;
        UI_Behaviour_Helper.GetItemInfo__Sprite(_currentInfo, image__item_icon);
        text__item_name.text = _currentInfo.Name;
        // Shows the full owned count, before the cost cap below; text__own_num shows the capped
        // value.
        text__item_num.text = ownNumber.ToString ();
        text__use_num.text = useNumber.ToString ();
        // A key of -1 means using the item costs nothing; otherwise the cap is the cost item's
        // count divided by the value, the cost of one use. Example: 6 owned at 2 a use gives 3,
        // used only when below the item's own count.
        if (_currentInfo._UseCostItem.Key!=-1)
        {
            // Integer division drops any remainder, so 7 owned at 2 a use also gives 3.
            int cost = ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(_currentInfo._UseCostItem.Key) / _currentInfo._UseCostItem.Value;
            if (cost < _currentInfo.Count )
            {
                ownNumber=cost;
            }
        }
        text__own_num.text = ownNumber.ToString();
    }
    private void SetNumberTextUpdateShow(){
        text__use_num.text = useNumber.ToString();
    }
    void Btn_Batches()
    {
        teampUsedNumber = useNumber;
        short mid = MsgCode.CS_ITEM_USE;

        CS_ItemUse req = new CS_ItemUse
        {
            itemId = _currentInfo.ItemSeverID,
            itemNum = useNumber,
        };
        Session.Send((Int16)mid, req);
        // Shows a small loading indicator while the request is out.
        Session.ShowSmallLoading__WhenSendRequestToSever();
        if (_currentInfo.UseType == ItemUseTypeEnum.Stamina)
        {
            // Index 1 of _UseEffect1 is the per-use amount later passed to UI_GetCoin; for example
            // 5 per use with 3 used shows 15.
            teampStrethNumber = _currentInfo._UseEffect1[1];
        }
    }
    private void ResetTheDate() {
        useNumber = 1;
        ownNumber = 0;
    }
    private void OnClick(GameObject go)
    {
        if (go == button__minus.gameObject)
        {
            // Stops at 1: pressed at 1, the count stays 1.
            if (useNumber - 1 > 0)
                --useNumber;
            SetNumberTextUpdateShow();
        }
        else if (go == button__minusten.gameObject)
        {
            // From 10 or less this clamps to 1, e.g. 7 becomes 1, while 15 becomes 5.
            if (useNumber - 10 > 0)
                useNumber-= 10;
            else
                useNumber = 1;
            SetNumberTextUpdateShow();
        }
        else if (go == button__plus.gameObject)
        {
            // Never steps past ownNumber.
            if (useNumber + 1 <= ownNumber)
                ++useNumber;
            SetNumberTextUpdateShow();
        }
        else if (go == button__plusten.gameObject)
        {
            // With fewer than 10 left it jumps to the bound, e.g. 8 with a bound of 12 becomes 12.
            if (useNumber + 10 <= ownNumber)
                useNumber+= 10;
            else
                useNumber = ownNumber;
            SetNumberTextUpdateShow();
        }
        else if (go == button__cancel.gameObject)
        {
            CloseWindow(true,true);
        }
        else if (go == button__confirm.gameObject)
        {
            Btn_Batches();
        }
        else if (go == button__close.gameObject)
        {
            CloseWindow(true,true);
        }
    }
    protected override void OnCloseWindow(bool canDeactive = true)
    {
        base.OnCloseWindow(canDeactive);
        // The base close runs first, then the count and bound go back to 1 and 0 for the next
        // opening.
        ResetTheDate();
    }
    #endregion
    public override void MsgCallBack(Packet pack)
    {
        // The window closes first, by the same path as the close button, which resets useNumber;
        // the amount for the popup comes from teampUsedNumber instead.
        OnClick(button__close.gameObject);
        SC_ItemUse recv = pack.ReadProtobuf<SC_ItemUse>();
        if (recv.currency!=null && recv.currency.Count>0)
        {
            for (int i = 0; i < recv.currency.Count; i++)
            {
                if(recv.currency[i].value!=0&&_canShowCoin)									// 如果服务器获得的数据为0，以及属性点数的时候就不弹窗
                {
                    // Each popup waits 1.3 s times its index, so entries 0, 1, 2 open at 0, 1.3
                    // and 2.6 s. The index is passed in, so each delayed call reads its own entry.
                    DelayHelper.DelayDo(1.3f * i,(index)=> { UIManager.Instance.OpenUi<UI_GetCoin>(recv.currency[index].key, teampStrethNumber * teampUsedNumber); },i);
                }
            }
            // Cleared after the loop whether or not a popup was opened.
            _canShowCoin = false;
        }
        if (recv.dropItem.Count > 0)
        {
            UIManager.Instance.OpenUi<UI_GetItems>(UI_GetItems.Convert(recv.dropItem));  // 碎片展示
        }
        // Returns the bag to its General page after the results are shown.
        uiBag.OpenWindow(UI_Enum.UIBagTypeEnum.General);
    }

    #region 多语言支持

    private Text Text__Language_TopTitle;
    private Text Text__Language_confrim;
    private Text Text__Language_cancel;
    protected override void OnInitLanguageComponent() {
        base.OnInitLanguageComponent();
        Text__Language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        Text__Language_confrim = button__confirm.transform.Find("text__confirm").GetComponent<Text>();
        Text__Language_cancel = button__cancel.transform.Find("text__cancel").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage() {
        base.UpdateShowLanguage();
        // Title, cancel and confirm texts take their strings from these language keys.
        SetLanguageImage(Text__Language_TopTitle, "BagUI1012");
        SetLanguageImage(Text__Language_cancel, "CommonUI1026");
        SetLanguageImage(Text__Language_confrim, "CommonUI1025");
    }
    #endregion
}
