/*
 * Displays one legion help event as a list row with a give button and a countdown. OnInitWindow
 * finds the child widgets and wires the button. OnOpenWindow then reads an armyEventData and fills
 * in the description, item icon and count, and starts or stops the UI_CalculateTime timer. The
 * timer calls back through ICalculateTime to update the clock and, on timeout, to drop the event.
 * SetArmyInfo must be called before a timeout can fire, because the timeout callback uses the
 * stored UI_Army_Info.
 */
using System;
using DataBaseSpace;
using UnityEngine;
using UnityEngine.UI;

public class UI_ArmyEvent_Help : UI_Behaviour_Language, ICalculateTime
{
	private Tool_UIButtonController toolUiButtonController = new Tool_UIButtonController();

	private Text text__eventdes;

	private Text text__time;

	private Text text__item_num;

	private Button button__give;

	private Image image__item_icon;

	private UI_Army_Info _armyInfo;

	private Image image__praised;

	private UI_CalculateTime uiCalculateTime;

	private int itemid;

	private int currentCount;

	[SerializeField]
	private int eventid = -1;

	private C_Army_HelpInfo helpinfo;

	private Text image_Language_send;

	private Text Image_Language_havesend;

	void ICalculateTime.CallBack_SyncTime(TimeSpan span)
	{
		// Uses TimeSpan's default format, so 1 hour 5 minutes 3 seconds shows as "01:05:03".
		text__time.text = span.ToString();
	}

	void ICalculateTime.CallBack_TimeOut()
	{
		// The owner relays out the list around this row first, then the event is removed from the
		// client ArmyData cache.
		_armyInfo.ResetLayOutWhenTimeOut(base.gameObject);
		ClientDateBase.Instance().ArmyData.UpdateInfo__WhenRemoveNewEvent(eventid);
	}

	public void SetArmyInfo(UI_Army_Info info)
	{
		_armyInfo = info;
	}

	protected override void OnInitWindow()
	{
		text__eventdes = base.transform.Find("text__eventdes").GetComponent<Text>();
		text__time = base.transform.Find("text__time").GetComponent<Text>();
		button__give = base.transform.Find("button__give").GetComponent<Button>();
		image__item_icon = base.transform.Find("image__item_icon").GetComponent<Image>();
		text__item_num = base.transform.Find("text__item_num").GetComponent<Text>();
		image__praised = base.transform.Find("image__gave").GetComponent<Image>();
		// Reuses an existing timer component on this object, so reopening the row does not stack
		// timers.
		uiCalculateTime = this.GetOrAddComponent<UI_CalculateTime>();
		// Assigning onClick replaces any earlier handler instead of adding a second one.
		UGUI_EventListener.Get(button__give.gameObject).onClick = OnClick;
		toolUiButtonController.Register(button__give);
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		// objects[0] must be an armyEventData, or the cast throws.
		armyEventData eventData = (armyEventData)objects[0];
		eventid = eventData.EventId;
		UpdateShow(eventData);
		// A second argument means refresh the display only, which leaves the running timer as it
		// was.
		if (objects.Length > 1)
		{
			return;
		}
		// A positive Count restarts the countdown from eventData.Time. With a count of zero, the
		// clock is hidden and the timer stopped, but only if it is running.
		if (eventData.Count > 0)
		{
			uiCalculateTime.SetData(this, eventData.Time, CalculateType.NeverStop);
		}
		else if (uiCalculateTime.IsInvoke())
		{
			text__time.enabled = false;
			uiCalculateTime.ForceEnd();
		}
	}

	private void UpdateShow(armyEventData data)
	{
		// The button stays disabled on the player's own help requests.
		bool isOtherPlayer = data.Playername != ClientDateBase.Instance().PlayerInfoData.PlayerName;
		bool hasCount = data.Count > 0;
		// A zero Count shows the row as already given: the button is hidden and the gave image
		// shown. For example, Count 3 shows the button, enabled only for another player's event.
		UpdateButtonState(!hasCount);
		if (hasCount)
		{
			toolUiButtonController.Set__IsEnable(isOtherPlayer);
		}
		// The help config supplies the item and price; itemid is cached for the bag check in
		// OnClick.
		helpinfo = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyHelpInfo(data.DataEventId);
		itemid = helpinfo.Iteminfo.Id;
		// In the language string, %1 is replaced by the requesting player's name and %2 by the
		// item name.
		text__eventdes.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1003", false, false).Replace("%1", data.Playername).Replace("%2", helpinfo.Iteminfo.Name);
		currentCount = data.Count;
		text__item_num.text = data.Count.ToString();
		UI_Behaviour_Helper.GetItemInfo__Sprite(helpinfo.Iteminfo, image__item_icon, null);
	}

	private void OnClick(GameObject go)
	{
		if (go == button__give.gameObject)
		{
			// The controller's Set__IsEnable decides this flag, so a disabled button swallows the
			// click here.
			if (!button__give.enabled)
			{
				return;
			}
			// With none of the item in the bag, only a tip is shown and no exchange is dispatched.
			if (ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(itemid) <= 0)
			{
				ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1059", false, false));
				return;
			}
			// Carries the config price key and value, this row's event id, the count from the last
			// open, and the item id to whoever handles Event_ArmyHelpExchange.
			ArmyExchangeInfo exchangeInfo = new ArmyExchangeInfo(2, helpinfo.price.Key, helpinfo.price.Value, eventid, currentCount, helpinfo.Iteminfo.Id);
			UIEventManager.DispatchEvent(UIDefine.Event_ArmyHelpExchange, exchangeInfo);
		}
	}

	/// <summary>
	/// When isAward is true, the give button is deactivated and the gave image shown; when false,
	/// the reverse.
	/// </summary>
	private void UpdateButtonState(bool isAward)
	{
		toolUiButtonController.SetActivity(!isAward);
		image__praised.gameObject.SetActive(isAward);
	}

	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		// Depends on OnInitWindow having found button__give and image__praised first, since the
		// labels are their children.
		image_Language_send = button__give.transform.Find("text__give").GetComponent<Text>();
		Image_Language_havesend = image__praised.transform.Find("text__gave").GetComponent<Text>();
	}

	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		SetLanguageImage(image_Language_send, "ArmyUI1041", false);
		SetLanguageImage(Image_Language_havesend, "ArmyUI1044", false);
	}
}
