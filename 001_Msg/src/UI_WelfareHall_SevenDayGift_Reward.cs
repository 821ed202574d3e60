/*
 * Shows the reward panel for the day selected on the seven-day gift page: the day title, that
 * day's reward icons, and either the receive button or the received stamp. The parent passes the
 * day number as objects[0]. Whether the day is already claimed comes from WelfareSevenDayGiftData.
 * A click on the enabled receive button goes back to the parent's Btn__RecieveReward, which sends
 * the claim request.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 活动一覧：七日豪华好礼：领取礼物界面
/// </summary>
public class UI_WelfareHall_SevenDayGift_Reward : UI_Behaviour_Language
{
    private ItemIcon[] _uiWelfareHallSevenDayGiftChildItemArrary;

    private Text text__date_num;

    private Button button__receive;
    private GameObject gameobject_image__recevied;

    private UI_WelfareHall_SevenDayGift _uiWelfareHallSevenDayGift;

    private Text text__Language_recieved;
    private Text text__Language_haverecieved;

    private Tool_UIButtonController _toolUiButtonController = new Tool_UIButtonController();
    protected override void OnInitWindow()
    {
        gameobject_image__recevied = transform.Find("image__recevied").gameObject;
        button__receive = transform.Find("button__receive").GetComponent<UnityEngine.UI.Button>();
        _uiWelfareHallSevenDayGiftChildItemArrary = transform.Find("Grid_reward_item").GetComponentsInChildren<ItemIcon>(true);

        _toolUiButtonController.Register(button__receive);

        text__date_num = transform.Find("text__date_num").GetComponent<Text>();
        // This panel must be a direct child of the seven-day gift page, because receive clicks are
        // forwarded to it.
        _uiWelfareHallSevenDayGift = transform.parent.GetComponent<UI_WelfareHall_SevenDayGift>();
        UGUI_EventListener.Get(button__receive.gameObject).onClick =
            OnClick;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        int _date = (int)objects[0];

        text__date_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("WelfareUI1012").Replace("%1", _date.ToString());

        var isReward = ClientDateBase.Instance().ActivityData.WelfareSevenDayGiftData.JudgeIsReward(_date);

        // A claimed day hides the receive button and shows the stamp; an unclaimed day does the
        // reverse.
        _toolUiButtonController.SetActivity(!isReward);

        gameobject_image__recevied.SetActive(isReward);

        if (!isReward)
        {
            var _span = ClientDateBase.Instance().ClientTimeData.GetTimeSpanFromSeverBeginDateToToday();
            // Unclaimed future days keep a visible but disabled button. For example, when
            // span.Days is 2 (today is day 3), day 5 is disabled and days 1–3 are enabled.
            _toolUiButtonController.Set__IsEnable(_date <= _span.Days + 1);
        }

        for (int i = 0; i < _uiWelfareHallSevenDayGiftChildItemArrary.Length; i++)
        {
            // The same table row is loaded on every pass; slots past the row's rewards are hidden.
            var welfare_SevenDayGiftInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_Welfare_SevenDayGiftInfoById(_date);
            _uiWelfareHallSevenDayGiftChildItemArrary[i].gameObject.SetActive(i < welfare_SevenDayGiftInfo.Reward.Count);
            if (i >= welfare_SevenDayGiftInfo.Reward.Count)
                continue;
            var itemID = welfare_SevenDayGiftInfo.Reward[i].Key;
            var itemCount = welfare_SevenDayGiftInfo.Reward[i].Value;
          
            //工程列表道具数量
            _uiWelfareHallSevenDayGiftChildItemArrary[i].SetData(new int[] { itemID, itemCount});
        }
    }
    private void OnClick(GameObject go)
    {
        if (go == button__receive.gameObject)
        {
            // The listener is attached to the GameObject, so the Button's own enabled flag is
            // checked to ignore clicks on future days.
            if (button__receive.enabled)
            {
                _uiWelfareHallSevenDayGift.Btn__RecieveReward();
            }
        }
    }

    #region set language int switch
    /// <summary>
    /// The caption lookups use button__receive and gameobject_image__recevied, so OnInitWindow must
    /// have run first.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        this.text__Language_recieved = button__receive.transform.Find("text__receive").GetComponent<Text>();
        this.text__Language_haverecieved = gameobject_image__recevied.transform.Find("text__received").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(this.text__Language_recieved, "CommonUI1035");
        SetLanguageImage(this.text__Language_haverecieved, "CommonUI1036");

    }
    #endregion
}
