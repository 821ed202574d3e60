/*
 * Runs a pop-up friends window with four tabs: friends, add friend, block list and applications.
 * Each tab picks a list from the client friend data and shows it in one shared scroll view, or
 * shows an empty-state panel instead. Toggle callbacks store the chosen tab in a static field and
 * then call UpdateInfo, which rebuilds the list, the panels, the counters and the request marker.
 * Buttons send search, random-suggestion and accept/refuse-all requests. Each server reply code
 * registered in OnInitWindow comes back through MsgCallBack, which refreshes whichever tab is
 * current.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Msg;

public class UI_Friend : UI_Behaviour_Language
{
    /// <summary>
    /// Static, so other code can read the selected tab through CurrentFriendToggleEnum without a
    /// reference to the window. Only the toggle-on callbacks write it; UpdateInfo and UpdatePanel
    /// branch on it.
    /// </summary>
    private static FriendToggle_Enum _currentFriendToggleEnum;

    Button button__close;
    HMScrollView hmScrollView;

    ScrollRect m_scrollrect;

    Toggle toggle__myfriend, toggle__addfriend, toggle__blocklist, toggle__applylist;
    UI_Friend_Operation uiFriendOperation;

    GameObject go_MyFriend, go_AddFriend, go_ApplyList, go_BlockFriend, go_none;

    Text text_noneDes;

    Text text__friend_num;
    InputField input__search_name;
    Button button__search;
    Button button__change;
    Text text__blacklist_num;
    Button button__agreeAll;
    Button button__refuseAll;
    Image image__promptpoint;
    Text text__search, text__change, text__title, text__initial_words, text__agree, text__refuse;

    UIClient__Tool_ToggleController myfriendToggleController, addfriendToggleController, blockfriendToggleController, applyfriendToggleController;

    /// <summary>
    /// The enabled state of these two controllers is set only in UpdateInfo while the application
    /// tab is current. OnClick separately checks the Button's own enabled flag before sending
    /// anything.
    /// </summary>
    Tool_UIButtonController agreeButtonController = new Tool_UIButtonController();
    Tool_UIButtonController refuseButtonController = new Tool_UIButtonController();

    public static FriendToggle_Enum CurrentFriendToggleEnum
    {
        get
        {
            return _currentFriendToggleEnum;
        }
    }

   
    /// <summary>
    /// Removes the listener added in OnInitWindow, so a destroyed window no longer receives
    /// Event_UiFriend_Operate.
    /// </summary>
    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        UIEventManager.RemoveListener(UIDefine.Event_UiFriend_Operate, DoFriendOperation);
    }

    public override UIOpenWayTypeEnum GetUiType()
    {
        return UIOpenWayTypeEnum.Pop;
    }

    /// <summary>
    /// Every Find path below must match the prefab hierarchy. A missing child makes Find return
    /// null, and the chained GetComponent call then throws.
    /// </summary>
    protected override void OnInitWindow()
    {
        isAutoEnable = false;

        hmScrollView = transform.Find("ScrollRect__FriendList").GetComponent<HMScrollView>();
        button__close = transform.Find("button__close").GetComponent<Button>();


        button__search = transform.Find("AddFriend/button__search").GetComponent<Button>();
        button__change = transform.Find("AddFriend/button__change").GetComponent<Button>();
        button__agreeAll = transform.Find("ApplyList/button__agree").GetComponent<Button>();
        button__refuseAll = transform.Find("ApplyList/button__refuse").GetComponent<Button>();
        image__promptpoint = transform.Find("toggle_group/toggle__applylist/image__promptpoint").GetComponent<Image>();

        toggle__myfriend = transform.Find("toggle_group/toggle__myfriend").GetComponent<Toggle>();
        toggle__addfriend = transform.Find("toggle_group/toggle__addfriend").GetComponent<Toggle>();
        toggle__blocklist = transform.Find("toggle_group/toggle__blacklist").GetComponent<Toggle>();
        toggle__applylist = transform.Find("toggle_group/toggle__applylist").GetComponent<Toggle>();

        input__search_name = transform.Find("AddFriend/input__search_name").GetComponent<InputField>();

        text__friend_num = transform.Find("MyFriend/text__friend_num").GetComponent<Text>();
        text__blacklist_num = transform.Find("BlackList/text__blacklist_num").GetComponent<Text>();
        m_scrollrect = hmScrollView.GetComponent<ScrollRect>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__search.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__change.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__agreeAll.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__refuseAll.gameObject).onClick = OnClick;
        // A click on the list area, rather than on a row, closes the operation sub-panel.
        UGUI_EventListener.Get(m_scrollrect.gameObject).onClick = OnClick;

        toggle__myfriend.onValueChanged.AddListener(OnMyFriendToggleClick);
        toggle__addfriend.onValueChanged.AddListener(OnAddFriendToggleClick);
        toggle__blocklist.onValueChanged.AddListener(OnBlockFriendToggleClick);
        toggle__applylist.onValueChanged.AddListener(OnApplyFriendToggleClick);

        go_AddFriend = transform.Find("AddFriend").gameObject;
        go_BlockFriend = transform.Find("BlackList").gameObject;
        go_MyFriend = transform.Find("MyFriend").gameObject;
        go_ApplyList = transform.Find("ApplyList").gameObject;
        go_none = transform.Find("None").gameObject;
        text_noneDes = go_none.transform.Find("text__des").GetComponent<Text>();

        uiFriendOperation = transform.Find("Operation").GetComponent<UI_Friend_Operation>();

        refuseButtonController.Register(button__refuseAll);
        agreeButtonController.Register(button__agreeAll);

        UIEventManager.AddListener(UIDefine.Event_UiFriend_Operate, DoFriendOperation);

        // All eight registered codes go to the same MsgCallBack. It never reads the packet and
        // simply refreshes the current tab.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_FRIEND_LIST, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.S_ADD_FIREND_REQUEST, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_REMOVE_FIREND, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_BLOCK_FIREND, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_RANDOM_FRIEND, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.S_FRIEND_ADD_CONFIRM, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_FRIEND_ADD_CONFIRM, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_FRIEND_FIND, this);
    }

    /// <summary>
    /// Common path for a tab turning on. It plays the click sound unless Reset has cleared
    /// canPlaySound, hides any open operation panel, then rebuilds the view.
    /// </summary>
    private void OnToggleIsClick()
    {
        if (canPlaySound)
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
        uiFriendOperation.CacheGameObject.SetActive(false);
        UpdateInfo();
    }

    /// <summary>
    /// When the tab turns off, only its own panel is hidden. The panel of the newly selected tab is
    /// shown by UpdatePanel during its refresh.
    /// </summary>
    private void OnApplyFriendToggleClick(bool arg0)
    {
        if (arg0)
        {
            _currentFriendToggleEnum = FriendToggle_Enum.ApplyFriend;
            OnToggleIsClick();
        }
        else
        {
            go_ApplyList.SetActive(false);
        }
    }

    private void OnBlockFriendToggleClick(bool arg0)
    {
        if (arg0)
        {
            _currentFriendToggleEnum = FriendToggle_Enum.BlockFriend;
            OnToggleIsClick();
        }
        else
        {
            go_BlockFriend.SetActive(false);
        }
    }

    /// <summary>
    /// If no suggestions are cached, a random list is requested first. The reply, SC_RANDOM_FRIEND,
    /// triggers another refresh through MsgCallBack. The AddFriend panel is switched directly from
    /// arg0 in both directions, because UpdatePanel has no case that touches it.
    /// </summary>
    private void OnAddFriendToggleClick(bool arg0)
    {
        if (arg0)
        {
            _currentFriendToggleEnum = FriendToggle_Enum.AddFriend;
            List<C_FriendInfo> listTemp = ClientDateBase.Instance()._FriendData.GetNeedShowList(_currentFriendToggleEnum);
            if (listTemp.Count <= 0)
            {
                Session.Send(MsgCode.CS_RANDOM_FRIEND, null);
            }
            OnToggleIsClick();
        }
        go_AddFriend.SetActive(arg0);
    }

    private void OnMyFriendToggleClick(bool arg0)
    {
        if (arg0)
        {
            _currentFriendToggleEnum = FriendToggle_Enum.MyFriend;
            OnToggleIsClick();
        }
        else
        {
            go_MyFriend.SetActive(false);
        }
    }

    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            UIManager.Instance.CloseUi<UI_Friend>();
        }
        else if (go == button__change.gameObject)
        {
            Session.Send(MsgCode.CS_RANDOM_FRIEND, null);
        }
        else if (go == button__search.gameObject)
        {
            // An empty search box sends nothing.
            if (string.IsNullOrEmpty(input__search_name.text))
                return;
            CS_FriendFind sendMsg = new CS_FriendFind();
            sendMsg.find = input__search_name.text;
            Session.Send(MsgCode.CS_FRIEND_FIND, sendMsg);
        }
        else if (go == button__agreeAll.gameObject)
        {
            if (!button__agreeAll.enabled)
                return;

            // Both bulk buttons send every pending requester's role id. They differ only in type:
            // 0 from agree-all, 1 from refuse-all.
            CS_AddFriendAffirm sendMsg1 = new CS_AddFriendAffirm();
            sendMsg1.roleId.AddRange(ClientDateBase.Instance()._FriendData.GetAllRequestFriendRoleIdList());
            sendMsg1.type = 0;
            Session.Send(MsgCode.CS_FRIEND_ADD_CONFIRM, sendMsg1);
        }
        else if (go == button__refuseAll.gameObject)
        {
            if (!button__refuseAll.enabled)
                return;
            CS_AddFriendAffirm sendMsg2 = new CS_AddFriendAffirm();

            sendMsg2.roleId.AddRange(ClientDateBase.Instance()._FriendData.GetAllRequestFriendRoleIdList());
            sendMsg2.type = 1;
            Session.Send(MsgCode.CS_FRIEND_ADD_CONFIRM, sendMsg2);
        }
        else if (go == m_scrollrect.gameObject)
        {
            uiFriendOperation.CacheGameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reset restores the default tab state. Once the open tween finishes, the list is scrolled to
    /// the top, since a vertical normalized position of 1 is the top edge of a ScrollRect.
    /// </summary>
    protected override void OnOpenWindow(params object[] objects)
    {
        Reset();
        Logic_Main.Ui_main.ActiveUI_AfterTween(this, delegate
        {
            m_scrollrect.verticalNormalizedPosition = 1;
        });
    }

    /// <summary>
    /// canPlaySound is cleared around the forced toggle changes, so any OnToggleIsClick they
    /// trigger stays silent. It is set back afterwards, so later user clicks play the sound.
    /// </summary>
    private void Reset()
    {
        uiFriendOperation.CacheGameObject.SetActive(false);
        canPlaySound = false;

        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__myfriend, true);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__blocklist, false);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__addfriend, false);

        canPlaySound = true;
    }

    /// <summary>
    /// Example: the MyFriend tab with 0 entries gives showScrollRect false and enabledNone true, so
    /// the scroll view is hidden and the None panel shows FriendUI1023. The AddFriend tab with 0
    /// entries gives enabledNone false, so neither None nor the list is visible, and the search
    /// panel stays on its own.
    /// </summary>
    private void UpdateInfo()
    {
        List<C_FriendInfo> listTemp = ClientDateBase.Instance()._FriendData.GetNeedShowList(_currentFriendToggleEnum);
        bool showScrollRect = listTemp.Count > 0;
        UpdatePanel(!showScrollRect && !(_currentFriendToggleEnum == FriendToggle_Enum.AddFriend));

        hmScrollView.gameObject.SetActive(showScrollRect);
        if (showScrollRect)
        {
            // Reset after new data is set, so the rebuilt list starts from its initial position.
            hmScrollView.SetDataList(listTemp);
            hmScrollView.ResetPosition();
        }

        // The red marker on the application tab is updated on every refresh, whichever tab is
        // current, whenever at least one request is pending.
        bool isHasRequestFriend = ClientDateBase.Instance()._FriendData.GetAllRequestFriendRoleIdList().Count > 0;
        image__promptpoint.gameObject.SetActive(isHasRequestFriend);

        // Only the current tab's counter is rewritten. "%1" becomes the current total and "%2" the
        // limit, 50 for the block list and 200 for friends. For example, 12 friends fills
        // FriendUI1011 with 12 and 200.
        if (CurrentFriendToggleEnum == FriendToggle_Enum.BlockFriend)
            text__blacklist_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("FriendUI1012", false)
               .Replace("%1", ClientDateBase.Instance()._FriendData.TotalBlockNum.ToString()).Replace("%2", 50.ToString());
        else if (CurrentFriendToggleEnum == FriendToggle_Enum.MyFriend)
            text__friend_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("FriendUI1011", false)
            .Replace("%1", ClientDateBase.Instance()._FriendData.TotalFriendsNum.ToString()).Replace("%2", "200");
        else if (_currentFriendToggleEnum == FriendToggle_Enum.ApplyFriend)
        {
            agreeButtonController.Set__IsEnable(isHasRequestFriend);
            refuseButtonController.Set__IsEnable(isHasRequestFriend);
        }
    }

    /// <summary>
    /// Shows the None panel when enabledNone is true and sets the current tab's panel to the
    /// opposite state, then loads that tab's empty-state text. AddFriend leaves both its panel and
    /// the None text untouched.
    /// </summary>
    private void UpdatePanel(bool enabledNone)
    {
        go_none.SetActive(enabledNone);

        switch (CurrentFriendToggleEnum)
        {
            case FriendToggle_Enum.MyFriend:
                go_MyFriend.SetActive(!enabledNone);
                if (enabledNone)
                    text_noneDes.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("FriendUI1023", false);
                break;
            case FriendToggle_Enum.AddFriend:
                break;
            case FriendToggle_Enum.ApplyFriend:
                go_ApplyList.SetActive(!enabledNone);
                if (enabledNone)
                    text_noneDes.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("FriendUI1024", false);
                break;
            case FriendToggle_Enum.BlockFriend:
                go_BlockFriend.SetActive(!enabledNone);
                if (enabledNone)
                    text_noneDes.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("FriendUI1025", false);
                break;
        }
    }

    /// <summary>
    /// Passes the payload of Event_UiFriend_Operate straight to the operation sub-panel, which
    /// opens with it.
    /// </summary>
    private void DoFriendOperation(object _object)
    {
        uiFriendOperation.OpenWindow(_object);
    }

    /// <summary>
    /// Packets arriving while the window is inactive are dropped without a refresh. The next toggle
    /// click or window open rebuilds the view from the current friend data instead.
    /// </summary>
    override public void MsgCallBack(Packet pack)
    {
        if (!this.isActiveAndEnabled)
            return;
        UpdateInfo();
    }


    /// <summary>
    /// Looks up children of buttons found in OnInitWindow, so it relies on that method having run
    /// first.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        text__search = button__search.transform.Find("text__search").GetComponent<Text>();
        text__change = button__change.transform.Find("text__change").GetComponent<Text>();
        text__title = transform.Find("Title/text__title").GetComponent<Text>();
        text__initial_words = transform.Find("AddFriend/input__search_name/text__initial_words").GetComponent<Text>();
        text__agree = button__agreeAll.transform.Find("text__agree").GetComponent<Text>();
        text__refuse = button__refuseAll.transform.Find("text__refuse").GetComponent<Text>();

        myfriendToggleController = toggle__myfriend.GetComponent<UIClient__Tool_ToggleController>();
        addfriendToggleController = toggle__addfriend.GetComponent<UIClient__Tool_ToggleController>();
        blockfriendToggleController = toggle__blocklist.GetComponent<UIClient__Tool_ToggleController>();
        applyfriendToggleController = toggle__applylist.GetComponent<UIClient__Tool_ToggleController>();
    }

    /// <summary>
    /// Each toggle gets the same key for both of its states, so its label does not change when it
    /// is selected.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(text__title, "FriendUI1001", false);
        SetLanguageImage(text__search, "FriendUI1005", false);
        SetLanguageImage(text__change, "FriendUI1006", false);
        SetLanguageImage(text__initial_words, "FriendUI1010", false);
        SetLanguageImage(text__agree, "FriendUI1016", false);
        SetLanguageImage(text__refuse, "FriendUI1017", false);

        myfriendToggleController.SetLanguageToggleImage__UpdateShow("FriendUI1002", "FriendUI1002");
        addfriendToggleController.SetLanguageToggleImage__UpdateShow("FriendUI1003", "FriendUI1003");
        blockfriendToggleController.SetLanguageToggleImage__UpdateShow("FriendUI1004", "FriendUI1004");
        applyfriendToggleController.SetLanguageToggleImage__UpdateShow("FriendUI1015", "FriendUI1015");
    }
}
