/*
 * Shows one carnival reward row: its condition text, capped progress, reward icons and the claim
 * button's state. OnOpenWindow sets that state in order: not claimable, then claimable if the
 * row's day has come and progress meets the condition, then claimed if the id is in the player's
 * claimed list, each later step overriding the earlier one. A click raises the reward-request
 * event with the row's id, which the carnival tab sends to the server.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Widgt_UI_WelfareHall_Carnival_DayReward_Item : UI_Behaviour_Language
{

    private Text text__reward_condition;//奖励条件，例如：100元新手计划//任务条件描述
    private Text text__schedule_current;//当前进度//进度
    private Button button__receive;
    private UI_Common_Item[] Item_Grid_Arrary;//奖励图片
    private GameObject gameObject_image__recevied;//已领取图片

    /// <summary>
    /// Row data set in OnOpenWindow and read by the click handler for its id.
    /// </summary>
    private C_Welfare_CarnivalInfo _cacheCWelfareCarnivalInfo;//缓存每个奖励Id的详细数据
    private string str_condition = string.Empty;
    /// <summary>
    /// Time since the server start date; span.Days + 1 is today's day number.
    /// </summary>
    private TimeSpan span;

    private Text text__Language_recieved;
    private Text text__Language_haverecieved;
    private Tool_UIButtonController _toolUiButtonController = new Tool_UIButtonController();


    private void OnCLick(GameObject go)
    {

        if (go == this.button__receive.gameObject)
        {
            // The controller drives the enabled flag, so clicks on a disabled or claimed row send
            // nothing.
            if (this.button__receive.enabled)
            {
                UIEventManager.DispatchEvent(UIDefine.Event_UIWelfareCarnival_ReqAward, this._cacheCWelfareCarnivalInfo.Id);

            }
        }
    }


    protected override void OnInitWindow()
    {
        base.OnInitWindow();

        this.text__reward_condition = this.transform.Find("text__reward_condition").GetComponent<Text>();
        this.text__schedule_current = this.transform.Find("text__schedule_current").GetComponent<Text>();
        // Inactive children are included so every icon slot can be shown or hidden per row.
        this.Item_Grid_Arrary = this.transform.Find("Grid_reward_item").GetComponentsInChildren<UI_Common_Item>(true);
        gameObject_image__recevied = this.transform.Find("image__recevied").gameObject;

        this.button__receive = this.transform.Find("button__receive").GetComponent<Button>();
        this._toolUiButtonController.Register(this.button__receive);
        UGUI_EventListener.Get(this.button__receive.gameObject).onClick = this.OnCLick;
    }

    protected override void OnOpenWindow(params object[] objects)
    {

        base.OnOpenWindow(objects);
        this._cacheCWelfareCarnivalInfo = (C_Welfare_CarnivalInfo)objects[0];
        this.span = ClientDateBase.Instance().ClientTimeData.GetTimeSpanFromSeverBeginDateToToday();

        // Conditions 1 to 3 choose the template; any other value leaves str_condition holding
        // whatever it held before.
        switch (this._cacheCWelfareCarnivalInfo.Condition)
        {
            case 1:
                this.str_condition = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1007", false, false);//充值%1元
                break;
            case 2:
                this.str_condition = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1008", false, false);//累计充值%1元
                break;
            case 3:
                this.str_condition = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1009", false, false);//消费%1金币
                break;
            default:
                break;
        }


        //初始状态不可领取
        CanTRecieved(); 

        //可领取
        if (this._cacheCWelfareCarnivalInfo.Day <= ((span.Days) + 1) && this._cacheCWelfareCarnivalInfo.CurrentValue >= this._cacheCWelfareCarnivalInfo.ConditionValue)//进度大于等于条件值，可领取
        {
            //可领取条件未领取
            HaveNotRecieved();
        }
        //已经领取
        for (int i = 0; i < ClientDateBase.Instance().ActivityData.WelfareCarnivalData.HaveRewardList.Count; i++)
        {

            // A matching claimed id overrides the claimable state, e.g. a row for day 3 seen on
            // day 2 (span.Days 1) stays disabled, and a claimed row shows the stamp.
            if (this._cacheCWelfareCarnivalInfo.Id == ClientDateBase.Instance().ActivityData.WelfareCarnivalData.HaveRewardList[i])
            {
                //可领取条件已经领取
                HaveRecieved();
            }

        }

        //奖励图片
        for (int i = 0; i < this.Item_Grid_Arrary.Length; i++)
        {

            // Slots past the row's rewards are hidden.
            this.Item_Grid_Arrary[i].gameObject.SetActive(i < this._cacheCWelfareCarnivalInfo.Reward.Count);
            // Only shown slots are filled, each with an item key and its count.
            if (i < this._cacheCWelfareCarnivalInfo.Reward.Count)
                this.Item_Grid_Arrary[i].OpenWindow(this._cacheCWelfareCarnivalInfo.Reward[i].Key, this._cacheCWelfareCarnivalInfo.Reward[i].Value);
        }

        // Progress is capped at the condition value, e.g. 150 of 100 shows 100/100 and 40 shows
        // 40/100.
        int surplus = this._cacheCWelfareCarnivalInfo.CurrentValue <= this._cacheCWelfareCarnivalInfo.ConditionValue ? this._cacheCWelfareCarnivalInfo.CurrentValue : this._cacheCWelfareCarnivalInfo.ConditionValue;//显示进度不会大于条件值

        // The template's %1 is filled with the condition value.
        this.str_condition = this.str_condition.Replace("%1", this._cacheCWelfareCarnivalInfo.ConditionValue.ToString());//条件
        //任务条件描述--进度--任务完成状态--领取链接
        this.text__reward_condition.text = this.str_condition;
        // %1 is the capped progress and %2 the condition value.
        this.text__schedule_current.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1005", false, false).Replace("%1", surplus.ToString()).Replace("%2", this._cacheCWelfareCarnivalInfo.ConditionValue.ToString());//当前进度




    }

    /// <summary>
    /// Not-yet-claimable state: the claimed stamp is hidden and the button disabled.
    /// </summary>
    private void CanTRecieved()
    {
        this.gameObject_image__recevied.SetActive(false);
        this._toolUiButtonController.SetDisable();
    }
    private void HaveRecieved()
    {

        this.gameObject_image__recevied.SetActive(true);
        // The claimed state shows the stamp and calls SetActivity(false) on the button instead of
        // SetDisable.
        this._toolUiButtonController.SetActivity(false);

    }
    /// <summary>
    /// Claimable state: no stamp and the button enabled.
    /// </summary>
    private void HaveNotRecieved()
    {

        this.gameObject_image__recevied.SetActive(false);
        this._toolUiButtonController.SetEnable();
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        // The received label sits under the claimed stamp, so gameObject_image__recevied must be
        // found first in OnInitWindow.
        this.text__Language_recieved = this.button__receive.transform.Find("text__receive").GetComponent<Text>();
        this.text__Language_haverecieved = this.gameObject_image__recevied.transform.Find("text__received").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(this.text__Language_recieved, "CommonUI1035");
        SetLanguageImage(this.text__Language_haverecieved, "CommonUI1036");
    }
}
