/*
 * One row in the join-guild list: it shows a guild's name, leader, level and member count, and
 * sends a join application for it. After applying, the row sets Time = 1 on its data and disables
 * the button. Each time the row is filled, the button is enabled only if that data's Time is 0 or
 * less.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using DataBaseSpace;
using Msg;
using ProtoBuf;

public class UI_JoinArmy_Join_Item : UI_Behaviour_Language
{
    #region Unity

    private Button button__join;

    private Text text__army_name;
    private Text text__army_leader;
    private Text text__army_level;
    private Text text__army_membernum;
    #endregion

    #region Language
    private ArmyLegionData _cacheArmyLegionData;
    private Text text_join;
    #endregion

    private Tool_UIButtonController toolUiButtonController = new Tool_UIButtonController();

    protected override void OnInitWindow()
    {
        button__join = transform.Find("button__join").GetComponent<Button>();
        text__army_leader = transform.Find("text__army_leader").GetComponent<Text>();
        text__army_level = transform.Find("text__army_level").GetComponent<Text>();
        text__army_membernum = transform.Find("text__army_membernum").GetComponent<Text>();
        text__army_name = transform.Find("text__army_name").GetComponent<Text>();

        // The controller is given the join button here, and OnClick and OnOpenWindow switch it
        // through the controller.
        toolUiButtonController.Register(button__join);

        UGUI_EventListener.Get(button__join.gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (go == button__join.gameObject)
        {
            // Clicks are ignored while the Button component is disabled.
            if (button__join.enabled == false)
            {
                return;
            }

            short code = MsgCode.CS_LEGION_APPLY;
            CS_LegionApply send = new CS_LegionApply();
            // The request carries only the legion id of the row's current data.
            send.leginId = _cacheArmyLegionData.LegionId;
            Session.Send(code, send);
            // Marks the data as applied. OnOpenWindow reads this value when the row is filled
            // again.
            _cacheArmyLegionData.Time = 1;
            toolUiButtonController.SetDisable();
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // A null argument array or a null first entry hides the row and leaves the cached data
        // unchanged.
        if (null == objects || objects[0] == null)
        {
            CacheGameObject.SetActive(false);
            return;
        }
        ArmyLegionData data = (ArmyLegionData)objects[0];
        _cacheArmyLegionData = data;

        // Shows the member count over the maximum for the legion's level; for example, 12 members
        // with a maximum of 30 shows 12/30.
        text__army_membernum.text = data.MemeberNum + "/" + SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyMaxMember(data.LegionLv);
        text__army_leader.text = data.RoleName;
        text__army_level.text = data.LegionLv.ToString();
        text__army_name.text = data.LegionName;

        toolUiButtonController.Set__IsEnable(_cacheArmyLegionData.Time <= 0);
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // The join label is a child of the join button, so OnInitWindow must have assigned
        // button__join first.
        text_join = button__join.transform.Find("text__join").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text_join, "ArmyUI1007");
    }
}
