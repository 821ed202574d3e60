using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily page of the task screen: today's daily tasks and the activity chests, which claim
/// their reward through OnBoxButtonOnClick.
/// </summary>
public class UI_Task_Main_Perday : UI_Behaviour
{
    private UI_Common_DynamicScroll uiCommonDynamicScroll;
    private UI_LivenessItemController[] livenessItemArrary;

    protected override void OnInitWindow()
    {
        uiCommonDynamicScroll = transform.Find("ScrollRect_Task_Day").GetComponent<UI_Common_DynamicScroll>();
        livenessItemArrary = GetComponentsInChildren<UI_LivenessItemController>(true);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        uiCommonDynamicScroll.SetUpdateShow(ConvertHelper.ConverDataToObjList(ClientDateBase.Instance().MainTaskData.PerDayDateList), UIDefine.UI_Task_DailyItem);
        for (int i = 0; i < livenessItemArrary.Length; i++)
        {
            livenessItemArrary[i].OpenWindow();
        }
    }

    /// <summary>
    /// Claims the activity chest with this id; the reply marks it received.
    /// </summary>
    public static void OnBoxButtonOnClick(int id)
    {
        Msg.CS_QuestLivenessAward cs = new Msg.CS_QuestLivenessAward();
        cs.awardId = id;
        Session.Send(MsgCode.CS_QUEST_LIVENESS_AWARD, cs);
    }
}
