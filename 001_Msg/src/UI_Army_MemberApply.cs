/*
 * Shows the list of players applying to join the army, or an empty-state object when there are
 * none. On open it may play a toggle click sound, then reads the applicant dictionary from
 * ClientDateBase and builds rows from the "Widget_UI_ArmyApply_RoleInfo" prefab. Column headers
 * are localized through the language keys.
 */
using DataBaseSpace;
using UnityEngine;
using UnityEngine.UI;

public class UI_Army_MemberApply : UI_Behaviour_Language
{
	private UI_Common_DynamicScroll _memberWantJoinRoleControllerDynamicScroll;

	private GameObject go_None;

	private GameObject go_ApplyList;

	private Text join_Image_Name;

	private Text join_Image_Vip;

	private Text join_Image_Level;

	private Text join_Image_FightingForce;

	protected override void OnInitWindow()
	{
		base.OnInitWindow();
		this._memberWantJoinRoleControllerDynamicScroll = base.transform.Find("ApplyList/ScrollRect_ApplyList").GetComponent<UI_Common_DynamicScroll>();
		this.go_None = base.transform.Find("None").gameObject;
		this.go_ApplyList = base.transform.Find("ApplyList").gameObject;
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		base.OnOpenWindow(objects);
		// canPlaySound comes from the base class and decides whether opening plays the click.
		if (this.canPlaySound)
		{
			AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
		}
		System.Collections.Generic.List<ArmyMemeberData> list = new System.Collections.Generic.List<ArmyMemeberData>(ClientDateBase.Instance().ArmyData.WantJoinArmy__MemeberDictionnary.Values);
		// With zero applicants the None object shows and the list hides.
		bool _haveData = list.Count > 0;
		this.go_None.SetActive(!_haveData);
		this.go_ApplyList.SetActive(_haveData);
		// The scroll is rebuilt only when there is data; with none, earlier rows stay in place but
		// hidden with their parent.
		if (_haveData)
		{
			System.Collections.Generic.List<object> objectList = ConvertHelper.ConverDataToObjList(list);
			this._memberWantJoinRoleControllerDynamicScroll.SetUpdateShow(objectList, "Widget_UI_ArmyApply_RoleInfo", 1f);
		}
	}

	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		// Header labels sit under ApplyList, so they are hidden with it when there are no
		// applicants.
		this.join_Image_Name = base.transform.Find("ApplyList/Grid_InfoTitle/Role_Name/text__word").GetComponent<Text>();
		this.join_Image_Vip = base.transform.Find("ApplyList/Grid_InfoTitle/Role_Vip/text__word").GetComponent<Text>();
		this.join_Image_Level = base.transform.Find("ApplyList/Grid_InfoTitle/Role_Level/text__word").GetComponent<Text>();
		this.join_Image_FightingForce = base.transform.Find("ApplyList/Grid_InfoTitle/Role_FightingForce/text__word").GetComponent<Text>();
	}

	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		this.SetLanguageImage(this.join_Image_Name, "CommonUI1045");
		this.SetLanguageImage(this.join_Image_Vip, "CommonUI1021");
		this.SetLanguageImage(this.join_Image_Level, "RankUI1012");
		this.SetLanguageImage(this.join_Image_FightingForce, "CommonUI1027");
	}
}
