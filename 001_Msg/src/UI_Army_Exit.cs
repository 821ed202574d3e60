/*
 * A confirmation dialog shared by five army actions, chosen by an integer type code passed as the
 * first open argument. Type 0 leaves the army, and types 1 and 2 send diplomacy requests about
 * another legion. Type 3 sends a captain-transfer message for a member, and type 4 kicks a member.
 * OnOpenWindow stores the type and the legion or member object from the second argument and builds
 * the prompt text. OnClick then uses those cached values when confirm is pressed. Close and cancel
 * only close the window.
 */
using UnityEngine;
using UnityEngine.UI;
using DataBaseSpace;
public class UI_Army_Exit : UI_Behaviour_Language
{
    //退出提示
    private Text text_exit_confirm;
    //退出确认按钮
    private Button button__confirm;
    //退出取消按钮
    private Button button__cancel;
    //关闭按钮
    private Button button__close;
    /// <summary>
    /// Type code set by OnOpenWindow and read by OnClick; 0 to 4 select an action, and any other
    /// value does nothing on confirm.
    /// </summary>
    private int type;
    //缓存使用的对象
    private DataBaseSpace.ArmyLegionData _cacheArmyLegionData;
    //缓存使用的 成员数据
    private DataBaseSpace.ArmyMemeberData _cacheArmyMemeberData;
    //国际化   标题
    private Text image__Language_TopTitle;
    //国际化   确认
    private Text image__Language_Confirm;
    //国际化   取消
    private Text image__Language_Cancel;
    protected override void OnInitWindow()
    {
        button__confirm = transform.Find("button__confirm").GetComponent<Button>();
        button__cancel = transform.Find("button__cancel").GetComponent<Button>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        text_exit_confirm = transform.Find("text_exit_confirm").GetComponent<Text>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__cancel.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnClick;
    }
    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            CloseWindow();
        }
        else if (go == button__cancel.gameObject)
        {
            CloseWindow();
        }
        else if (go == button__confirm.gameObject)
        {
            switch (type)
            {
                case 0:
                    // Leaving needs no body, so null is sent.
                    Session.Send(MsgCode.CS_LEGION_LEAVE, null);
                    break;
                case 1:
                    Msg.CS_LegionDiplomacyApply cs = new Msg.CS_LegionDiplomacyApply();
                    cs.legionId = _cacheArmyLegionData.LegionId;
                    cs.type = 0;
                    Session.Send(MsgCode.CS_LEGION_DIPLOMACY_APPLY, cs);
                    // After the request, local diplomacy state is updated at once; type 1 passes
                    // -10 here where type 2 passes -20.
                    ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetLegion_Diplomacy(_cacheArmyLegionData.LegionId, 0, -10);
                    ClientDateBase.Instance().ArmyData.UpdateInfo__AfterSetLegion_Diplomacy__ColdTime(_cacheArmyLegionData.LegionId);
                    ErrorDialog.ShowTips(ResMan.Instance.LoadCSV_Language(DataBaseSpace.LanguageString.Army1016));
                    // Types 1 and 2 both set the cached legion's Time to the same value after the
                    // request.
                    _cacheArmyLegionData.Time = 86400;
                    break;
                case 2:
                    Msg.CS_LegionDiplomacyApply cs2 = new Msg.CS_LegionDiplomacyApply();
                    cs2.legionId = _cacheArmyLegionData.LegionId;
                    cs2.type = 0;
                    Session.Send(MsgCode.CS_LEGION_DIPLOMACY_APPLY, cs2);
                    ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetLegion_Diplomacy(_cacheArmyLegionData.LegionId, 0, -20);
                    ClientDateBase.Instance().ArmyData.UpdateInfo__AfterSetLegion_Diplomacy__ColdTime(_cacheArmyLegionData.LegionId);
                    ErrorDialog.ShowTips(ResMan.Instance.LoadCSV_Language(DataBaseSpace.LanguageString.Army1017));
                    _cacheArmyLegionData.Time = 86400;
                    break;
                case 3:
                    //弹劾成员
                    Msg.CS_LegionResult cs3 = new Msg.CS_LegionResult();
                    // Uses the member cached by the last type 3 or 4 open.
                    cs3.roleId = _cacheArmyMemeberData.RoleId;
                    Session.Send(MsgCode.CS_LEGION_TRANSFER_CAPTAIN, cs3);
                    break;
                case 4:
                    //踢出成员
                    Msg.CS_LegionKickMember cs4 = new Msg.CS_LegionKickMember();
                    cs4.roleId = _cacheArmyMemeberData.RoleId;
                    Session.Send(MsgCode.CS_LEGION_KICK_MEMBER, cs4);
                    break;
                default:
                    break;
            }
            // Every confirm, including an unknown type, hides the GameObject directly instead of
            // calling CloseWindow.
            gameObject.SetActive(false);
        }
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        // This local shadows the field and is copied into it on the next line so OnClick can read
        // it.
        int type = (int)objects[0];
        this.type = type;
        switch (type)
        {
            case 0:
                text_exit_confirm.text = ResMan.Instance.LoadCSV_Language(DataBaseSpace.LanguageString.Army1002).Replace("%1", ClientDateBase.Instance().ArmyData.ArmyName);
                break;
            case 1:
                // Types 1 to 4 require objects[1] of the matching type, or the cast throws.
                _cacheArmyLegionData = (DataBaseSpace.ArmyLegionData)objects[1];
                text_exit_confirm.text = ResMan.Instance.LoadCSV_Language(DataBaseSpace.LanguageString.Army1007).Replace("%1", _cacheArmyLegionData.LegionName);
                break;
            case 2:
                _cacheArmyLegionData = (DataBaseSpace.ArmyLegionData)objects[1];
                text_exit_confirm.text = ResMan.Instance.LoadCSV_Language(DataBaseSpace.LanguageString.Army1008).Replace("%1", _cacheArmyLegionData.LegionName);
                break;
            case 3:
                _cacheArmyMemeberData = (DataBaseSpace.ArmyMemeberData)objects[1];
                text_exit_confirm.text = ResMan.Instance.LoadCSV_Language(DataBaseSpace.LanguageString.Army1018).Replace("%1", _cacheArmyMemeberData.Name);
                break;
            case 4:
                _cacheArmyMemeberData = (DataBaseSpace.ArmyMemeberData)objects[1];
                // Fills %2 with the kick cost that LoadCSV__ArmyOffcial__KickCost returns for the
                // member's Position.
                text_exit_confirm.text = ResMan.Instance.LoadCSV_Language(DataBaseSpace.LanguageString.Army1019).Replace("%1", _cacheArmyMemeberData.Name).Replace("%2", ResMan.Instance.LoadCSV__ArmyOffcial__KickCost(_cacheArmyMemeberData.Position).ToString());
                break;
            default:
                break;
        }
    }
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__Language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        image__Language_Confirm = button__confirm.transform.Find("text__confirm").GetComponent<Text>();
        image__Language_Cancel = button__cancel.transform.Find("text__cancel").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__Language_TopTitle, LanguageString.ArmyUI1022);
        SetLanguageImage(image__Language_Confirm, LanguageString.CommonUI1025);
        SetLanguageImage(image__Language_Cancel, LanguageString.CommonUI1026);
    }
}
