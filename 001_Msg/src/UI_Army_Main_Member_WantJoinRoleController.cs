/*
 * Shows one player who has applied to join the army, with agree and refuse buttons that send the
 * player's role id to the server. OnInitWindow finds the labels and buttons and routes both clicks
 * to OnClick, which tells them apart by GameObject. OnOpenWindow caches the applicant and lets the
 * buttons be used only when the local player is the army leader. The button captions come from
 * language keys set in UpdateShowLanguage.
 */
using DataBaseSpace;
using Msg;
using UnityEngine;
using UnityEngine.UI;

public class UI_Army_Main_Member_WantJoinRoleController : UI_Behaviour_Language
{
	private Text text__role_name;

	private Text text__role_vip;

	private Text text__role_level;

	private Image[] images__role_fightingforce;

	private Button button__refuse;

	private Button button__agree;

	/// <summary>
	/// Set in OnOpenWindow and read on every click; both messages carry its RoleId.
	/// </summary>
	private ArmyMemeberData _cacheArmyMemeberData;

	/// <summary>
	/// Each button has its own controller so activity can be set per button.
	/// </summary>
	private Tool_UIButtonController toolUiButtonController_agree = new Tool_UIButtonController();

	private Tool_UIButtonController toolUiButtonController_refuse = new Tool_UIButtonController();

	private Text text__refuse;

	private Text text__agree;

	protected override void OnInitWindow()
	{
		this.text__role_name = base.transform.Find("Grid_RoleInfo/Role_Name/text__role_name").GetComponent<Text>();
		this.text__role_vip = base.transform.Find("Grid_RoleInfo/Role_Vip/text__role_vip").GetComponent<Text>();
		this.text__role_level = base.transform.Find("Grid_RoleInfo/Role_Level/text__role_level").GetComponent<Text>();
		this.images__role_fightingforce = base.transform.Find("Grid_RoleInfo/Role_FightingForce/FightingForce").GetComponentsInChildren<Image>(true);
		this.button__agree = base.transform.Find("button__agree").GetComponent<Button>();
		this.button__refuse = base.transform.Find("button__refuse").GetComponent<Button>();
		this.toolUiButtonController_agree.Register(this.button__agree);
		this.toolUiButtonController_refuse.Register(this.button__refuse);
		// Both buttons share one handler.
		UGUI_EventListener.Get(this.button__refuse.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(this.button__agree.gameObject).onClick = OnClick;
	}

	private void OnClick(GameObject go)
	{
		// Refuse sends message 1120 and agree sends 1113; both carry an SC_LegionResult with the
		// same role id, and neither changes the row locally.
		if (go == this.button__refuse.gameObject)
		{
			short sendMessageID = 1120;
			SC_LegionResult p = new SC_LegionResult();
			p.roleId = this._cacheArmyMemeberData.RoleId;
			Session.Send(sendMessageID, p);
		}
		else if (go == this.button__agree.gameObject)
		{
			short sendMessageID2 = 1113;
			SC_LegionResult p2 = new SC_LegionResult();
			p2.roleId = this._cacheArmyMemeberData.RoleId;
			Session.Send(sendMessageID2, p2);
		}
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		// A null list or first entry hides the row instead of filling it.
		if (objects == null || objects[0] == null)
		{
			this.CacheGameObject.SetActive(false);
		}
		else
		{
			// A hard cast, so an entry of another type throws instead of being skipped.
			ArmyMemeberData armyMemeberData = (ArmyMemeberData)objects[0];
			this._cacheArmyMemeberData = armyMemeberData;
			this.text__role_name.text = armyMemeberData.Name;
			this.text__role_vip.text = armyMemeberData.VipLevel.ToString();
			this.text__role_level.text = armyMemeberData.Level.ToString();
			UI_Behaviour_Helper.UpdatePowerShow(this.images__role_fightingforce, armyMemeberData.Capacity);
			// Leadership is read fresh on each open, so a change in leader shows up the next time
			// the row is opened.
			this.toolUiButtonController_agree.SetActivity(ClientDateBase.Instance().ArmyData.isLeader());
			this.toolUiButtonController_refuse.SetActivity(ClientDateBase.Instance().ArmyData.isLeader());
		}
	}

	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		// Depends on the buttons already found in OnInitWindow.
		this.text__agree = this.button__agree.transform.Find("text__agree").GetComponent<Text>();
		this.text__refuse = this.button__refuse.transform.Find("text__refuse").GetComponent<Text>();
	}

	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		this.SetLanguageImage(this.text__agree, "CommonUI1043");
		this.SetLanguageImage(this.text__refuse, "CommonUI1044");
	}
}
