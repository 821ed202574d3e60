/*
 * Shows a confirm/cancel popup for an incoming power comparison, legion invite or team request,
 * chosen by the integer type passed as the first open argument. OnOpenWindow stores that type in
 * actiontype, copies the id needed for the reply from the message passed as the second argument,
 * and fills the description text. Confirming sends the matching request through Session and hides
 * the window. Close resets actiontype to -1, which UpdateShowLanguage reads to decide whether to
 * set the title. OnInitWindow has to run before OnInitLanguageComponent and OnOpenWindow, since
 * both use the buttons and text it finds.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Msg;
using ProtoBuf;

public class UI_EmergencyEventTips : UI_Behaviour_Language {

    /// <summary>
    /// the int means the actiontype
    /// </summary>
    private int actiontype = -1;
    private Button button__confirm;
    private Button button__cancel;
    private Button button__close;
    private Text text__des;

    /// <summary>
    /// Holds the requester's role id for type 1 or the team id for type 4; type 2 uses
    /// targetLegionId instead.
    /// </summary>
    private int tagartId;
    private int targetLegionId;


    protected override void OnInitWindow()
    {
        button__confirm = transform.Find("button__confirm").GetComponent<Button>();
        button__cancel = transform.Find("button__cancel").GetComponent<Button>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        text__des = transform.Find("text__des").GetComponent<Text>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__cancel.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnClick;
    }

    /// <summary>
    /// All three buttons share this handler; close and cancel only hide the window and send no
    /// reply.
    /// </summary>
    void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            Close();
        }
        else if (go == button__cancel.gameObject)
        {
            Close();
        }
        else if (go == button__confirm.gameObject)
        {
            // Uses the type stored at open time; any type other than 1, 2 or 4 sends nothing but
            // still closes.
            switch (actiontype)
            {
                case 1:
                    CS_Fight_Compare sendmsg = new CS_Fight_Compare()
                    {
                        targetRoleId = tagartId,
                    };
                    Session.Send(MsgCode.CS_FIGHT_COMPARE, sendmsg);
                    break;
                case 2:
                    CS_LegionApply final = new CS_LegionApply()
                    {
                        leginId = targetLegionId
                    };
                    Session.Send(MsgCode.CS_LEGION_APPLY, final);
                    break;
                // The team reply is always Agree with confirm set, whatever request type the
                // opening message carried.
                case 4:
                    CS_TeamDispose msg = new CS_TeamDispose()
                    {
                        type = (int)AnswerType.AnswerType_Agree,
                        confirm = true,
                        targetId = tagartId
                    };
                    Session.Send(MsgCode.CS_TEAMAGREE, msg);
                    break;
                default:
                    break;
            }
            Close();
        }
    }

    /// <summary>
    /// Only the type is reset; the stored ids stay until the next open of the same type overwrites
    /// them.
    /// </summary>
    private void Close()
    {
        CacheGameObject.SetActive(false);
        actiontype = -1;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a boxed int and objects[1] the message for that type, or the casts
        // throw.
        int type = (int)objects[0];
        actiontype = type;
        // Moving to the last sibling draws this popup above the other children of its parent.
        CacheTransform.SetAsLastSibling();
        switch (type)
        {
            case 1: // fighting power
                S_Fight_Compare value_1 = (S_Fight_Compare)objects[1];
                tagartId = value_1.reqRoleId;
                // The localized template's %1 placeholder is replaced with the requester's name.
                text__des.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Main1015").Replace("%1", value_1.reqRoleName);
                break;
            case 2:
                S_LegionInvite valuetwo = (S_LegionInvite)objects[1];
                targetLegionId = valuetwo.legionId;
                text__des.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Main1016").Replace("%1", valuetwo.roleName).Replace("%2", valuetwo.legionName);
                break;
            case 4:
                S_TeamREQ valueteam = (S_TeamREQ)objects[1];
                tagartId = valueteam.info.teamId;
                // Only the first entry of the team info's name list is shown.
                string stringname = valueteam.info.name[0];
                // A request type other than Agree shows the Main1019 text, and Agree shows
                // Main1018.
                text__des.text = valueteam.type != (int)AnswerType.AnswerType_Agree ?
                    SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Main1019").Replace("%1", stringname) : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Main1018").Replace("%1", stringname);
                break;
            default:
                break;
        }
        // Runs after actiontype is set so the title matches the request just opened.
        UpdateShowLanguage();
    }
    private Text text__title;
    private Text image__Language_confirm;
    private Text image__Language_cancel;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        text__title = transform.Find("Title/text__title").GetComponent<Text>();
        image__Language_confirm = button__confirm.transform.Find("text__confirm").GetComponent<Text>();
        image__Language_cancel = button__cancel.transform.Find("text__cancel").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(image__Language_confirm, "CommonUI1025");
        SetLanguageImage(image__Language_cancel, "CommonUI1026");

        string symbol_emergency = null;
        switch (actiontype)
        {
            case 1:
                symbol_emergency = "RoleInfoUI1006";
                break;
            case 2:
                symbol_emergency = "RoleInfoUI1004";
                break;
            default:
                break;
        }
        // After Close sets actiontype to -1 the title text is left as it was.
        if (actiontype!=-1)
        {
            SetLanguageImage(text__title, symbol_emergency);
        }
    }
}
