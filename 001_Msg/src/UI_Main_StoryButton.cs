/*
 * Keeps a "received" marker on the story button in step with the main task. The marker shows only
 * when a main task exists and is HaveDone, and it is refreshed on every enable or SetIconState
 * call. StoryButtonOnClick claims the award of a finished task, follows an unfinished one through
 * System_Task, or opens UI_Story when there is no main task.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UI_Main_StoryButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler {

    public bool canInvoke = true;
    GameObject gameObject_image_recieved;
    void Awake() {
        gameObject_image_recieved = transform.Find("image__received").gameObject;
    }
    void OnEnable() {
        SetIconState();
    }
    public void SetIconState() {
        gameObject_image_recieved.SetActive(ClientDateBase.Instance().MainTaskData.MainDateTaskInfo != null && ClientDateBase.Instance().MainTaskData.MainDateTaskInfo.Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone);
    }

    public void OnPointerClick(PointerEventData eventData) {
       
    }


    void StoryButtonOnClick() {
        TaskInfo task_info = ClientDateBase.Instance().MainTaskData.MainDateTaskInfo;
        if(task_info != null ) {
            // A finished task sends CS_QUEST_AWARD with its ID and does not run DoNext.
            if(task_info.Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone) {
                Msg.CS_QuestAward cs = new Msg.CS_QuestAward() { questId = task_info.ID };
                Session.Send(MsgCode.CS_QUEST_AWARD, cs);
            }
            else {
                // While story mode is set, clicks on an unfinished task return early.
                if (ClientDateBase.Instance().StoryData.isInStoryModel)
                    return;
                // Tasks with JumpUIType 3 and a first JumpUI entry of 16 set the story flag before
                // DoNext. This blocks repeat clicks until the flag is cleared elsewhere.
                if(task_info.JumpUIType == 3 && task_info.JumpUI[0] == 16)
                    ClientDateBase.Instance().StoryData.isInStoryModel = true;
                ClientSystem.Instance.GetSystem<System_Task>().DoNext(task_info);
            }
        }
        else {
            UIManager.Instance.OpenUi<UI_Story>();
        }
    }

    public void OnPointerEnter(PointerEventData eventData) {
        if(canInvoke) {

        }
    }
    public void OnPointerExit(PointerEventData eventData) {
        if(canInvoke && Logic_Main.Ui_main != null) {
        }
    }
}
