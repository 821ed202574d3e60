/*
 * Runs the seven-day login gift page: it picks a day from 1 to 7, fans the seven cards around that
 * day, shows that day's rewards and sends the claim request. OnOpenWindow works out today's day
 * from the server start date, caps it at 7, places the date marker and slider, and redraws. Left
 * and right swipes go through the CurrentDate setter, which ignores days outside 1–7 and redraws.
 * The Reward child calls Btn__RecieveReward to send the claim. The reply arrives in MsgCallBack,
 * which refreshes the hall's promote state and, while the page is active, redraws and opens
 * UI_GetItems with that day's rewards.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 活动一覧：七日豪华好礼
/// </summary>
public class UI_WelfareHall_SevenDayGift : UI_Behaviour_Language, IUIGesture
{
    /// <summary>
    /// The date marker's position for day 1; each later day adds 95 on x, so day 3 sits at 2 × 95 −
    /// 284 = −94.
    /// </summary>
    private readonly Vector2 _defaultPostion = new Vector2(-284,0);

    private UI_WelfareHall _uiWelfareHall;

    private UI_WelfareHall_SevenDayGift_Reward _sevenDayGiftReward;
    private UI_WelfareHall_SevenDayGift_CardItem[] _sevenDayGiftCardItemArrary;

    private UI_Gesture uiGesture;

    void IUIGesture.OnUp()
    { }

    void IUIGesture.OnDown()
    { }

    void IUIGesture.OnRight()
    {
        // Swiping right moves to the next day; on day 7 the setter rejects 8 and nothing changes.
        CurrentDate = _currentDate + 1;
    }

    void IUIGesture.OnLeft()
    {
        CurrentDate = _currentDate - 1;
    }

    private UnityEngine.UI.Slider slider_date;

    private RectTransform rt_date;
    private UnityEngine.UI.Text text__date_num;

    private UnityEngine.UI.Text text__title;

    private int _currentDate;
    private int CurrentDate
    {
        get
        {
            return _currentDate;
        }
        set
        {
            // Values of 0 or below and above 7 are dropped silently, with no redraw.
            if (value <= 0 || value > 7) return;
            _currentDate = value;
            UpdateShow();
        }
    }

    protected override void OnInitWindow()
    {
        _sevenDayGiftReward = transform.Find("Reward").GetComponent<UI_WelfareHall_SevenDayGift_Reward>();
        _uiWelfareHall = transform.parent.GetComponent<UI_WelfareHall>();
        _sevenDayGiftCardItemArrary = transform.Find("ToggleGroup_Card").GetComponentsInChildren<UI_WelfareHall_SevenDayGift_CardItem>(true);

        rt_date = transform.Find("slider_date/Date").GetComponent<RectTransform>();
        text__date_num = rt_date.transform.Find("text__date_num").GetComponent<UnityEngine.UI.Text>();

        text__title = transform.Find("text__title").GetComponent<UnityEngine.UI.Text>();

        slider_date = transform.Find("slider_date").GetComponent<UnityEngine.UI.Slider>();

        uiGesture = transform.Find("RasyCastArea").GetOrAddComponent<UI_Gesture>();
        transform.Find("RasyCastArea").GetOrAddComponent<EmptyRayCast>();
        uiGesture.SetAction(this);
        // The callback is registered under the reply code, the negated login code.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ACTIVITY_LOGIN_GET, this);
    }
    public void Btn__RecieveReward()
    {
        Msg.CS_ActivityLogin csActivityLogin = new Msg.CS_ActivityLogin();
        // The request carries the day being viewed (_currentDate), not necessarily today's day.
        csActivityLogin.day = _currentDate;
        Session.Send(MsgCode.CS_ACTIVITY_LOGIN_GET, csActivityLogin);
        Session.ShowSmallLoading__WhenSendRequestToSever();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);

        var span = ClientDateBase.Instance().ClientTimeData.GetTimeSpanFromSeverBeginDateToToday();
        // span.Days is 0 on the server's first day, so adding 1 numbers that day 1; after 9 full
        // days this gives 10, which is capped to 7.
        int _dayNum = span.Days + 1;
        _currentDate = _dayNum <= 7 ? _dayNum : 7;
        // OnOpenWindow writes _currentDate directly instead of using the setter, then redraws
        // itself; the marker, its number and the slider are set only here, so swipes do not move
        // them.
        rt_date.anchoredPosition = new Vector2((_currentDate - 1) * 95, 0) + _defaultPostion;

        text__date_num.text = _currentDate.ToString();

        slider_date.value = _currentDate;

        UpdateShow();
    }

    private void UpdateShow()
    {
        _sevenDayGiftReward.OpenWindow(_currentDate);
        // The cards before the selected one get depth i and a negative index −(i+1), the selected
        // card gets depth 7, and the cards after it get 7−i for both. For day 3 (index 2) this
        // gives (0,−1), (1,−2), (7,2), (4,4), (3,3), (2,2), (1,1). This needs exactly seven cards
        // in the array.
        int index = CurrentDate - 1;

        for (int i = 0; i < index; i++)
            _sevenDayGiftCardItemArrary[i].OpenWindow(i, -(i + 1));

        _sevenDayGiftCardItemArrary[index].OpenWindow(7,index);

        for (int i = _sevenDayGiftCardItemArrary.Length -1; i > index; i--)
            _sevenDayGiftCardItemArrary[i].OpenWindow(7-i, 7-i);
    }

    private readonly List<C_ItemInfo> _itemInfoList = new List<C_ItemInfo>();
    public override void MsgCallBack(Packet pack)
    {
        _uiWelfareHall.RefreshPromoteState();

        // The promote state is refreshed even when the page is hidden, but the redraw and the
        // reward popup happen only while it is active.
        if (!gameObject.activeSelf) return;

        // The list is reused between replies, so it is cleared first so that an earlier claim's
        // items are not shown again.
        _itemInfoList.Clear();
        UpdateShow();

        var welfare_SevenDayGiftInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_Welfare_SevenDayGiftInfoById(_currentDate);
        for (int i = 0; i < welfare_SevenDayGiftInfo.Reward.Count; i++)
        {
            var csv = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(welfare_SevenDayGiftInfo.Reward[i].Key);
            // The count shown in the popup is taken from the reward pair's Value.
            csv.Count = welfare_SevenDayGiftInfo.Reward[i].Value;
            _itemInfoList.Add(csv);
        }
        UIManager.Instance.OpenUi<UI_GetItems>(_itemInfoList);
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__title, "WelfareUI1017");
    }
}
