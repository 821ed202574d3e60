/*
 * Fills one row of the army member list from an ArmyMemeberData and opens the member action panel
 * when the row is tapped. OnInitWindow finds the row's labels and reaches a fixed number of
 * parents up the hierarchy for UI_Army_Main and the ScrollRect, so the prefab must sit at that
 * depth. OnOpenWindow caches the member that OnClick later passes on.
 */
using System;
using DataBaseSpace;
using Msg;
using UnityEngine;
using UnityEngine.UI;

public class UI_Army_Main_Member_RoleController : UI_Behaviour
{
	private Text text__role_name;

	private Text text__role_vip;

	private Text text__role_level;

	private Image[] images__role_fightingforce;

	private Text text__role_official;

	private Text text__contribution_num;

	private Text text__role_ladderscore;

	private Button m__button;

	private UI_Army_Main uiArmyMain;

	/// <summary>
	/// Set only by OnOpenWindow; a row that is tapped before it is opened with data passes null.
	/// </summary>
	private ArmyMemeberData _cacheArmyMemeberData;

	private ScrollRect m__scrollrect;

	protected override void OnInitWindow()
	{
		this.m__button = base.GetComponent<Button>();
		UGUI_EventListener.Get(this.m__button.gameObject).onClick = OnClick;
		this.text__role_name = base.transform.Find("Grid_RoleInfo/Role_Name/text__role_name").GetComponent<Text>();
		this.text__role_official = base.transform.Find("Grid_RoleInfo/Role_Official/text__role_official").GetComponent<Text>();
		this.text__contribution_num = base.transform.Find("Grid_RoleInfo/Role_Contribution/text__contribution_num").GetComponent<Text>();
		this.text__role_vip = base.transform.Find("Grid_RoleInfo/Role_Vip/text__role_vip").GetComponent<Text>();
		this.text__role_level = base.transform.Find("Grid_RoleInfo/Role_Level/text__role_level").GetComponent<Text>();
		this.text__role_ladderscore = base.transform.Find("Grid_RoleInfo/Role_LadderScore/text__role_ladderscore").GetComponent<Text>();
		this.images__role_fightingforce = base.transform.Find("Grid_RoleInfo/Role_FightingForce/FightingForce").GetComponentsInChildren<Image>(true);
		// Five parents up is taken to be the army main window, two parents up the scroll view; a
		// different nesting makes these lookups fail.
		this.uiArmyMain = base.transform.parent.parent.parent.parent.parent.GetComponent<UI_Army_Main>();
		this.m__scrollrect = base.transform.parent.parent.GetComponent<ScrollRect>();
	}

	private void OnClick(GameObject go)
	{
		// Taps are ignored while the list still moves faster than 5 units vertically, so ending a
		// fling does not open the panel.
		if (go == this.m__button.gameObject && this.m__button.enabled && Math.Abs(this.m__scrollrect.velocity.y) <= 5f)
		{
			this.uiArmyMain.Pop__RoleRelationPanel(this._cacheArmyMemeberData, base.transform);
		}
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		// A null argument list or first entry hides the row.
		if (objects == null || objects[0] == null)
		{
			this.CacheGameObject.SetActive(false);
		}
		else
		{
			ArmyMemeberData member = objects[0] as ArmyMemeberData;
			// An entry of another type leaves the row and its cached member unchanged.
			if (member != null)
			{
				this._cacheArmyMemeberData = member;
				this.text__role_name.text = member.Name;
				this.text__role_official.text = ResMan.Instance.LoadCSV__ArmyOffcial__Name(member.Position);
				this.text__contribution_num.text = member.Contribute.ToString();
				this.text__role_vip.text = member.VipLevel.ToString();
				this.text__role_level.text = member.Level.ToString();
				// Fighting force is drawn across the child images rather than written as text.
				UI_Behaviour_Helper.UpdatePowerShow(this.images__role_fightingforce, member.Capacity);
				this.text__role_ladderscore.text = member.LadderSorce.ToString();
			}
		}
	}
}
