/*
 * Shows one army event row with a countdown and a claim button that sends the claim to the server
 * and marks the row as claimed. OnOpenWindow takes an armyEventData, stores its event id and
 * starts the UI_CalculateTime countdown, which calls back through ICalculateTime every tick and
 * once at timeout. A click is gated by a shared RedCount on ClientDateBase and, once sent, updates
 * the row locally without waiting for a reply. SetArmyMainInfo must be called before the countdown
 * can end, because the timeout hands the row back to UI_Army_Info.
 */
using System;
using DataBaseSpace;
using Msg;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text labels are found by name in OnInitLanguageComponent and filled in UpdateShowLanguage.
/// </summary>
public class UI_ArmyEvent_Red : UI_Behaviour_Language, ICalculateTime
{
	private Text text__eventdes;

	private Text text__time;

	private Button button__red;

	[SerializeField]
	private int eventid = -1;

	private UI_Army_Info _scriptArmyInfo;

	private Tool_UIButtonController toolUiButtonController = new Tool_UIButtonController();

	private Image image__praised;

	private UI_CalculateTime uiCalculateTime;

	private Text Image_GrabRed;

	private Text Image_havrGrab;

	void ICalculateTime.CallBack_SyncTime(TimeSpan span)
	{
		this.text__time.text = span.ToString();
	}

	void ICalculateTime.CallBack_TimeOut()
	{
		// Needs _scriptArmyInfo from SetArmyMainInfo; the layout is reset first, then the event is
		// dropped from the army data by id.
		this._scriptArmyInfo.ResetLayOutWhenTimeOut(base.gameObject);
		ClientDateBase gdb = ClientDateBase.Instance();
		gdb.ArmyData.UpdateInfo__WhenRemoveNewEvent(this.eventid);
	}

	public void SetArmyMainInfo(UI_Army_Info info)
	{
		this._scriptArmyInfo = info;
	}

	protected override void OnInitWindow()
	{
		this.text__eventdes = base.transform.Find("text__eventdes").GetComponent<Text>();
		this.text__time = base.transform.Find("text__time").GetComponent<Text>();
		this.button__red = base.transform.Find("button__red").GetComponent<Button>();
		// The claimed marker is found under the child named "image__robbed" and is stored in
		// image__praised.
		this.image__praised = base.transform.Find("image__robbed").GetComponent<Image>();
		this.uiCalculateTime = this.GetOrAddComponent<UI_CalculateTime>();
		UGUI_EventListener.Get(this.button__red.gameObject).onClick = OnClick;
		this.toolUiButtonController.Register(this.button__red);
	}

	private void OnClick(GameObject go)
	{
		if (go == this.button__red.gameObject)
		{
			if (!this.button__red.enabled)
			{
				return;
			}
			// RedCount is shared client state: at 4 a click goes through and raises it to 5, and
			// every later click in any row only shows the tip.
			if (ClientDateBase.Instance().ArmyData.RedCount >= 5)
			{
				ErrorDialog.ShowTips(ResMan.Instance.LoadCSV_Language("Army1053"));
				return;
			}
			short sendMessageID = 1137;
			Msg.CS_LegionEvent p = new Msg.CS_LegionEvent();
			p.dataEventId = this.eventid;
			Session.Send(sendMessageID, p);
			// The row switches to claimed locally: marker on, button off, time hidden and
			// countdown forced to end.
			this.image__praised.gameObject.SetActive(true);
			this.toolUiButtonController.SetActivity(false);
			ClientDateBase.Instance().ArmyData.RedCount++;
			this.text__time.enabled = false;
			this.uiCalculateTime.ForceEnd();
		}
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		armyEventData data = (armyEventData)objects[0];
		this.eventid = data.EventId;
		this.UpdateShow(data);
		// A second argument in objects, or a countdown already running, leaves the timer alone;
		// only a single-argument open with no running countdown starts it.
		if (objects.Length <= 1 && !this.uiCalculateTime.IsInvoke())
		{
			this.uiCalculateTime.SetData(this, data.Time, CalculateType.NeverStop);
		}
	}

	private void UpdateShow(armyEventData data)
	{
		this.text__eventdes.text = ResMan.Instance.LoadCSV_Language("Army1004").Replace("%1", data.Playername);
		this.image__praised.gameObject.SetActive(data.Award);
		// The button is disabled when the event's player name equals the local player's name, and
		// made inactive once the event is awarded.
		this.toolUiButtonController.Set__IsEnable(data.Playername != ClientDateBase.Instance().PlayerInfoData.PlayerName);
		this.toolUiButtonController.SetActivity(!data.Award);
		this.text__time.enabled = !data.Award;
	}

	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		// Uses button__red and image__praised, so OnInitWindow must already have found them.
		this.Image_GrabRed = this.button__red.transform.Find("text__red").GetComponent<Text>();
		this.Image_havrGrab = this.image__praised.transform.Find("text__robbed").GetComponent<Text>();
	}

	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		this.SetLanguageImage(this.Image_GrabRed, "ArmyUI1040");
		this.SetLanguageImage(this.Image_havrGrab, "ArmyUI1043");
	}
}
