/*
 * Runs the ally/oppose popup opened beside a row of the legion list. OnOpenWindow caches the row's
 * ArmyLegionData and chooses which of each button's two labels is visible from Relation. It also
 * moves the panel to the row and disables both buttons for the player's own legion. A click first
 * checks that the legion shares the player's camp. If the legion already has the matching
 * relation, the choice is passed to UiArmyExit_Fuction on UI_Army_Main's ArmyInfo once any
 * cooldown has expired. Otherwise the click sends a diplomacy apply, updates ArmyData locally and
 * sets a 24-hour cooldown on the cached data.
 */
using System;
using DataBaseSpace;
using Msg;
using UnityEngine;
using UnityEngine.UI;

public class UI_Army_Main_ArmyList_ArmyRelation_PopPanel : UI_Behaviour_Language
{
	private Tool_UIButtonController buttonController__oppose = new Tool_UIButtonController();

	private Tool_UIButtonController buttonController__ally = new Tool_UIButtonController();

	private Button button__ally;

	private Button button__oppose;

	private ArmyLegionData _cacheArmyLegionData;

	private RectTransform rectTransform_Relation;

	private UI_Army_Main uiarmyMain;

	private Text image__ally_relieve;

	private Text image__ally;

	private Text image__oppose;

	private Text image__oppose_relieve;

	protected override void OnInitWindow()
	{
		button__ally = base.transform.Find("Relation/button__ally").GetComponent<Button>();
		button__oppose = base.transform.Find("Relation/button__oppose").GetComponent<Button>();
		// The popup's parent must carry UI_Army_Main, which the matching-relation branches call
		// into.
		uiarmyMain = base.transform.parent.GetComponent<UI_Army_Main>();
		rectTransform_Relation = base.transform.Find("Relation").GetComponent<RectTransform>();
		UGUI_EventListener.Get(button__ally.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(button__oppose.gameObject).onClick = OnClick;
		buttonController__ally.Register(button__ally);
		buttonController__oppose.Register(button__oppose);
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		ArmyLegionData armyLegionData = (ArmyLegionData)objects[0];
		_cacheArmyLegionData = armyLegionData;
		// objects[1] must be a boxed int row index. Row 5 is placed like row 4.
		int rowIndex = (int)objects[1];
		if (rowIndex == 5)
		{
			rowIndex = 4;
		}
		// Relation 0 shows both first labels, 1 swaps the ally button to its second label, and 2
		// swaps the oppose button. Other values keep the labels from the previous open.
		switch (armyLegionData.Relation)
		{
		case 0:
			image__ally.enabled = true;
			image__oppose.enabled = true;
			image__ally_relieve.enabled = false;
			image__oppose_relieve.enabled = false;
			break;
		case 1:
			image__ally.enabled = false;
			image__oppose.enabled = true;
			image__ally_relieve.enabled = true;
			image__oppose_relieve.enabled = false;
			break;
		case 2:
			image__ally.enabled = true;
			image__oppose.enabled = false;
			image__ally_relieve.enabled = false;
			image__oppose_relieve.enabled = true;
			break;
		}
		// y = -(row * 70 + 30). For example, row 2 gives -170, and row 5, clamped to 4, gives
		// -310.
		rectTransform_Relation.anchoredPosition = new Vector2(rectTransform_Relation.anchoredPosition.x, -(float)(rowIndex * 70 + 30));
		// Both buttons are disabled when the row is the player's own legion.
		bool isOtherLegion = !(_cacheArmyLegionData.LegionId == ClientDateBase.Instance().ArmyData.ArmyId);
		buttonController__ally.Set__IsEnable(isOtherLegion);
		buttonController__oppose.Set__IsEnable(isOtherLegion);
	}

	private void OnClick(GameObject go)
	{
		if (go == button__oppose.gameObject)
		{
			if (!button__oppose.enabled)
			{
				return;
			}
			ButtonFunction_Oppose();
		}
		else if (go == button__ally.gameObject)
		{
			if (!button__ally.enabled)
			{
				return;
			}
			ButtonFunction_Ally();
		}
	}

	private void ButtonFunction_Ally()
	{
		// A legion in another camp only gets a tip; nothing is sent.
		if (_cacheArmyLegionData.Camp != ClientDateBase.Instance().PlayerInfoData.Camp)
		{
			ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1041", false, false));
		}
		else if (_cacheArmyLegionData.Relation == 1)
		{
			// Time is a remaining cooldown in seconds, shown in hours with the "####" format. For
			// example, 7200 becomes "2", and a value under half an hour prints as nothing.
			if (_cacheArmyLegionData.Time > 0)
			{
				TimeSpan coolDown = new TimeSpan(0, 0, 0, _cacheArmyLegionData.Time);
				ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1036", false, false).Replace("%1", coolDown.TotalHours.ToString("####")));
				return;
			}
			// The popup hides itself before handing over with type 1 and the cached legion.
			CacheGameObject.SetActive(false);
			uiarmyMain.ArmyInfo.UiArmyExit_Fuction(1, _cacheArmyLegionData);
		}
		else if (_cacheArmyLegionData.Time > 0)
		{
			TimeSpan coolDown = new TimeSpan(0, 0, 0, _cacheArmyLegionData.Time);
			ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1034", false, false).Replace("%1", coolDown.TotalHours.ToString("####")));
		}
		else
		{
			// Type 1 in the apply request marks an ally application.
			Session.Send(MsgCode.CS_LEGION_DIPLOMACY_APPLY, new CS_LegionDiplomacyApply
			{
				legionId = _cacheArmyLegionData.LegionId,
				type = 1
			});
			CacheGameObject.SetActive(false);
			ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1015", false, false));
			// The local record is updated with 0 and -1. The relation item view shows RelationType
			// -1 as text only, using Army1030.
			ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetLegion_Diplomacy(_cacheArmyLegionData.LegionId, 0, -1);
			ClientDateBase.Instance().ArmyData.UpdateInfo__AfterSetLegion_Diplomacy__ColdTime(_cacheArmyLegionData.LegionId);
			// A local 86400-second (24 h) cooldown makes a second click in the same popup session
			// show the cooldown tip instead of sending again.
			_cacheArmyLegionData.Time = 86400;
		}
	}

	/// <summary>
	/// Mirrors ButtonFunction_Ally, with Relation 2, apply type 2 and local values 2 and -2. Here
	/// the local update runs before the popup hides.
	/// </summary>
	private void ButtonFunction_Oppose()
	{
		if (_cacheArmyLegionData.Camp != ClientDateBase.Instance().PlayerInfoData.Camp)
		{
			ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1029", false, false));
		}
		else if (_cacheArmyLegionData.Relation == 2)
		{
			if (_cacheArmyLegionData.Time > 0)
			{
				TimeSpan coolDown = new TimeSpan(0, 0, 0, _cacheArmyLegionData.Time);
				ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1037", false, false).Replace("%1", coolDown.TotalHours.ToString("####")));
				return;
			}
			CacheGameObject.SetActive(false);
			uiarmyMain.ArmyInfo.UiArmyExit_Fuction(2, _cacheArmyLegionData);
		}
		else if (_cacheArmyLegionData.Time > 0)
		{
			TimeSpan coolDown = new TimeSpan(0, 0, 0, _cacheArmyLegionData.Time);
			ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1035", false, false).Replace("%1", coolDown.TotalHours.ToString("####")));
		}
		else
		{
			Session.Send(MsgCode.CS_LEGION_DIPLOMACY_APPLY, new CS_LegionDiplomacyApply
			{
				legionId = _cacheArmyLegionData.LegionId,
				type = 2
			});
			// A local RelationType of -2 is shown by the relation item view as text only, using
			// Army1031.
			ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetLegion_Diplomacy(_cacheArmyLegionData.LegionId, 2, -2);
			CacheGameObject.SetActive(false);
			ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1042", false, false));
			ClientDateBase.Instance().ArmyData.UpdateInfo__AfterSetLegion_Diplomacy__ColdTime(_cacheArmyLegionData.LegionId);
			_cacheArmyLegionData.Time = 86400;
		}
	}

	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		// Each button holds two labels, text__word and text__word2, and OnOpenWindow enables
		// exactly one of them per button for Relation 0 to 2.
		image__ally = button__ally.transform.Find("text__word").GetComponent<Text>();
		image__ally_relieve = button__ally.transform.Find("text__word2").GetComponent<Text>();
		image__oppose = button__oppose.transform.Find("text__word").GetComponent<Text>();
		image__oppose_relieve = button__oppose.transform.Find("text__word2").GetComponent<Text>();
	}

	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		SetLanguageImage(image__ally, "ArmyUI1054", false);
		SetLanguageImage(image__ally_relieve, "ArmyUI1056", false);
		SetLanguageImage(image__oppose, "ArmyUI1055", false);
		SetLanguageImage(image__oppose_relieve, "ArmyUI1057", false);
	}
}
