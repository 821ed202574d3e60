/*
 * Displays one legion praise event as a list row with a praise button, a countdown and a praised
 * marker. OnOpenWindow picks the description from the event Type and the button state from Award,
 * then starts the timer for events not yet awarded. Clicking praise sends CS_LEGION_HANDLE_EVENT
 * with the event id and switches the row to praised at once, without waiting for a reply. The
 * timer callbacks work as in the help row: they update the clock text, and on timeout they ask the
 * stored UI_Army_Info to relay out and remove the event from ArmyData.
 */
using System;
using DataBaseSpace;
using Msg;
using UnityEngine;
using UnityEngine.UI;

public class UI_ArmyEvent_Praise : UI_Behaviour_Language, ICalculateTime
{
	private Tool_UIButtonController toolUiButtonController = new Tool_UIButtonController();

	private Text text__eventdes;

	private Text text__time;

	private Button button__praise;

	private Image image__praised;

	private UI_Army_Info _scriptArmyInfo;

	private UI_CalculateTime uiCalculateTime;

	[SerializeField]
	private int eventid = -1;

	private Text Image_Gpraise;

	private Text Image_havepraise;

	void ICalculateTime.CallBack_SyncTime(TimeSpan span)
	{
		text__time.text = span.ToString();
	}

	void ICalculateTime.CallBack_TimeOut()
	{
		_scriptArmyInfo.ResetLayOutWhenTimeOut(base.gameObject);
		ClientDateBase.Instance().ArmyData.UpdateInfo__WhenRemoveNewEvent(eventid);
	}

	public void SetArmyMainInfo(UI_Army_Info info)
	{
		_scriptArmyInfo = info;
	}

	protected override void OnInitWindow()
	{
		text__eventdes = base.transform.Find("text__eventdes").GetComponent<Text>();
		text__time = base.transform.Find("text__time").GetComponent<Text>();
		button__praise = base.transform.Find("button__praise").GetComponent<Button>();
		image__praised = base.transform.Find("image__praised").GetComponent<Image>();
		uiCalculateTime = this.GetOrAddComponent<UI_CalculateTime>();
		UGUI_EventListener.Get(button__praise.gameObject).onClick = OnClick;
		toolUiButtonController.Register(button__praise);
	}

	private void OnClick(GameObject go)
	{
		if (go == button__praise.gameObject)
		{
			if (!button__praise.enabled)
			{
				return;
			}
			// Local state changes right after the send. The praised marker, the hidden clock and
			// the stopped timer do not depend on any server answer.
			Session.Send(MsgCode.CS_LEGION_HANDLE_EVENT, new CS_LegionEvent
			{
				dataEventId = eventid
			});
			UpdateButtonState(true);
			text__time.enabled = false;
			uiCalculateTime.ForceEnd();
		}
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		armyEventData eventData = (armyEventData)objects[0];
		eventid = eventData.EventId;
		UpdateShow(eventData);
		// The countdown starts only when the row is opened with a single argument and the event is
		// not yet awarded. An awarded event keeps its clock hidden, set by UpdateShow.
		if (objects.Length <= 1 && !eventData.Award)
		{
			uiCalculateTime.SetData(this, eventData.Time, CalculateType.NeverStop);
		}
	}

	private void UpdateShow(armyEventData data)
	{
		UpdateButtonState(data.Award);
		// The button is enabled only when the event is unawarded and belongs to another player.
		toolUiButtonController.Set__IsEnable(!data.Award && data.Playername != ClientDateBase.Instance().PlayerInfoData.PlayerName);
		text__time.enabled = !data.Award;
		// Types 3, 4 and 5 each use their own string with %1 set to the player name. Any other
		// type leaves the previous description text in place.
		switch (data.Type)
		{
		case 3:
			text__eventdes.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1005", false, false).Replace("%1", data.Playername);
			break;
		case 4:
			text__eventdes.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1006", false, false).Replace("%1", data.Playername);
			break;
		case 5:
			text__eventdes.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1028", false, false).Replace("%1", data.Playername);
			break;
		}
	}

	private void UpdateButtonState(bool isAward)
	{
		toolUiButtonController.SetActivity(!isAward);
		image__praised.gameObject.SetActive(isAward);
	}

	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		Image_Gpraise = button__praise.transform.Find("text__praise").GetComponent<Text>();
		Image_havepraise = image__praised.transform.Find("text__praised").GetComponent<Text>();
	}

	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		SetLanguageImage(Image_Gpraise, "ArmyUI1039", false);
		SetLanguageImage(Image_havepraise, "ArmyUI1042", false);
	}
}
