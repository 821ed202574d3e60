/*
 * Drives a window for one EquipInFo that shows up to four wash slots, each as a slider with
 * current and maximum values, plus the cost of a wash and a button that sends it to the server.
 * OnInitWindow looks up the child widgets once and routes all five buttons to one OnClick handler.
 * OnOpenWindow then takes the equipment, opens or closes each slot, fills the sliders, computes
 * the cost and positions the toggle buttons. Clicking a slot toggle flips that slot's IsOpen flag,
 * slides its button, and adds or removes the slot index in SeverLockInfo, which the send step
 * reads. Every click ends by recomputing the cost through the shared controller and enabling or
 * disabling the wash button.
 */
using DG.Tweening;
using Msg;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Ui_Hero_EquipInfo_Succinct : UI_Behaviour_Language
{
	/// <summary>
	/// Shown for slot 0 when that slot is not available; its text__close_des child carries the
	/// unlock message set by SetWashOff.
	/// </summary>
	private GameObject gameObject__property1_closed;

	private Slider slider__property1;

	private Text text__property1_current;

	private Text text__property1_max;

	/// <summary>
	/// Label that receives the localized property name for slot 0; slots 1 to 3 repeat the same set
	/// of fields.
	/// </summary>
	private Text image__property1;

	/// <summary>
	/// Toggle for slot 0; OnClick ignores it while SetWashOff keeps it disabled, and
	/// SetButtonAnimationCondition slides it between two X positions.
	/// </summary>
	private Button button__property1;

	private GameObject gameObject__property2_closed;

	private Slider slider__property2;

	private Text text__property2_current;

	private Text text__property2_max;

	private Text image__property2;

	private Button button__property2;

	private GameObject gameObject__property3_closed;

	private Slider slider__property3;

	private Text text__property3_current;

	private Text text__property3_max;

	private Text image__property3;

	private Button button__property3;

	private GameObject gameObject__property4_closed;

	private Slider slider__property4;

	private Text text__property4_current;

	private Text text__property4_max;

	private Text image__property4;

	private Button button__property4;

	/// <summary>
	/// Shows controller.TotalCost, coloured by toolTextColour__Item against controller.TotalNumber.
	/// </summary>
	private Text text__consumenum;

	/// <summary>
	/// Shows the coin cost, TotalOpen times the per-open amount, coloured against the currency
	/// amount the player holds.
	/// </summary>
	private Text text__coin__ownnum;

	private Button button__succinct;

	/// <summary>
	/// Set in OnOpenWindow and read by the cost, display, toggle and send methods, so those must
	/// not run before the window is opened.
	/// </summary>
	private EquipInFo _info;

	/// <summary>
	/// Fetched once in OnInitWindow; it decides whether a wash is allowed and holds the totals that
	/// calculateTotalCost writes and SetConsumenumShow reads.
	/// </summary>
	private Controller_Hero_Sunccinct controller;

	/// <summary>
	/// Slot indexes whose IsOpen flag was toggled since the last send; toggling the same slot again
	/// removes it, so only net changes are sent. Cleared on open and after each send.
	/// </summary>
	private List<int> SeverLockInfo = new List<int>();

	/// <summary>
	/// Scratch value for the X target of the latest button slide; only SetButtonAnimationCondition
	/// uses it.
	/// </summary>
	private float _buttonAnimationTargetPosition;

	/// <summary>
	/// Enables or disables the wash button through Set__IsEnable.
	/// </summary>
	private Tool_UIButtonController _buttonController = new Tool_UIButtonController();

	private ToolTextColour toolTextColour__Item = new ToolTextColour();

	private ToolTextColour toolTextColour__Coin = new ToolTextColour();

	/// <summary>
	/// Static labels localized in UpdateShowLanguage; the open and close texts sit inside each
	/// slot's slider.
	/// </summary>
	private Text image__Language_SuccinctEffect;

	private Text image__Language_SuccinctConsume;

	private Text image__Language_button__succinct;

	private Text image__Language_open1;

	private Text image__Language_close1;

	private Text image__Language_open2;

	private Text image__Language_close2;

	private Text image__Language_open3;

	private Text image__Language_close3;

	private Text image__Language_open4;

	private Text image__Language_close4;
    /// <summary>
    /// Paths are relative to this window and must match its child hierarchy; a missing child makes
    /// Find return null and the following call throw. Each slot's name label is the child
    /// text__property under its slider.
    /// </summary>
    protected override void OnInitWindow()
	{
		gameObject__property1_closed = base.transform.Find("SuccinctEffect/slider__property1_closed").gameObject;
		slider__property1 = base.transform.Find("SuccinctEffect/slider__property1").GetComponent<Slider>();
		text__property1_current = base.transform.Find("SuccinctEffect/slider__property1/text__property1_current").GetComponent<Text>();
		text__property1_max = base.transform.Find("SuccinctEffect/slider__property1/text__property1_max").GetComponent<Text>();
		image__property1 = base.transform.Find("SuccinctEffect/slider__property1/text__property").GetComponent<Text>();
		button__property1 = base.transform.Find("SuccinctEffect/slider__property1/button__property1").GetComponent<Button>();
		gameObject__property2_closed = base.transform.Find("SuccinctEffect/slider__property2_closed").gameObject;
		slider__property2 = base.transform.Find("SuccinctEffect/slider__property2").GetComponent<Slider>();
		text__property2_current = base.transform.Find("SuccinctEffect/slider__property2/text__property2_current").GetComponent<Text>();
		text__property2_max = base.transform.Find("SuccinctEffect/slider__property2/text__property2_max").GetComponent<Text>();
		image__property2 = base.transform.Find("SuccinctEffect/slider__property2/text__property").GetComponent<Text>();
		button__property2 = base.transform.Find("SuccinctEffect/slider__property2/button__property2").GetComponent<Button>();
		gameObject__property3_closed = base.transform.Find("SuccinctEffect/slider__property3_closed").gameObject;
		slider__property3 = base.transform.Find("SuccinctEffect/slider__property3").GetComponent<Slider>();
		text__property3_current = base.transform.Find("SuccinctEffect/slider__property3/text__property3_current").GetComponent<Text>();
		text__property3_max = base.transform.Find("SuccinctEffect/slider__property3/text__property3_max").GetComponent<Text>();
		image__property3 = base.transform.Find("SuccinctEffect/slider__property3/text__property").GetComponent<Text>();
		button__property3 = base.transform.Find("SuccinctEffect/slider__property3/button__property3").GetComponent<Button>();
		gameObject__property4_closed = base.transform.Find("SuccinctEffect/slider__property4_closed").gameObject;
		slider__property4 = base.transform.Find("SuccinctEffect/slider__property4").GetComponent<Slider>();
		text__property4_current = base.transform.Find("SuccinctEffect/slider__property4/text__property4_current").GetComponent<Text>();
		text__property4_max = base.transform.Find("SuccinctEffect/slider__property4/text__property4_max").GetComponent<Text>();
		image__property4 = base.transform.Find("SuccinctEffect/slider__property4/text__property").GetComponent<Text>();
		button__property4 = base.transform.Find("SuccinctEffect/slider__property4/button__property4").GetComponent<Button>();
		text__consumenum = base.transform.Find("SuccinctConsume/text__consumenum").GetComponent<Text>();
		text__coin__ownnum = base.transform.Find("SuccinctConsume/text__coin_consumenum").GetComponent<Text>();
		button__succinct = base.transform.Find("button__succinct").GetComponent<Button>();
		// Registration ties the colour helpers and the button controller to their widgets before
		// SetConsumenumShow and SetsuccinctButtonCondition use them.
		toolTextColour__Item.Register(text__consumenum);
		toolTextColour__Coin.Register(text__coin__ownnum);
		_buttonController.Register(button__succinct);
		// Assigning onClick replaces any earlier handler, so all five buttons share one OnClick
		// that tells them apart by GameObject.
		UGUI_EventListener.Get(button__property1.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(button__property2.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(button__property3.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(button__property4.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(button__succinct.gameObject).onClick = OnClick;
		controller = ClientControllerCenter.Instance().ClientControllerHero.GetSunccinctController();
	}

	/// <summary>
	/// Expects objects[0] to be an EquipInFo; the cast throws on any other type. _info is set
	/// before the helpers because they read it, and SeverLockInfo is cleared so toggles from an
	/// earlier opening are not sent.
	/// </summary>
	protected override void OnOpenWindow(params object[] objects)
	{
		EquipInFo equipInFo = (EquipInFo)objects[0];
		SeverLockInfo.Clear();
		_info = equipInFo;
		// Slot availability comes first so the closed overlays and button enabled flags are
		// settled before values, costs and button positions are drawn.
		SetSuccinctActivityState();
		SetAllWashShow(equipInFo);
		calculateTotalCost_ThenSetConsumenumShow();
		SetAllButtonAnimationState(_info);
		SetsuccinctButtonCondition();
	}

	/// <summary>
	/// A slot toggle acts only while its Button component is enabled, which SetWashOff turns off
	/// for closed slots. The toggle indexes _info.EqpWashList directly, so that list must have an
	/// entry for the clicked slot.
	/// </summary>
	private void OnClick(GameObject go)
	{
		if (go == button__property1.gameObject && button__property1.enabled)
		{
			// Example: slot 0 starts open; the click closes it, slides the button to X 60 and adds
			// 0 to SeverLockInfo; a second click reopens it, moves it to X 97 and removes 0.
			_info.EqpWashList[0].SetIsOpenState(!_info.EqpWashList[0].IsOpen);
			SetButtonAnimationCondition(0, _info.EqpWashList[0].IsOpen);
			if (SeverLockInfo.Contains(0))
			{
				SeverLockInfo.Remove(0);
			}
			else
			{
				SeverLockInfo.Add(0);
			}
		}
		else if (go == button__property2.gameObject && button__property2.enabled)
		{
			_info.EqpWashList[1].SetIsOpenState(!_info.EqpWashList[1].IsOpen);
			SetButtonAnimationCondition(1, _info.EqpWashList[1].IsOpen);
			if (SeverLockInfo.Contains(1))
			{
				SeverLockInfo.Remove(1);
			}
			else
			{
				SeverLockInfo.Add(1);
			}
		}
		else if (go == button__property3.gameObject && button__property3.enabled)
		{
			_info.EqpWashList[2].SetIsOpenState(!_info.EqpWashList[2].IsOpen);
			SetButtonAnimationCondition(2, _info.EqpWashList[2].IsOpen);
			if (SeverLockInfo.Contains(2))
			{
				SeverLockInfo.Remove(2);
			}
			else
			{
				SeverLockInfo.Add(2);
			}
		}
		else if (go == button__property4.gameObject && button__property4.enabled)
		{
			_info.EqpWashList[3].SetIsOpenState(!_info.EqpWashList[3].IsOpen);
			SetButtonAnimationCondition(3, _info.EqpWashList[3].IsOpen);
			if (SeverLockInfo.Contains(3))
			{
				SeverLockInfo.Remove(3);
			}
			else
			{
				SeverLockInfo.Add(3);
			}
		}
		else if (go == button__succinct.gameObject && controller.JudgeEquipCanSunccinct(_info))
		{
			SendSuccinctRequestToSever();
		}
		// Runs after every click, including ones that matched no branch, since a toggle changes
		// the open count and with it the cost.
		calculateTotalCost_ThenSetConsumenumShow();
		SetsuccinctButtonCondition();
	}

	private void SetsuccinctButtonCondition()
	{
		// The wash button is disabled whenever the controller refuses a wash for the current
		// _info.
		_buttonController.Set__IsEnable(controller.JudgeEquipCanSunccinct(_info));
	}

	/// <summary>
	/// Uses list position as the slot number; entries beyond the fourth match no case in
	/// SetButtonAnimationCondition and are ignored.
	/// </summary>
	private void SetAllButtonAnimationState(EquipInFo _equipInFo)
	{
		if (_equipInFo.EqpWashList.Count > 0)
		{
			for (int i = 0; i < _equipInFo.EqpWashList.Count; i++)
			{
				SetButtonAnimationCondition(i, _equipInFo.EqpWashList[i].IsOpen);
			}
		}
	}

	private void SetButtonAnimationCondition(int number, bool isOpen)
	{
		// An open slot slides to local X 97 and a closed one to X 60, over 0.05 seconds; numbers
		// outside 0 to 3 start no tween.
		_buttonAnimationTargetPosition = ((!isOpen) ? 60 : 97);
		switch (number)
		{
		case 0:
			button__property1.GetComponent<RectTransform>().DOLocalMoveX(_buttonAnimationTargetPosition, 0.05f);
			break;
		case 1:
			button__property2.GetComponent<RectTransform>().DOLocalMoveX(_buttonAnimationTargetPosition, 0.05f);
			break;
		case 2:
			button__property3.GetComponent<RectTransform>().DOLocalMoveX(_buttonAnimationTargetPosition, 0.05f);
			break;
		case 3:
			button__property4.GetComponent<RectTransform>().DOLocalMoveX(_buttonAnimationTargetPosition, 0.05f);
			break;
		}
	}

	/// <summary>
	/// Builds a CS_EquipWash from the equipment id, hero id and changed slot indexes, then clears
	/// SeverLockInfo, so the next send carries only toggles made after this one. A small loading
	/// indicator is shown once the packet is sent.
	/// </summary>
	private void SendSuccinctRequestToSever()
	{
		CS_EquipWash cS_EquipWash = new CS_EquipWash();
		cS_EquipWash.equipId = _info.EqpSeverID;
		cS_EquipWash.heroId = _info.HeroID;
		cS_EquipWash.changeLock.AddRange(SeverLockInfo);
		SeverLockInfo.Clear();
		Packet packet = new Packet(MsgCode.CS_EQUIP_WASH);
		packet.WriteProtobuf(cS_EquipWash);
		Session.Send(packet);
		Session.ShowSmallLoading__WhenSendRequestToSever();
	}

	/// <summary>
	/// The controller must recompute its totals before SetConsumenumShow reads them.
	/// </summary>
	private void calculateTotalCost_ThenSetConsumenumShow()
	{
		controller.calculateTotalCost(_info);
		SetConsumenumShow();
	}

	/// <summary>
	/// The fixed string splits into a currency type id (first part), used to read how much the
	/// player holds, and a per-open amount (second part). Example: with TotalOpen 2 the coin cost
	/// is 2 * 1000 = 2000, and its colour compares 2000 with the held amount.
	/// </summary>
	private void SetConsumenumShow()
	{
		string[] array = "3:1000".Split(':');
		int num = int.Parse(array[1]);
		int currencyTypeValue = ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(int.Parse(array[0]));
		int totalCost = controller.TotalCost;
		int totalNumber = controller.TotalNumber;
		int totalOpen = controller.TotalOpen;
		toolTextColour__Item.changedTextColor(totalCost, totalNumber);
		toolTextColour__Coin.changedTextColor(totalOpen * num, currencyTypeValue);
		// The item cost is written directly, while the coin cost goes through the colour helper's
		// SetNumCount.
		text__consumenum.text = totalCost.ToString();
		toolTextColour__Coin.SetNumCount(totalOpen * num);
	}

	/// <summary>
	/// Each slot index is paired with its own unlock check against _info.
	/// </summary>
	private void SetSuccinctActivityState()
	{
		SetWash_ActiveState(0, FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum1, _info));
		SetWash_ActiveState(1, FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum2, _info));
		SetWash_ActiveState(2, FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum3, _info));
		SetWash_ActiveState(3, FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum4, _info));
	}

	private void SetWash_ActiveState(int positionId, bool isAcitivity)
	{
		if (isAcitivity)
		{
			SetWashOn(positionId);
		}
		else
		{
			SetWashOff(positionId);
		}
	}

	/// <summary>
	/// Shows the slider, hides the closed overlay and its message, and re-enables the toggle so
	/// OnClick acts on it; an index outside 0 to 3 changes nothing.
	/// </summary>
	private void SetWashOn(int positionId)
	{
		switch (positionId)
		{
		case 0:
			((Component)slider__property1).gameObject.SetActive(value: true);
			gameObject__property1_closed.SetActive(value: false);
			((Component)gameObject__property1_closed.transform.Find("text__close_des")).gameObject.SetActive(value: false);
			((Behaviour)button__property1).enabled = true;
			break;
		case 1:
			((Component)slider__property2).gameObject.SetActive(value: true);
			gameObject__property2_closed.SetActive(value: false);
			((Component)gameObject__property2_closed.transform.Find("text__close_des")).gameObject.SetActive(value: false);
			((Behaviour)button__property2).enabled = true;
			break;
		case 2:
			((Component)slider__property3).gameObject.SetActive(value: true);
			gameObject__property3_closed.SetActive(value: false);
			((Component)gameObject__property3_closed.transform.Find("text__close_des")).gameObject.SetActive(value: false);
			((Behaviour)button__property3).enabled = true;
			break;
		case 3:
			((Component)slider__property4).gameObject.SetActive(value: true);
			gameObject__property4_closed.SetActive(value: false);
			((Component)gameObject__property4_closed.transform.Find("text__close_des")).gameObject.SetActive(value: false);
			((Behaviour)button__property4).enabled = true;
			break;
		}
	}

	/// <summary>
	/// openCondition takes the entry at positionId from the fixed list and replaces %1 in the
	/// HeroEquip1001 text; when _info.NextID is -1 it stays empty, so %1 is simply removed. With
	/// NextID not -1, positionId above 3 makes the array index throw before the switch.
	/// </summary>
	private void SetWashOff(int positionId)
	{
		string openCondition = string.Empty;
		if (_info.NextID != -1)
		{
			openCondition = "1|2|3|4".Split('|')[positionId];
		}
		switch (positionId)
		{
		case 0:
			gameObject__property1_closed.SetActive(value: true);
			((Component)gameObject__property1_closed.transform.Find("text__close_des")).gameObject.SetActive(value: true);
			((Component)gameObject__property1_closed.transform.Find("text__close_des")).GetComponent<Text>().text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1001").Replace("%1", openCondition);
			((Behaviour)button__property1).enabled = false;
			break;
		case 1:
			gameObject__property2_closed.SetActive(value: true);
			((Component)gameObject__property2_closed.transform.Find("text__close_des")).gameObject.SetActive(value: true);
			((Component)gameObject__property2_closed.transform.Find("text__close_des")).GetComponent<Text>().text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1001").Replace("%1", openCondition);
			((Behaviour)button__property2).enabled = false;
			break;
		case 2:
			gameObject__property3_closed.SetActive(value: true);
			((Component)gameObject__property3_closed.transform.Find("text__close_des")).gameObject.SetActive(value: true);
			((Component)gameObject__property3_closed.transform.Find("text__close_des")).GetComponent<Text>().text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1001").Replace("%1", openCondition);
			((Behaviour)button__property3).enabled = false;
			break;
		case 3:
			gameObject__property4_closed.SetActive(value: true);
			((Component)gameObject__property4_closed.transform.Find("text__close_des")).gameObject.SetActive(value: true);
			((Component)gameObject__property4_closed.transform.Find("text__close_des")).GetComponent<Text>().text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1001").Replace("%1", openCondition);
			((Behaviour)button__property4).enabled = false;
			break;
		}
	}

	/// <summary>
	/// Unlike SetAllButtonAnimationState, each entry's Washid, not its list position, picks the
	/// slot widgets.
	/// </summary>
	private void SetAllWashShow(EquipInFo _equipInFo)
	{
		if (_equipInFo.EqpWashList.Count > 0)
		{
			for (int i = 0; i < _equipInFo.EqpWashList.Count; i++)
			{
				SetWashShow(_equipInFo.EqpWashList[i].Washid, _equipInFo.EqpWashList[i]);
			}
		}
	}

	/// <summary>
	/// Entries with PropertyId 0 are skipped and keep whatever their widgets showed before. The
	/// maximum is looked up from the equipment's SuccinctLibrary for that property.
	/// </summary>
	private void SetWashShow(int positionId, EquipWash wash)
	{
		if (wash.PropertyId != 0)
		{
			int succinctMaxValueByProperyId = SingletonGeneric<ResMan>.Instance.GetSuccinctMaxValueByProperyId(_info.SuccinctLibrary, wash.PropertyId);
			switch (positionId)
			{
			case 0:
				SetWashShow_Update_TextImageSlider(wash, succinctMaxValueByProperyId, slider__property1, image__property1, text__property1_current, text__property1_max);
				break;
			case 1:
				SetWashShow_Update_TextImageSlider(wash, succinctMaxValueByProperyId, slider__property2, image__property2, text__property2_current, text__property2_max);
				break;
			case 2:
				SetWashShow_Update_TextImageSlider(wash, succinctMaxValueByProperyId, slider__property3, image__property3, text__property3_current, text__property3_max);
				break;
			case 3:
				SetWashShow_Update_TextImageSlider(wash, succinctMaxValueByProperyId, slider__property4, image__property4, text__property4_current, text__property4_max);
				break;
			}
		}
	}

	/// <summary>
	/// The slider shows PropertyValue as a fraction of LibraryPercentMax, and the current value
	/// scales that fraction to maxValue, truncated to an int. Example: PropertyValue 500,
	/// LibraryPercentMax 1000, maxValue 3000 gives slider 0.5 and current 1500; for PropertyId 8 or
	/// above both are divided by 1000 and shown with one decimal as 1.5% and 3.0%, otherwise as
	/// 1500 and 3000.
	/// </summary>
	private void SetWashShow_Update_TextImageSlider(EquipWash wash, int maxValue, Slider slider, Text propetyText, Text textcurrent, Text textMax)
	{
		slider.value = (float)wash.PropertyValue / (float)_info.LibraryPercentMax;
		propetyText.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Property" + wash.PropertyId);
		if (wash.PropertyId >= 8)
		{
			textcurrent.text = ((int)((float)wash.PropertyValue / (float)_info.LibraryPercentMax * (float)maxValue) / 1000f).ToString("f1") + "%";
			textMax.text = ((float)maxValue / 1000f).ToString("f1") + "%";
		}
		else
		{
			textcurrent.text = ((int)((float)wash.PropertyValue / (float)_info.LibraryPercentMax * (float)maxValue)).ToString();
			textMax.text = maxValue.ToString();
		}
	}

	/// <summary>
	/// Calls the base first, then finds the static labels that UpdateShowLanguage fills.
	/// </summary>
	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		image__Language_SuccinctEffect = base.transform.Find("SuccinctEffect/text__succinctEffect").GetComponent<Text>();
		image__Language_SuccinctConsume = base.transform.Find("SuccinctConsume/text__succinctConsume").GetComponent<Text>();
		image__Language_button__succinct = base.transform.Find("button__succinct/text__succinct").GetComponent<Text>();
		image__Language_open1 = base.transform.Find("SuccinctEffect/slider__property1/text__open").GetComponent<Text>();
		image__Language_close1 = base.transform.Find("SuccinctEffect/slider__property1/text__close").GetComponent<Text>();
		image__Language_open2 = base.transform.Find("SuccinctEffect/slider__property2/text__open").GetComponent<Text>();
		image__Language_close2 = base.transform.Find("SuccinctEffect/slider__property2/text__close").GetComponent<Text>();
		image__Language_open3 = base.transform.Find("SuccinctEffect/slider__property3/text__open").GetComponent<Text>();
		image__Language_close3 = base.transform.Find("SuccinctEffect/slider__property3/text__close").GetComponent<Text>();
		image__Language_open4 = base.transform.Find("SuccinctEffect/slider__property4/text__open").GetComponent<Text>();
		image__Language_close4 = base.transform.Find("SuccinctEffect/slider__property4/text__close").GetComponent<Text>();
	}

	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		// All four slots share the same open and close text keys.
		SetLanguageImage(image__Language_SuccinctEffect, "HeroUI1045");
		SetLanguageImage(image__Language_SuccinctConsume, "HeroUI1046");
		SetLanguageImage(image__Language_button__succinct, "HeroUI1032");
		SetLanguageImage(image__Language_open1, "HeroUI1047");
		SetLanguageImage(image__Language_close1, "HeroUI1048");
		SetLanguageImage(image__Language_open2, "HeroUI1047");
		SetLanguageImage(image__Language_close2, "HeroUI1048");
		SetLanguageImage(image__Language_open3, "HeroUI1047");
		SetLanguageImage(image__Language_close3, "HeroUI1048");
		SetLanguageImage(image__Language_open4, "HeroUI1047");
		SetLanguageImage(image__Language_close4, "HeroUI1048");
	}
}
