/*
 * Lists every member of the player's army in a scrolling view and fills its localized column
 * headers. On each open it scrolls to the top and rebuilds the rows from ClientDateBase's member
 * dictionary using the "Widget_UI_ArmyMember_RoleInfo" prefab. Any scroll movement asks
 * UI_Army_Main to reset its pop panel, so SetUiArmy has to be called before the list first
 * scrolls.
 */
using System.Collections.Generic;
using DataBaseSpace;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UI_Army_Member : UI_Behaviour_Language
{
	/// <summary>
	/// The same child object holds both this scroll helper and the ScrollRect below.
	/// </summary>
	private UI_Common_DynamicScroll _memberDynamicScroll;

	private ScrollRect ScrollRect_MemberList;

	private UI_Army_Main uiArmyMain;

	private Text Image_Name;

	private Text Image_Official;

	private Text Image_Contribution;

	private Text Image_Vip;

	private Text Image_Level;

	private Text Image_LadderScore;

	private Text Image_FightingForce;

	public void SetUiArmy(UI_Army_Main uiArmy)
	{
		this.uiArmyMain = uiArmy;
	}

	protected override void OnInitWindow()
	{
		this._memberDynamicScroll = base.transform.Find("MemberList/ScrollRect_MemberList").GetComponent<UI_Common_DynamicScroll>();
		this.ScrollRect_MemberList = base.transform.Find("MemberList/ScrollRect_MemberList").GetComponent<ScrollRect>();
		// Runs on every scroll change, including the position reset in OnOpenWindow, so uiArmyMain
		// must be set before opening.
		this.ScrollRect_MemberList.onValueChanged.AddListener(delegate(Vector2 vector2)
		{
			this.uiArmyMain.ResetPopPanel();
		});
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		// 1 is the top in normalized scroll terms, so each open starts at the first row.
		this.ScrollRect_MemberList.verticalNormalizedPosition = 1f;
		// Rows follow the dictionary's value order; no sorting is applied here.
		List<ArmyMemeberData> _memberLists = new List<ArmyMemeberData>(ClientDateBase.Instance().ArmyData.MemberDictionnary.Values);
		List<object> objectList = ConvertHelper.ConverDataToObjList(_memberLists);
		// The row prefab name and the 1f argument are passed on to the dynamic scroll.
		this._memberDynamicScroll.SetUpdateShow(objectList, "Widget_UI_ArmyMember_RoleInfo", 1f);
	}

	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		// Seven header labels sit in the same Grid_InfoTitle layout as the row columns.
		this.Image_Name = base.transform.Find("MemberList/Grid_InfoTitle/Role_Name/text__word").GetComponent<Text>();
		this.Image_Official = base.transform.Find("MemberList/Grid_InfoTitle/Role_Official/text__word").GetComponent<Text>();
		this.Image_Contribution = base.transform.Find("MemberList/Grid_InfoTitle/Role_Contribution/text__word").GetComponent<Text>();
		this.Image_Vip = base.transform.Find("MemberList/Grid_InfoTitle/Role_Vip/text__word").GetComponent<Text>();
		this.Image_Level = base.transform.Find("MemberList/Grid_InfoTitle/Role_Level/text__word").GetComponent<Text>();
		this.Image_LadderScore = base.transform.Find("MemberList/Grid_InfoTitle/Role_LadderScore/text__word").GetComponent<Text>();
		this.Image_FightingForce = base.transform.Find("MemberList/Grid_InfoTitle/Role_FightingForce/text__word").GetComponent<Text>();
	}

	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		this.SetLanguageImage(this.Image_Name, "CommonUI1045");
		this.SetLanguageImage(this.Image_Official, "ArmyUI1035");
		this.SetLanguageImage(this.Image_Contribution, "ArmyUI1047");
		this.SetLanguageImage(this.Image_Vip, "CommonUI1021");
		this.SetLanguageImage(this.Image_Level, "RankUI1012");
		this.SetLanguageImage(this.Image_LadderScore, "ArmyUI1048");
		this.SetLanguageImage(this.Image_FightingForce, "CommonUI1027");
	}
}
