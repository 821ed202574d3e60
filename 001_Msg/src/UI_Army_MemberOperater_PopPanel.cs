/*
 * Positions and runs the pop-up action panel for an army member: add friend, talk, check, change
 * leader and dismiss. OnOpenWindow expects the member as objects[0] and a world position as
 * objects[1], moves the Relation block to that height and enables actions based on leadership and
 * whether the member is the local player. OnClick runs the chosen action for the cached member
 * and, for most actions, hides the panel. Change leader and dismiss are handed to UI_Army_Main's
 * ArmyInfo, so the panel must be a direct child of that window.
 */
using DataBaseSpace;
using Msg;
using UnityEngine;
using UnityEngine.UI;

public class UI_Army_MemberOperater_PopPanel : UI_Behaviour_Language
{
	private Button button__addfriend;

	private Button button__talk;

	private Button button__check;

	private Button button__changeleader;

	private Button button__fired;

	/// <summary>
	/// Set on each open and used by every action; there is no null check before use.
	/// </summary>
	private ArmyMemeberData _cacheArmyMemeberData;

	/// <summary>
	/// Check has no controller, so its enabled state is never changed here.
	/// </summary>
	private Tool_UIButtonController toolUiButtonController__changeleader = new Tool_UIButtonController();

	private Tool_UIButtonController toolUiButtonController__fired = new Tool_UIButtonController();

	private Tool_UIButtonController toolUiButtonController__talk = new Tool_UIButtonController();

	private Tool_UIButtonController toolUiButtonController__addfriend = new Tool_UIButtonController();

	private RectTransform rectTransform_Relation;

	private UI_Army_Main uiArmyMain;

	private Text Image_AddFriend;

	private Text Image_Talk;

	private Text Image_Check;

	private Text Image_ChangeLeader;

	private Text Image_Fired;

	protected override void OnInitWindow()
	{
		this.button__check = base.transform.Find("Relation/button__check").GetComponent<Button>();
		this.button__talk = base.transform.Find("Relation/button__talk").GetComponent<Button>();
		this.button__addfriend = base.transform.Find("Relation/button__addfriend").GetComponent<Button>();
		this.button__fired = base.transform.Find("Relation/button__fired").GetComponent<Button>();
		this.button__changeleader = base.transform.Find("Relation/button__changeleader").GetComponent<Button>();
		this.rectTransform_Relation = base.transform.Find("Relation").GetComponent<RectTransform>();
		this.toolUiButtonController__changeleader.Register(this.button__changeleader);
		this.toolUiButtonController__fired.Register(this.button__fired);
		this.toolUiButtonController__addfriend.Register(this.button__addfriend);
		this.toolUiButtonController__talk.Register(this.button__talk);
		// Looks one level up only, unlike the member rows, which look further up.
		this.uiArmyMain = base.transform.parent.GetComponent<UI_Army_Main>();
		UGUI_EventListener.Get(this.button__addfriend.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(this.button__talk.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(this.button__check.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(this.button__changeleader.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(this.button__fired.gameObject).onClick = OnClick;
	}

	private void OnClick(GameObject go)
	{
		if (go == this.button__check.gameObject)
		{
			if (!this.button__check.enabled)
			{
				return;
			}
			// Check only shows a tip; it sends nothing and leaves the panel open.
			ErrorDialog.ShowTips_Language("ErrorDes255");
		}
		else if (go == this.button__addfriend.gameObject)
		{
			if (!this.button__addfriend.enabled)
			{
				return;
			}
			// Sends message 368 with the member's role id, hides the panel and shows a tip without
			// waiting for a server reply.
			short sendMessageID = 368;
			CS_AddFriendNotfy p = new CS_AddFriendNotfy();
			p.roleId = this._cacheArmyMemeberData.RoleId;
			Session.Send(sendMessageID, p);
			this.CacheGameObject.SetActive(false);
			ErrorDialog.ShowTips_Language("FriendUI1020");
		}
		else if (go == this.button__changeleader.gameObject)
		{
			if (!this.button__changeleader.enabled)
			{
				return;
			}
			// Change leader passes 3 and dismiss passes 4 with the same member to
			// UiArmyExit_Fuction; the panel hides right after handing off.
			this.uiArmyMain.ArmyInfo.UiArmyExit_Fuction(3, this._cacheArmyMemeberData);
			this.CacheGameObject.SetActive(false);
		}
		else if (go == this.button__talk.gameObject)
		{
			if (!this.button__talk.enabled)
			{
				return;
			}
			// Talk closes UI_JoinArmy and opens UI_Talking with the member's role id and name, but
			// leaves this panel active.
			UIManager.Instance.CloseUi<UI_JoinArmy>();
			UIManager.Instance.OpenUi<UI_Talking>(this._cacheArmyMemeberData.RoleId, this._cacheArmyMemeberData.Name);
		}
		else if (go == this.button__fired.gameObject)
		{
			if (!this.button__fired.enabled)
			{
				return;
			}
			this.uiArmyMain.ArmyInfo.UiArmyExit_Fuction(4, this._cacheArmyMemeberData);
			this.CacheGameObject.SetActive(false);
		}
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		ArmyMemeberData member = (ArmyMemeberData)objects[0];
		this._cacheArmyMemeberData = member;
		// A hard cast: the second argument must be a boxed Vector3 or opening throws.
		Vector3 forWard = (Vector3)objects[1];
		// The world point is projected through the canvas camera to screen space, then back into
		// this panel's local space, so the result is in the panel's own units.
		Camera camera = UINewManager.CameraCanvas.GetComponent<Canvas>().worldCamera;
		Vector2 matchScreenPos = RectTransformUtility.WorldToScreenPoint(camera, forWard);
		RectTransformUtility.ScreenPointToLocalPointInRectangle(this.CacheTransform, matchScreenPos, camera, out matchScreenPos);
		// Only the y value moves the block and x keeps its old value. A point above the middle is
		// shifted down 135 (y 200 gives 65), a point from 0 down to -100 keeps its y (-40 stays
		// -40), and one lower than -100 is raised by 50 (-150 gives -100).
		float anchoredPosition_y = (matchScreenPos.y <= 0f) ? matchScreenPos.y : (matchScreenPos.y - 135f);
		if (matchScreenPos.y < -100f)
		{
			anchoredPosition_y = matchScreenPos.y + 50f;
		}
		this.rectTransform_Relation.anchoredPosition = new Vector2(this.rectTransform_Relation.anchoredPosition.x, anchoredPosition_y);
		// Change leader and dismiss are usable only when the local player is leader and the
		// member's name differs from the local player's name, so a leader cannot target themself.
		if (!ClientDateBase.Instance().ArmyData.isLeader() || this._cacheArmyMemeberData.Name == ClientDateBase.Instance().PlayerInfoData.PlayerName)
		{
			this.toolUiButtonController__changeleader.SetDisable();
			this.toolUiButtonController__fired.SetDisable();
		}
		else
		{
			this.toolUiButtonController__changeleader.SetEnable();
			this.toolUiButtonController__fired.SetEnable();
		}
		// Add friend and talk are disabled only for the player's own entry, whoever is leader.
		this.toolUiButtonController__addfriend.Set__IsEnable(this._cacheArmyMemeberData.Name != ClientDateBase.Instance().PlayerInfoData.PlayerName);
		this.toolUiButtonController__talk.Set__IsEnable(this._cacheArmyMemeberData.Name != ClientDateBase.Instance().PlayerInfoData.PlayerName);
	}

	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		// Needs the buttons found in OnInitWindow, since each caption is a child of its button.
		this.Image_AddFriend = this.button__addfriend.transform.Find("text__addfriend").GetComponent<Text>();
		this.Image_Talk = this.button__talk.transform.Find("text__talk").GetComponent<Text>();
		this.Image_Check = this.button__check.transform.Find("text__check").GetComponent<Text>();
		this.Image_ChangeLeader = this.button__changeleader.transform.Find("text__changeleader").GetComponent<Text>();
		this.Image_Fired = this.button__fired.transform.Find("text__fired").GetComponent<Text>();
	}

	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		this.SetLanguageImage(this.Image_AddFriend, "RoleInfoUI1003");
		this.SetLanguageImage(this.Image_Talk, "RoleInfoUI1002");
		this.SetLanguageImage(this.Image_Check, "RoleInfoUI1001");
		this.SetLanguageImage(this.Image_ChangeLeader, "ArmyUI1049");
		this.SetLanguageImage(this.Image_Fired, "ArmyUI1050");
	}
}
