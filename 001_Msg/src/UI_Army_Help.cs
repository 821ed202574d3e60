/*
 * Legion help window: five category toggles choose which help reward list the dynamic scroll
 * shows, and a label counts down the help cooldown. Every toggle handler forwards to
 * Base_ToggleOnValueChanged, which reads the matching list from ArmyData and hands it to the
 * scroll. The window implements ICalculateTime so that UI_CalculateTime can report each tick
 * through CallBack_SyncTime and the end through CallBack_TimeOut. TryBeginCalculate runs on open
 * and on MsgCallBack. The isInCalculate flag makes sure a running countdown is never started
 * twice.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Linq;using System.Text;using ClientDataManager;using Net; using DG.Tweening; using UnityEngine;using UnityEngine.EventSystems;using UnityEngine.UI;using UnityEngine.AI;using SettingNS;using Client; using System.Text.RegularExpressions;using Common;using UILogicExtension;using ProtoBuf;

public class UI_Army_Help : UI_Behaviour_Language,ICalculateTime {
	Toggle toggle__item;
	Toggle toggle__heropiece;
	Toggle toggle__equipmaterial;
	Toggle toggle__rune;
	Toggle toggle__gem;
	Button button__close;
	Text text__time_countdown;
	UI_Common_DynamicScroll commonDynamicScroll;
	UI_CalculateTime _uiCalculateTime;
	/// <summary>
	/// True from the moment TryBeginCalculate starts the timer until it is stopped or times out.
	/// While true, later TryBeginCalculate calls leave the running timer alone.
	/// </summary>
	bool isInCalculate = false;

	//获取组件
	protected override void OnInitWindow()
	{
		text__time_countdown = transform.Find("HelpCountdown/text__time_countdown").GetComponent<Text>();
		text_NextTime = transform.Find("HelpCountdown/text_NextTime").GetComponent<Text>();
		toggle__item = transform.Find("toggle_group/toggle__item").GetComponent<Toggle>();
		toggle__heropiece = transform.Find("toggle_group/toggle__heropiece").GetComponent<Toggle>();
		toggle__equipmaterial = transform.Find("toggle_group/toggle__equipmaterial").GetComponent<Toggle>();
		toggle__rune = transform.Find("toggle_group/toggle__rune").GetComponent<Toggle>();
		toggle__gem = transform.Find("toggle_group/toggle__gem").GetComponent<Toggle>();
		commonDynamicScroll = transform.Find("ScrollRect_ItemList").GetComponent<UI_Common_DynamicScroll>();
		// Adds the timer component if the object does not already have one, so _uiCalculateTime is
		// never left unset.
		_uiCalculateTime = this.GetOrAddComponent<UI_CalculateTime>();
		button__close = transform.Find("button__close").GetComponent<Button>();
		UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
		toggle__equipmaterial.onValueChanged.AddListener(OnToggle__equipmaterial__ValueChanged);
		toggle__heropiece.onValueChanged.AddListener(OnToggle__heropiece__ValueChanged);
		toggle__item.onValueChanged.AddListener(OnToggle__item__ValueChanged);
		toggle__gem.onValueChanged.AddListener(OnToggle__gem__ValueChanged);
		toggle__rune.onValueChanged.AddListener(OnToggle__rune_ValueChanged);
	}
	/// <summary>
	/// Formats the remaining time as hh:mm:ss from span's components. span.Hours excludes whole
	/// days, so 1 day 2h 3m 4s shows as "02:03:04".
	/// </summary>
	void ICalculateTime.CallBack_SyncTime(System.TimeSpan span)
	{
		StringBuilder sb = new StringBuilder();
		var hours = span.Hours;
		sb.Append(hours.ToString("00")).Append(":").Append(span.Minutes.ToString("00")).Append(":").Append(span.Seconds.ToString("00"));
		text__time_countdown.text = sb.ToString();
	}
	/// <summary>
	///     时间到了
	/// </summary>
	void ICalculateTime.CallBack_TimeOut()
	{
		// After a two-frame delay, clears the stored help time, refreshes the list, and resets
		// isInCalculate so a later TryBeginCalculate can start a new countdown.
		DelayHelper.AfterFrameDo(2, () =>
		{
			ClientDateBase.Instance().ArmyData.Time__ArmyHelp = 0;
			commonDynamicScroll.Refresh(null);
			isInCalculate = false;
		});
	}
	/// <summary>
	/// 界面打开动画
	/// </summary>
	/// <param name="objects"></param>
	protected override void OnOpenWindow(params object[] objects)
	{
		// Starts the countdown first, then selects the item tab. Rune and gem toggles are not
		// reset here.
		TryBeginCalculate();
		UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__item, true);
		UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__equipmaterial, false);
		UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__heropiece, false);
	}
	/// <summary>
	/// Outside the cooldown, stops the timer and shows 00:00:00. Inside it, starts a NeverStop
	/// countdown from Time__ArmyHelp, but only if one is not already running.
	/// </summary>
	void TryBeginCalculate()
	{
		if (!ClientDateBase.Instance().ArmyData.InHelpColdTime())
		{
			_uiCalculateTime.ForceEnd();
			isInCalculate = false;
			text__time_countdown.text = "00:00:00";
			return;
		}
		if (ClientDateBase.Instance().ArmyData.InHelpColdTime() && !isInCalculate)
		{
			_uiCalculateTime.SetData(this, ClientDateBase.Instance().ArmyData.Time__ArmyHelp, CalculateType.NeverStop);
			isInCalculate = true;
		}
	}
	/// <summary>
	/// 帮助按钮枚举
	/// </summary>
	enum ArmyHelpTypeEnum
	{
		/// <summary>
		/// 道具奖励
		/// </summary>
		Item,
		/// <summary>
		/// 装备素材
		/// </summary>
		EquipMaterial,
		/// <summary>
		/// 英雄残片
		/// </summary>
		HeroDebris,
		/// <summary>
		/// 宝石配方
		/// </summary>
		Gem,
		/// <summary>
		/// 符文奖励
		/// </summary>
		Rune,
	}
	/// <summary>
	/// Acts only when a toggle turns on. The off event from the toggle being left does nothing, so
	/// each tab switch loads exactly one list.
	/// </summary>
	void Base_ToggleOnValueChanged(bool arg0, ArmyHelpTypeEnum type)
	{
		if (arg0)
		{
			AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
			List<C_Army_HelpInfo> list = null;
			switch (type)
			{
				case ArmyHelpTypeEnum.Item:
					list = ClientDateBase.Instance().ArmyData.General__List;
					break;
				case ArmyHelpTypeEnum.EquipMaterial:
					list = ClientDateBase.Instance().ArmyData.EqpMaterial__List;
					break;
				case ArmyHelpTypeEnum.HeroDebris:
					list = ClientDateBase.Instance().ArmyData.HeroPiece__List;
					break;
				case ArmyHelpTypeEnum.Rune:
					list = ClientDateBase.Instance().ArmyData.Rune__List;
					break;
				case ArmyHelpTypeEnum.Gem:
					list = ClientDateBase.Instance().ArmyData.Gem__List;
					break;
			}
			// The list is converted to a list of objects for the generic scroll, which builds one
			// Widget_UI_ArmyHelp_ItemInfo per entry.
			List<object> obj = ConvertHelper.ConverDataToObjList(list);
			commonDynamicScroll.SetUpdateShow(obj, "Widget_UI_ArmyHelp_ItemInfo");
		}
	}
	void OnToggle__item__ValueChanged(bool arg0)
	{
		Base_ToggleOnValueChanged(arg0, ArmyHelpTypeEnum.Item);
	}
	void OnToggle__equipmaterial__ValueChanged(bool arg0)
	{
		Base_ToggleOnValueChanged(arg0, ArmyHelpTypeEnum.EquipMaterial);
	}
	void OnToggle__heropiece__ValueChanged(bool arg0)
	{
		Base_ToggleOnValueChanged(arg0, ArmyHelpTypeEnum.HeroDebris);
	}
	void OnToggle__rune_ValueChanged(bool arg0)
	{
		Base_ToggleOnValueChanged(arg0, ArmyHelpTypeEnum.Rune);
	}
	void OnToggle__gem__ValueChanged(bool arg0)
	{
		Base_ToggleOnValueChanged(arg0, ArmyHelpTypeEnum.Gem);
	}
	void OnClick(GameObject go)
	{
		if (go == button__close.gameObject)
		{
			CloseWindow(true, true);
		}
	}
	/// <summary>
	/// Restarts the countdown if the cooldown has begun, then refreshes the rows already shown
	/// without switching tabs.
	/// </summary>
	public void MsgCallBack()
	{
		TryBeginCalculate();
		commonDynamicScroll.Refresh(null);
	}
	//语言
	Text image_TopTitle;
	Text text_NextTime;
	UIClient__Tool_ToggleController _itemToggleController;
	UIClient__Tool_ToggleController _heroToggleController;
	UIClient__Tool_ToggleController _equipToggleController;
	UIClient__Tool_ToggleController _runeToggleController;
	UIClient__Tool_ToggleController _gemToggleController;
	/// <summary>
	/// Reads toggle__item and the other toggles, so OnInitWindow must have assigned them first.
	/// </summary>
	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		image_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
		_itemToggleController = toggle__item.GetComponent<UIClient__Tool_ToggleController>();
		_heroToggleController = toggle__heropiece.GetComponent<UIClient__Tool_ToggleController>();
		_equipToggleController = toggle__equipmaterial.GetComponent<UIClient__Tool_ToggleController>();
		_gemToggleController = toggle__gem.GetComponent<UIClient__Tool_ToggleController>();
		_runeToggleController = toggle__rune.GetComponent<UIClient__Tool_ToggleController>();
		// Sets the initial visual states so the item tab appears selected, matching the tab
		// OnOpenWindow turns on.
		_itemToggleController.OnValueChanged(true);
		_heroToggleController.OnValueChanged(false);
		_equipToggleController.OnValueChanged(false);
		_gemToggleController.OnValueChanged(false);
		_runeToggleController.OnValueChanged(false);
	}
	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		SetLanguageImage(image_TopTitle, "ArmyUI1025");
		SetLanguageImage(text_NextTime, "Army1040");
		// Each toggle uses the same text key for its on and off images.
		_itemToggleController.SetLanguageToggleImage__UpdateShow("ArmyUI1070", "ArmyUI1070");
		_heroToggleController.SetLanguageToggleImage__UpdateShow("ArmyUI1071", "ArmyUI1071");
		_equipToggleController.SetLanguageToggleImage__UpdateShow("ArmyUI1072", "ArmyUI1072");
		_gemToggleController.SetLanguageToggleImage__UpdateShow("ArmyUI1075", "ArmyUI1075");
		_runeToggleController.SetLanguageToggleImage__UpdateShow("ArmyUI1076", "ArmyUI1076");
	}
}
