/*
 * One activity toggle in the welfare hall. OnOpenWindow takes a Welfare_ActivityInfo, wires the
 * toggle once so that it reports its changes to UI_WelfareHall with the activity id, and refreshes
 * its images. JudgeCanPromote shows the prompt dot when that activity's data check returns true.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoBuf;
using Msg;

public class UI_WelfareHall_ActivityTypeToggle : UI_Behaviour_Language
{
    public Toggle m_toggle;
    GameObject go__promptpoint;
    UIClient__Tool_ToggleController clientToolToggle;
    Welfare_ActivityInfo info;
    bool isInitData;
    UI_WelfareHall uiWelfareHall;
    public void SetUiWelFareHall(UI_WelfareHall uiWelfareHall)
    {
        this.uiWelfareHall = uiWelfareHall;
    }
    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        m_toggle = this.GetComponent<Toggle>();
        clientToolToggle = this.GetOrAddComponent<UIClient__Tool_ToggleController>();
        clientToolToggle.OnValueChanged(false);
        go__promptpoint = transform.Find("image__promptpoint").gameObject;
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // The first argument must exist. A value that is not a Welfare_ActivityInfo keeps the
        // previous info and skips the refresh.
        Welfare_ActivityInfo newInfo  = objects[0] as Welfare_ActivityInfo;
        if (newInfo == null) return;
        info = newInfo;
        
        // The listener is added only on the first valid open, so reopening does not stack
        // duplicate callbacks. It reads this.info when it fires, so a later info change updates
        // the id it reports. The GameObject is also renamed to ToggleResource once.
        if (!isInitData)
        {
            m_toggle.onValueChanged.AddListener((arg0) => { uiWelfareHall.OnToggleChanged(arg0, this.info.Id); });
            name = info.ToggleResource;
            isInitData = true;
        }
        clientToolToggle.SetLanguageToggleImage__UpdateShow(  info.ToggleResource, info.ToggleResource);
       
    }
    public void JudgeCanPromote()
    {

        // With no info yet, the dot is left as it is. Id 1005 lights the dot if either the week
        // check or the day check passes; 1006 to 1008 and unknown ids hide it.
        if (info == null) return;
        bool canPromote = false;
        switch (info.Id)
        {
            case 1004:
                canPromote = ClientDateBase.Instance().ActivityData.WelfareVipGiftData.JudgeCanGetVipGift();
                break;
            case 1003:
                canPromote = ClientDateBase.Instance().ActivityData.WelfareSignData.JudeCanPromote();
                break;
            case 1002:
                canPromote = ClientDateBase.Instance().ActivityData.WelfareSevenDayGiftData.JudeCanPromote();
                break;
            case 1001:
                canPromote = ClientDateBase.Instance().ActivityData.WelfareCarnivalData.JudeCanPromote();
                break;
            case 1005:
                canPromote = ClientDateBase.Instance().ActivityData.WelfareRechargeData.JudgeWeekCanPromote() || ClientDateBase.Instance().ActivityData.WelfareRechargeData.JudgeDayCanPromote();
                break;
            case 1006:

                break;
            case 1007:
                break;
            case 1008:
                break;
        }
        go__promptpoint.SetActive(canPromote);
    }
}
