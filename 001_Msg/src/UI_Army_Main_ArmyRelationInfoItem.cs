/*
 * Shows one diplomacy record as a row with a message and up to four buttons. OnOpenWindow picks
 * the message string and the visible buttons from RelationType. Type 1 shows agree and refuse,
 * type 2 shows ignore and oppose, and the other handled types show text only. Clicks send
 * CS_LEGION_DIPLOMACY_ALLOW or CS_LEGION_DIPLOMACY_REFUSE with the cached legion id. Each click
 * then updates ArmyData locally with the resulting relation and -100, so the row's visible buttons
 * decide which relation is written.
 */
using DataBaseSpace;
using Msg;
using UnityEngine;
using UnityEngine.UI;

public class UI_Army_Main_ArmyRelationInfoItem : UI_Behaviour_Language
{
	private Text text__relation_info;

	private Button button__oppose;

	private Button button__ignore;

	private Button button__agree;

	private Button button__refuse;

	private ArmyLegion__DiplomacyData _cacheArmyLegionDiplomacyData;

	private Text Image_Agree;

	private Text Image_Refuse;

	private Text Image_Oppose;

	private Text Image_Ignore;

	protected override void OnInitWindow()
	{
		text__relation_info = base.transform.Find("text__relation_info").GetComponent<Text>();
		button__oppose = base.transform.Find("button__oppose").GetComponent<Button>();
		button__ignore = base.transform.Find("button__ignore").GetComponent<Button>();
		button__agree = base.transform.Find("button__agree").GetComponent<Button>();
		button__refuse = base.transform.Find("button__refuse").GetComponent<Button>();
		UGUI_EventListener.Get(button__ignore.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(button__refuse.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(button__agree.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(button__oppose.gameObject).onClick = OnClick;
	}

	private void OnClick(GameObject go)
	{
		// Agree and oppose both send the allow message; which one is visible decides the relation
		// stored afterwards.
		if (go == button__agree.gameObject || go == button__oppose.gameObject)
		{
			// Only visible buttons act, so rows showing only text ignore stray clicks.
			if (button__agree.IsActive() || button__oppose.IsActive())
			{
				Session.Send(MsgCode.CS_LEGION_DIPLOMACY_ALLOW, new CS_LegionDiplomacyResult
				{
					legionId = _cacheArmyLegionDiplomacyData.LegionID
				});
				// Type 1 shows agree and type 2 shows oppose, and neither type shows both. Agree
				// therefore stores relation 1 and oppose stores relation 2.
				if (button__agree.IsActive())
				{
					ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetLegion_Diplomacy(_cacheArmyLegionDiplomacyData.LegionID, 1, -100);
				}
				else if (button__oppose.IsActive())
				{
					ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetLegion_Diplomacy(_cacheArmyLegionDiplomacyData.LegionID, 2, -100);
				}
			}
		}
		else if ((go == button__refuse.gameObject || go == button__ignore.gameObject) && (button__refuse.IsActive() || button__ignore.IsActive()))
		{
			// Refuse and ignore both send the refuse message and store relation 0 with -100
			// locally; the two branches below write the same values.
			Session.Send(MsgCode.CS_LEGION_DIPLOMACY_REFUSE, new CS_LegionDiplomacyResult
			{
				legionId = _cacheArmyLegionDiplomacyData.LegionID
			});
			if (button__refuse.IsActive())
			{
				ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetLegion_Diplomacy(_cacheArmyLegionDiplomacyData.LegionID, 0, -100);
			}
			else if (button__ignore.IsActive())
			{
				ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetLegion_Diplomacy(_cacheArmyLegionDiplomacyData.LegionID, 0, -100);
			}
		}
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		// A null argument array or a null first item hides the whole row.
		if (objects == null || objects[0] == null)
		{
			CacheGameObject.SetActive(false);
			return;
		}
		ArmyLegion__DiplomacyData armyLegion__DiplomacyData = (ArmyLegion__DiplomacyData)objects[0];
		_cacheArmyLegionDiplomacyData = armyLegion__DiplomacyData;
		// RelationType 0 caches the data but keeps the previous text and button visibility.
		if (armyLegion__DiplomacyData.RelationType == 0)
		{
			return;
		}
		// Types -1, -2, -10 and -20 each show their own message with %1 set to the legion name,
		// and hide all four buttons.
		if (armyLegion__DiplomacyData.RelationType == -1)
		{
			text__relation_info.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1030", false, false).Replace("%1", armyLegion__DiplomacyData.LegionName);
			button__agree.gameObject.SetActive(false);
			button__refuse.gameObject.SetActive(false);
			button__ignore.gameObject.SetActive(false);
			button__oppose.gameObject.SetActive(false);
			return;
		}
		if (armyLegion__DiplomacyData.RelationType == -2)
		{
			text__relation_info.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1031", false, false).Replace("%1", armyLegion__DiplomacyData.LegionName);
			button__agree.gameObject.SetActive(false);
			button__refuse.gameObject.SetActive(false);
			button__ignore.gameObject.SetActive(false);
			button__oppose.gameObject.SetActive(false);
			return;
		}
		if (armyLegion__DiplomacyData.RelationType == -10)
		{
			text__relation_info.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1032", false, false).Replace("%1", armyLegion__DiplomacyData.LegionName);
			button__agree.gameObject.SetActive(false);
			button__refuse.gameObject.SetActive(false);
			button__ignore.gameObject.SetActive(false);
			button__oppose.gameObject.SetActive(false);
			return;
		}
		if (armyLegion__DiplomacyData.RelationType == -20)
		{
			text__relation_info.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1033", false, false).Replace("%1", armyLegion__DiplomacyData.LegionName);
			button__agree.gameObject.SetActive(false);
			button__refuse.gameObject.SetActive(false);
			button__ignore.gameObject.SetActive(false);
			button__oppose.gameObject.SetActive(false);
			return;
		}
		// Type 1 awaits a reply: agree and refuse become visible.
		if (armyLegion__DiplomacyData.RelationType == 1)
		{
			text__relation_info.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1009", false, false).Replace("%1", armyLegion__DiplomacyData.LegionName);
			button__agree.gameObject.SetActive(true);
			button__refuse.gameObject.SetActive(true);
			button__ignore.gameObject.SetActive(false);
			button__oppose.gameObject.SetActive(false);
			return;
		}
		// Type 2 awaits a reply: ignore and oppose become visible.
		if (armyLegion__DiplomacyData.RelationType == 2)
		{
			text__relation_info.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1010", false, false).Replace("%1", armyLegion__DiplomacyData.LegionName);
			button__agree.gameObject.SetActive(false);
			button__refuse.gameObject.SetActive(false);
			button__ignore.gameObject.SetActive(true);
			button__oppose.gameObject.SetActive(true);
			return;
		}
		// Types 10 and 20 are text only, like the negative types.
		if (armyLegion__DiplomacyData.RelationType == 10)
		{
			text__relation_info.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1013", false, false).Replace("%1", armyLegion__DiplomacyData.LegionName);
			button__agree.gameObject.SetActive(false);
			button__refuse.gameObject.SetActive(false);
			button__ignore.gameObject.SetActive(false);
			button__oppose.gameObject.SetActive(false);
			return;
		}
		// A RelationType not listed here leaves the row as it was from the previous open.
		if (armyLegion__DiplomacyData.RelationType == 20)
		{
			text__relation_info.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1014", false, false).Replace("%1", armyLegion__DiplomacyData.LegionName);
			button__agree.gameObject.SetActive(false);
			button__refuse.gameObject.SetActive(false);
			button__ignore.gameObject.SetActive(false);
			button__oppose.gameObject.SetActive(false);
		}
	}

	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		// Depends on OnInitWindow having found the four buttons, since each label is a child of
		// its button.
		Image_Agree = button__agree.transform.Find("text__agree").GetComponent<Text>();
		Image_Refuse = button__refuse.transform.Find("text__refuse").GetComponent<Text>();
		Image_Oppose = button__oppose.transform.Find("text__oppose").GetComponent<Text>();
		Image_Ignore = button__ignore.transform.Find("text__ignore").GetComponent<Text>();
	}

	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		SetLanguageImage(Image_Agree, "CommonUI1043", false);
		SetLanguageImage(Image_Refuse, "CommonUI1044", false);
		SetLanguageImage(Image_Oppose, "ArmyUI1060", false);
		SetLanguageImage(Image_Ignore, "ArmyUI1058", false);
	}
}
