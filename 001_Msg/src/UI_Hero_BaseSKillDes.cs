/*
 * Fills a shared skill-detail panel from a SkillInfo. OnInitWindow finds the child Text and Image
 * components by path once. Subclasses then call UpdateShowSkillInfo, which runs five private
 * updaters that each fill their own widgets from language-table templates or helper descriptions.
 * OnOpenWindow is empty, so nothing is shown until a subclass calls UpdateShowSkillInfo after
 * initialisation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 技能详情Image共用
/// </summary>
public class UI_Hero_BaseSKillDes : UI_Behaviour_Language {
	#region 对应组件
	/// <summary>
	/// These references stay null until OnInitWindow assigns them, and every updater below uses
	/// them.
	/// </summary>
	Text text__skill_name;
	Text text__skilldes;
	Text text__skillType;
	Text text__goalType;
	Text text__skilllevel;
	Text text__skillcold_num;

	protected Image image__skill_icon;
	#endregion

	protected override void OnInitWindow()
	{
		text__skill_name = transform.Find ("Skilldes_upgrade/text__skill_name").GetComponent<Text> ();
		text__skilllevel = transform.Find ("text__skilllevel_des").GetComponent<Text> ();

		text__skilldes = transform.Find ("Skilldes_upgrade/SkillDes/text__skilldes_current").GetComponent<Text> ();
		text__skillcold_num = transform.Find ("text__skillcold_num").GetComponent<Text> ();

		image__skill_icon = transform.Find ("image__skill_icon").GetComponent<Image> ();

		text__goalType = transform.Find ("text__goalType").GetComponent<Text> ();
		text__skillType = transform.Find ("text__skillType").GetComponent<Text> ();
	}



	protected override void OnOpenWindow(params object[] objects)
	{
		
	}

	//基础信息显示
	void UpdateSkillBasicInfo( SkillInfo info)
	{
		
		text__skill_name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language (info.SkillName, false, false);

		image__skill_icon.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite ("Icon/SkillIcon/" +info.SkillIcon );

		// A negative CostMana is shown as 0 (for example, -5 shows "0" and 20 shows "20"). The
		// number replaces %1 in the HeroSkill1003 template.
		int cost = info.CostMana >= 0 ? info.CostMana : 0;
		text__skillcold_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language ("HeroSkill1003", false, false).Replace("%1",cost.ToString());
	}



	//类型
	void UpdateSkillGoalType(SkillInfo info)
	{
		text__goalType.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language ("HeroSkill1002", false, false).Replace ("%1", UI_Behaviour_Helper.GetSkillTypeDes (info,false));
	}

	/// <summary>
	/// 显示技能当前等级
	/// </summary>
	/// <param name="info">Info.</param>
	void UpdateSkillLevelImage(SkillInfo info)
	{

		text__skilllevel.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language ("HeroSkill1001", false, false).Replace("%1",info.SkillLv.ToString());

	}
	/// <summary>
	/// 技能类型
	/// </summary>
	/// <param name="info">Info.</param>
	void UpdateSkillType(SkillInfo info)
	{

		string type = string.Empty;
		// SkillType values 1 to 4 map to the keys SkillType1001 to SkillType1004. Any other value
		// leaves the key as string.Empty, which is still passed to LoadCSV_Language.
		switch (info.SkillType) 
		{
		case 1:
			type = "SkillType1001";
			break;
		case 2:
			type = "SkillType1002";
			break;
		case 3:
			type = "SkillType1003";
			break;
		case 4:
			type = "SkillType1004";
			break;
		}
		text__skillType.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language (type, false, false);
	}

	void UpdateSkillDes(SkillInfo info)
	{
		// A SkillUpLimit of -1 selects the max-level text from GetSkillMaxDes. Any other value
		// uses GetSkillDes.
		text__skilldes.text = info.SkillUpLimit == -1 ? UI_Behaviour_Helper.GetSkillMaxDes (info) : UI_Behaviour_Helper.GetSkillDes (info); 
	}

	/// <summary>
	/// Each updater writes different widgets and reads only info, so the order of these calls does
	/// not change the result.
	/// </summary>
	protected void UpdateShowSkillInfo(SkillInfo info)
	{
		UpdateSkillBasicInfo (info);
		UpdateSkillGoalType (info);
		UpdateSkillLevelImage (info);
		UpdateSkillType (info);
		UpdateSkillDes (info);
	}
}
