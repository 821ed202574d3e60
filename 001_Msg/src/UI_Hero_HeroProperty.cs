/*
 * Shows a hero's stats, growth values, four skill slots and localized labels. OnInitWindow binds
 * the widgets by path and OnOpenWindow fills them from a C_HeroInFo. Selecting skill slot n (0 to
 * 3) plays a tween on whichever owner was registered, UI_Hero or else UI_Pokedex, and opens the
 * skill detail window with the stored hero and that index. The question button works the same way
 * for the property tips. OnInitWindow hands the current UI_Hero to the tips, so SetUiHero has to
 * run before initialization for the tips to receive it.
 */
using UnityEngine.UI;
using UnityEngine;

public class UI_Hero_HeroProperty : UI_Behaviour_Language
{
    /// <summary>
    /// Opens the property tips through OnClick, which is assigned in OnInitWindow.
    /// </summary>
    Button button_question;

	Image image__skill_icon1;
	Image image__skill_icon2;
	Image image__skill_icon3;
	Image image__skill_icon4;
	/// <summary>
	/// Icons in slot order: index i shows info.SkillInfoList[i] and sits under toggle i, whose
	/// listener passes i to OnToggleValueChanged.
	/// </summary>
	Image[] image_skillArrary;

	Image image__skillPromote_1;
	Image image__skillPromote_2;
	Image image__skillPromote_3;
	Image image__skillPromote_4;
	/// <summary>
	/// Upgrade badges in the same slot order as image_skillArrary; UpdateSkillCanPromote sets each
	/// one's enabled flag.
	/// </summary>
	Image[] image_promoteArrary;

	Toggle Toggle__skill1;
	Toggle Toggle__skill2;
	Toggle Toggle__skill3;
	Toggle Toggle__skill4;
	/// <summary>
	/// Used only by ResetToggles to clear the skill selection.
	/// </summary>
	ToggleGroup skillToggleGroup;

	Text text__hp_num;
	
	Text text__atk_num;

	Text text__def_num;

	Text text__matk_num;

	Text text__mdef_num;

	Text text__speed_num;

	Text text__dodge_num;

	Text text__hit_num;

	Text text__crit_num;

	Text text__tough_num;

	Text text__critadd_num;

	Text text__critred_num;

	Text text__atkdamageadd_num;

	Text text__atkdamagered_num;

	Text text__matkdamageadd_num;

	Text text__matkdamagered_num;

	Text text__finaldamageadd_num;

	Text text__finaldamagered_num;

	Text text__damageabsorb_num;

	Text text__damagebounce_num;

	Text text__hpgrouth_num;

	Text text__atkgrouth_num;

	Text text__defgrouth_num;

	Text text__matkgrouth_num;

	Text text__mdefgrouth_num;

	Text text__speedgrouth_num;

	/// <summary>
	/// Graphic under the growth section's mask; OnOpenWindow passes it info.PropertyTrend.
	/// </summary>
	UIClient__Tool_Graphic _propertyVerterx;

	UI_Hero_HeroSkill _heroSkill;

	/// <summary>
	/// Stays null when the prefab has no UI_Hero_ProperyTips child; OnClick checks for that.
	/// </summary>
	UI_Hero_PropertyTips _propertyTips;
	public UI_Hero_PropertyTips UiHeroPropertyTips { get { return _propertyTips; } }

	UI_Hero _uiHero;
	UI_Pokedex _uiPokedex;

	/// <summary>
	/// Last hero passed to OnOpenWindow, later handed to the skill window. An open with no
	/// arguments keeps the previous hero. An open whose first argument is not a C_HeroInFo sets it
	/// to null.
	/// </summary>
	C_HeroInFo info = null;

	/// <summary>
	/// When this is set, clicks and skill selection tween on this UI_Hero; when it is null they
	/// fall through to the pokedex.
	/// </summary>
	public void SetUiHero(UI_Hero _uiHero)
	{
		this._uiHero = _uiHero;
	}

	public void SetPokeDex(UI_Pokedex uiPokedex)
	{
		_uiPokedex = uiPokedex;
	}

	/// <summary>
	/// Every lookup is relative to this transform, so a renamed or moved node makes Find return
	/// null and the GetComponent call after it throw. The skill listeners react only to a toggle
	/// turning on. Toggles switched off by the group or by ResetToggles therefore never reopen the
	/// skill window.
	/// </summary>
	protected override void OnInitWindow ()
	{
        _heroSkill = transform.Find("UI_SkillLevelup_SkillInfo").GetComponent<UI_Hero_HeroSkill>();

        image__skill_icon1 = transform.Find("toggle__skill1/IconMask/image__skill_icon").GetComponent<Image>();
		image__skill_icon2 = transform.Find("toggle__skill2/IconMask/image__skill_icon").GetComponent<Image>();
		image__skill_icon3 = transform.Find("toggle__skill3/IconMask/image__skill_icon").GetComponent<Image>();
		image__skill_icon4 = transform.Find("toggle__skill4/IconMask/image__skill_icon").GetComponent<Image>();
		image_skillArrary = new Image[] {image__skill_icon1,image__skill_icon2,image__skill_icon3,image__skill_icon4};

		image__skillPromote_1 = transform.Find("toggle__skill1/image__equippromote").GetComponent<Image>();
		image__skillPromote_2 = transform.Find("toggle__skill2/image__equippromote").GetComponent<Image>();
		image__skillPromote_3 = transform.Find("toggle__skill3/image__equippromote").GetComponent<Image>();
		image__skillPromote_4 = transform.Find("toggle__skill4/image__equippromote").GetComponent<Image>();
		image_promoteArrary = new Image[] {image__skillPromote_1,image__skillPromote_2,image__skillPromote_3,image__skillPromote_4};

		Toggle__skill1 = transform.Find("toggle__skill1").GetComponent<Toggle>();
		Toggle__skill2 = transform.Find("toggle__skill2").GetComponent<Toggle>();
		Toggle__skill3 = transform.Find("toggle__skill3").GetComponent<Toggle>();
		Toggle__skill4 = transform.Find("toggle__skill4").GetComponent<Toggle>();
		skillToggleGroup = transform.Find("Toggle_group").GetComponent<ToggleGroup>();

		text__hp_num = GetTextComponent("BasicProperty/Property_Hp/text__hp_num");
		text__atk_num = GetTextComponent("BasicProperty/Property_Atk/text__atk_num");
		text__def_num = GetTextComponent("BasicProperty/Property_Def/text__def_num");
		text__matk_num = GetTextComponent("BasicProperty/Property_Matk/text__matk_num");
		text__mdef_num = GetTextComponent("BasicProperty/Property_Mdef/text__mdef_num");
		// The speed value lives under Property_Speed but in a node named text__Mana_num, so that
		// exact name must be kept.
		text__speed_num = GetTextComponent("BasicProperty/Property_Speed/text__Mana_num");
		text__dodge_num = GetTextComponent("BasicProperty/Property_Dodge/text__dodge_num");
		text__hit_num = GetTextComponent("BasicProperty/Property_Hit/text__hit_num");
		text__crit_num = GetTextComponent("BasicProperty/Property_Crit/text__crit_num");
		text__tough_num = GetTextComponent("BasicProperty/Property_Tough/text__tough_num");

		text__critadd_num = GetTextComponent("AdvancedProperty/Property_CritAdd/text__critadd_num");
		text__critred_num = GetTextComponent("AdvancedProperty/Property_CritRed/text__critred_num");
		text__atkdamageadd_num = GetTextComponent("AdvancedProperty/Property_AtkDamageAdd/text__atkdamageadd_num");
		text__atkdamagered_num = GetTextComponent("AdvancedProperty/Property_AtkDamageRed/text__atkdamagered_num");
		text__matkdamageadd_num = GetTextComponent("AdvancedProperty/Property_MatkDamageAdd/text__matkdamageadd_num");
		text__matkdamagered_num = GetTextComponent("AdvancedProperty/Property_MatkDamageRed/text__matkdamagered_num");
		text__finaldamageadd_num = GetTextComponent("AdvancedProperty/Property_FinalDamageAdd/text__finaldamageadd_num");
		text__finaldamagered_num = GetTextComponent("AdvancedProperty/Property_FinalDamageRed/text__finaldamagered_num");
		text__damageabsorb_num = GetTextComponent("AdvancedProperty/Property_DamageAbsorb/text__damageabsorb_num");
		text__damagebounce_num = GetTextComponent("AdvancedProperty/Property_DamageBounce/text__damagebounce_num");

		text__hpgrouth_num = GetTextComponent("PropertyGrouth/PropertyGrouth_Hp/text__hpgrouth_num");
		text__atkgrouth_num = GetTextComponent("PropertyGrouth/PropertyGrouth_Atk/text__atkgrouth_num");
		text__defgrouth_num = GetTextComponent("PropertyGrouth/PropertyGrouth_Def/text__defgrouth_num");
		text__matkgrouth_num = GetTextComponent("PropertyGrouth/PropertyGrouth_Matk/text__matkgrouth_num");
		text__mdefgrouth_num = GetTextComponent("PropertyGrouth/PropertyGrouth_Mdef/text__mdefgrouth_num");
		text__speedgrouth_num = GetTextComponent("PropertyGrouth/PropertyGrouth_Speed/text__speedgrouth_num");

		// Spelled out with the full ScrollRect/Property prefix instead of going through
		// GetTextComponent, because this is not a Text.
		_propertyVerterx = transform.Find("ScrollRect/Property/PropertyGrouth/image__propertytrend_mask").GetComponent<UIClient__Tool_Graphic>();

        button_question = transform.Find("button_question").GetComponent<Button>();
        // Assigned with =, not +=, so it replaces any handler already on this listener rather than
        // adding to it.
        UGUI_EventListener.Get(button_question.gameObject).onClick = OnClick;

        Transform trans = transform.Find("UI_Hero_ProperyTips");
        if (trans)
        {
            _propertyTips = trans.GetComponent<UI_Hero_PropertyTips>();
            // Passes _uiHero as it is at this moment. A later SetUiHero call does not reach the
            // tips.
            UiHeroPropertyTips.SetUiHero(_uiHero);
        }
		Toggle__skill1.onValueChanged.AddListener((bool arg0) => {
			if (arg0)
			{
				OnToggleValueChanged(0);
			}
		});

		Toggle__skill2.onValueChanged.AddListener((bool arg0) => {
			if (arg0)
			{
				OnToggleValueChanged(1);
			}
		});

		Toggle__skill3.onValueChanged.AddListener((bool arg0) => {
			if (arg0)
			{
				OnToggleValueChanged(2);
			}
		});

		Toggle__skill4.onValueChanged.AddListener((bool arg0) => {
			if (arg0)
			{
				OnToggleValueChanged(3);
			}
		});
	}

    /// <summary>
    /// Opens the tips if they exist, then tweens on the hero window, or on the pokedex when no hero
    /// window was set. One of the two must have been registered.
    /// </summary>
    void OnClick(GameObject go)
    {
        if (_propertyTips != null)
        {
            _propertyTips.OpenWindow();
        }

        if (_uiHero == null)
        {
            _uiPokedex.DoTween_OpenPropertyTips();
        }
        else
        {
            _uiHero.DoTween_OpenPropertyTips();
        }

    }
	
	/// <summary>
	/// objects[0] is the hero, and any second argument only means "keep the current skill
	/// selection". For example, Open(info) clears the toggles, while Open(info, x) leaves them. A
	/// null or empty call clears the toggles and returns without touching any text.
	/// </summary>
	protected override void OnOpenWindow (params object[] objects)
	{
		if (objects == null || objects.Length <= 1)
		{
			ResetToggles();
		}

		if (objects == null || objects.Length == 0)
		{
			return;
		}

		// as yields null for anything that is not a C_HeroInFo. The method then returns with info
		// cleared and the old values still showing.
		info = objects[0] as C_HeroInFo;

		if (info == null)
		{
			return;
		}

		UpdateHeroProperty(info);

		UpdateSkillIcon(info);

		UpdateSkillCanPromote(info);

		// Growth trend drawing; runs last, after the text and skill slots are filled.
		_propertyVerterx.SetUpdateShow(info.PropertyTrend);
    }

	/// <summary>
	/// Paths here are relative to ScrollRect/Property, unlike GetText, which takes a path from this
	/// transform.
	/// </summary>
	Text GetTextComponent(string addres)
	{
		return transform.Find("ScrollRect/Property/"+ addres).GetComponent<Text>();
	}

	/// <summary>
	/// postion is the slot index 0 to 3 from the toggle listeners. The implicit bool test on
	/// _uiHero treats a destroyed UI_Hero as absent, so the pokedex is used instead.
	/// </summary>
	void OnToggleValueChanged(int postion)
	{
        if (_uiHero)
        {
            _uiHero.DoTween_SetSkillOn();
        }
        else
        {
            _uiPokedex.DoTween_SetSkillOn();
        }
		
		// Sends the stored info, which is null if the last open carried no hero.
		_heroSkill.OpenWindow(info,postion);
	}


	/// <summary>
	/// Hides every icon and badge and clears the selection. The loops read the arrays assigned in
	/// OnInitWindow, so InitWindow is called before them.
	/// </summary>
	public void Reset()
	{
		InitWindow();

		for (int i = 0; i < image_skillArrary.Length; i++)
		{
			image_skillArrary[i].enabled = false;
		}

		for (int i = 0; i < image_promoteArrary.Length; i++)
		{
			image_promoteArrary[i].enabled = false;
		}
		
		ResetToggles();
	}

	/// <summary>
	/// Does nothing while this object is inactive. Switch-off is allowed only for the clear, then
	/// disabled again, so users cannot deselect the chosen skill afterwards. Toggles turned off
	/// here send false, which the listeners ignore.
	/// </summary>
	public void ResetToggles()
	{
		if (!gameObject.activeSelf) return;
		skillToggleGroup.allowSwitchOff = true;
		skillToggleGroup.SetAllTogglesOff();
		skillToggleGroup.allowSwitchOff = false;
	}

	/// <summary>
	/// Base stats and growth values are cast to int, which drops the fraction (1234.9 shows
	/// "1234"). Percentage stats are stored in thousandths, so 5500 / 1000f = 5.5 shows "5.5%".
	/// "f1" rounds to one decimal and uses the current culture's decimal separator.
	/// </summary>
	void UpdateHeroProperty(C_HeroInFo info)
	{

		text__hp_num.text =((int)info.Hp).ToString();
		text__atk_num.text =((int)info.Atk).ToString();
		text__def_num.text =((int)info.Def).ToString();
		text__matk_num.text =((int)info.Matk).ToString();
		text__mdef_num.text =((int)info.Mdef).ToString();
		text__speed_num.text =((int)info.Speed).ToString();

		text__hpgrouth_num.text =((int)info.HPTalent).ToString();
		text__atkgrouth_num.text =((int)info.AtkTalent).ToString();
		text__defgrouth_num.text =((int)info.DefTalent).ToString();
		text__matkgrouth_num.text = ((int)info.MatkTalent).ToString();
		text__mdefgrouth_num.text =((int)info.MdefTalent).ToString();
		text__speedgrouth_num.text =((int)info.SpeedTalent).ToString();

		text__dodge_num.text =(info.Dodge / 1000f).ToString("f1") + "%";
		text__hit_num.text =(info.Hit / 1000f).ToString("f1") + "%";
		text__crit_num.text =(info.Crit / 1000f).ToString("f1") + "%";
		text__tough_num.text =(info.Tough/ 1000f).ToString("f1") + "%";

		text__critadd_num.text =(info.CritAdd / 1000f).ToString("f1") + "%";
		text__critred_num.text =(info.CritRed / 1000f).ToString("f1") + "%";
		text__atkdamageadd_num.text =(info.AtkDamageAdd / 1000f).ToString("f1") + "%";
		text__atkdamagered_num.text =(info.AtkDamageRed / 1000f).ToString("f1") + "%";
		text__matkdamageadd_num.text =(info.MatkDamageAdd / 1000f).ToString("f1") + "%";
		text__matkdamagered_num.text =(info.MatkDamageRed / 1000f).ToString("f1") + "%";
		text__finaldamageadd_num.text =(info.FinalDamageAdd / 1000f).ToString("f1") + "%";
		text__finaldamagered_num.text =(info.FinalDamageRed / 1000f).ToString("f1") + "%";
		text__damageabsorb_num.text =(info.DamageAbsorb / 1000f).ToString("f1") + "%";
		text__damagebounce_num.text =(info.DamageBounce / 1000f).ToString("f1") + "%";
	}

	/// <summary>
	/// Loads each sprite asynchronously from the SkillIcon folder by the skill's SkillIcon name, so
	/// icons appear after this returns. SkillInfoList needs at least four entries, or indexing
	/// throws.
	/// </summary>
	void UpdateSkillIcon(C_HeroInFo info)
    {
		for (int i = 0; i < image_skillArrary.Length; i++)
		{
			SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/Icon/SkillIcon/"+info.SkillInfoList[i].SkillIcon, image_skillArrary[i], null);
		}
    }

	/// <summary>
	/// Public so callers can refresh the badges alone. Each badge is shown when the hero
	/// controller's upgrade check says that slot's skill can be promoted at the hero's current
	/// level. It also reads four SkillInfoList entries.
	/// </summary>
	public void UpdateSkillCanPromote(C_HeroInFo info)
	{
		for (int i = 0; i < image_promoteArrary.Length; i++)
		{
			image_promoteArrary[i].enabled = ClientControllerCenter.Instance().ClientControllerHero.GetSkillCanUpgradeController().JudgeSkillCanPromote(info.SkillInfoList[i], info.HeroLv);
		}
	}

	/// <summary>
	/// Section headings found in OnInitLanguageComponent and filled in UpdateShowLanguage.
	/// </summary>
	Text text__propertyGrouth;
	Text text__basicProperty;
	Text text__advancedProperty;
	Text text__skill;

	#region 属性类型
	/// <summary>
	/// Label Texts are separate nodes from the value Texts bound in OnInitWindow. For example,
	/// text__hp_basic is Property_Hp/text__hp, while the number is Property_Hp/text__hp_num.
	/// </summary>
	Text text__hp;

	Text text__atk;

	Text text__matk;

	Text text__mdef;

	Text text__def;

	Text text__speed;

	Text text__hpGrouth;

	Text text__atkGrouth;

	Text text__matkGrouth;

	Text text__mdefGrouth;

	Text text__defGrouth;

	Text text__speedGrouth;

	Text text__hp_basic;

	Text text__speed_basic;

	Text text__atk_basic;

	Text text__def_basic;

	Text text__matk_basic;

	Text text__mdef_basic;

	Text text__dodge_basic;

	Text text__hit_basic;

	Text text__crit_basic;

	Text text__tough_basic;

	Text text__critAdd_advanced;

	Text text__critRed_advanced;

	Text text__atkDamageAdd_advanced;

	Text text__atkDamageRed_advanced;

	Text text__matkDamageAdd_advanced;

	Text text__matkDamageRed_advanced;

	Text text__finalDamageAdd_advanced;

	Text text__finalDamageRed_advanced;

	Text text__damageAbsorb_advanced;

	Text text__damageBounce_advanced;

    /// <summary>
    /// Takes the full path from this transform, so callers write the ScrollRect/Property prefix
    /// themselves.
    /// </summary>
    private Text GetText(string str)
    {
        return transform.Find(str).GetComponent<Text>();
    }
	#endregion
	/// <summary>
	/// Runs base first, then binds every heading and label that UpdateShowLanguage fills. The
	/// growth-section labels sit directly under PropertyGrouth, while their per-row labels sit
	/// inside the PropertyGrouth_* rows.
	/// </summary>
	protected override void OnInitLanguageComponent()
    {
		base.OnInitLanguageComponent();

		text__propertyGrouth = transform.Find("text__propertyGrouth").GetComponent<Text>();
		text__basicProperty = transform.Find("text__basicProperty").GetComponent<Text>();
		text__advancedProperty = transform.Find("text__advancedProperty").GetComponent<Text>();
		text__skill = transform.Find("TitleFrame_skill/text__skill").GetComponent<Text>();

		text__atk = GetText("ScrollRect/Property/PropertyGrouth/text__atk");

		text__matk = GetText("ScrollRect/Property/PropertyGrouth/text__matk");

		text__mdef = GetText("ScrollRect/Property/PropertyGrouth/text__mdef");

		text__def = GetText("ScrollRect/Property/PropertyGrouth/text__def");

		text__hp = GetText("ScrollRect/Property/PropertyGrouth/text__hp");

		text__speed = GetText("ScrollRect/Property/PropertyGrouth/text__speed");

		text__hpGrouth = GetText("ScrollRect/Property/PropertyGrouth/PropertyGrouth_Hp/text__hpGrouth");

		text__atkGrouth = GetText("ScrollRect/Property/PropertyGrouth/PropertyGrouth_Atk/text__atkGrouth");

		text__defGrouth = GetText("ScrollRect/Property/PropertyGrouth/PropertyGrouth_Def/text__defGrouth");

		text__matkGrouth = GetText("ScrollRect/Property/PropertyGrouth/PropertyGrouth_Matk/text__matkGrouth");

		text__mdefGrouth = GetText("ScrollRect/Property/PropertyGrouth/PropertyGrouth_Mdef/text__mdefGrouth");

		text__speedGrouth = GetText("ScrollRect/Property/PropertyGrouth/PropertyGrouth_Speed/text__speedGrouth");

		text__hp_basic = GetText("ScrollRect/Property/BasicProperty/Property_Hp/text__hp");

		text__speed_basic = GetText("ScrollRect/Property/BasicProperty/Property_Speed/text__speed");

		text__atk_basic = GetText("ScrollRect/Property/BasicProperty/Property_Atk/text__atk");

		text__def_basic = GetText("ScrollRect/Property/BasicProperty/Property_Def/text__def");

		text__matk_basic = GetText("ScrollRect/Property/BasicProperty/Property_Matk/text__matk");

		text__mdef_basic = GetText("ScrollRect/Property/BasicProperty/Property_Mdef/text__mdef");

		text__dodge_basic = GetText("ScrollRect/Property/BasicProperty/Property_Dodge/text__dodge");

		text__hit_basic = GetText("ScrollRect/Property/BasicProperty/Property_Hit/text__hit");

		text__crit_basic = GetText("ScrollRect/Property/BasicProperty/Property_Crit/text__crit");

		text__tough_basic = GetText("ScrollRect/Property/BasicProperty/Property_Tough/text__tough");

		text__critAdd_advanced = GetText("ScrollRect/Property/AdvancedProperty/Property_CritAdd/text__critAdd");

		text__critRed_advanced = GetText("ScrollRect/Property/AdvancedProperty/Property_CritRed/text__critRed");

		text__atkDamageAdd_advanced = GetText("ScrollRect/Property/AdvancedProperty/Property_AtkDamageAdd/text__atkDamageAdd");

		text__atkDamageRed_advanced = GetText("ScrollRect/Property/AdvancedProperty/Property_AtkDamageRed/text__atkDamageRed");

		text__matkDamageAdd_advanced = GetText("ScrollRect/Property/AdvancedProperty/Property_MatkDamageAdd/text__matkDamageAdd");

		text__matkDamageRed_advanced = GetText("ScrollRect/Property/AdvancedProperty/Property_MatkDamageRed/text__matkDamageRed");

		text__finalDamageAdd_advanced = GetText("ScrollRect/Property/AdvancedProperty/Property_FinalDamageAdd/text__finalDamageAdd");

		text__finalDamageRed_advanced = GetText("ScrollRect/Property/AdvancedProperty/Property_FinalDamageRed/text__finalDamageRed");

		text__damageAbsorb_advanced = GetText("ScrollRect/Property/AdvancedProperty/Property_DamageAbsorb/text__damageAbsorb");

		text__damageBounce_advanced = GetText("ScrollRect/Property/AdvancedProperty/Property_DamageBounce/text__damageBounce");
    }

    /// <summary>
    /// Gives each label its text key after the base update. The third argument is true only for the
    /// six labels directly under PropertyGrouth and false for the headings, row labels, basic and
    /// advanced labels.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
		base.UpdateShowLanguage();

		SetLanguageImage(text__basicProperty, "HeroUI1014", false);
		SetLanguageImage(text__advancedProperty, "HeroUI1015", false);
		SetLanguageImage(text__propertyGrouth, "HeroUI1013", false);
		SetLanguageImage(text__skill, "HeroUI1044", false);

		SetLanguageImage(text__hp, "HeroUI1022", true);
		SetLanguageImage(text__atk, "HeroUI1024", true);
		SetLanguageImage(text__def, "HeroUI1025", true);
		SetLanguageImage(text__matk, "HeroUI1026", true);
		SetLanguageImage(text__mdef, "HeroUI1027", true);
		SetLanguageImage(text__speed, "HeroUI1023", true);

		SetLanguageImage(text__hpGrouth, "HeroUI1016", false);
		SetLanguageImage(text__atkGrouth, "HeroUI1018", false);
		SetLanguageImage(text__defGrouth, "HeroUI1019", false);
		SetLanguageImage(text__matkGrouth, "HeroUI1020", false);
		SetLanguageImage(text__mdefGrouth, "HeroUI1021", false);
		SetLanguageImage(text__speedGrouth, "HeroUI1017", false);

		// The advanced labels take the keys Property12 to Property21 in the same order as their
		// rows.
		SetLanguageImage(text__critAdd_advanced, "Property12", false);
		SetLanguageImage(text__critRed_advanced, "Property13", false);
		SetLanguageImage(text__atkDamageAdd_advanced, "Property14", false);
		SetLanguageImage(text__atkDamageRed_advanced, "Property15", false);
		SetLanguageImage(text__matkDamageAdd_advanced, "Property16", false);
		SetLanguageImage(text__matkDamageRed_advanced, "Property17", false);
		SetLanguageImage(text__finalDamageAdd_advanced, "Property18", false);
		SetLanguageImage(text__finalDamageRed_advanced, "Property19", false);
		SetLanguageImage(text__damageAbsorb_advanced, "Property20", false);
		SetLanguageImage(text__damageBounce_advanced, "Property21", false);

		// Basic labels use Property3 to Property11, except speed, which takes Property22.
		SetLanguageImage(text__hp_basic, "Property3", false);

		SetLanguageImage(text__speed_basic, "Property22", false);
		SetLanguageImage(text__atk_basic, "Property4", false);
		SetLanguageImage(text__def_basic, "Property5", false);
		SetLanguageImage(text__matk_basic, "Property6", false);
		SetLanguageImage(text__mdef_basic, "Property7", false);
		SetLanguageImage(text__dodge_basic, "Property8", false);
		SetLanguageImage(text__hit_basic, "Property9", false);
		SetLanguageImage(text__crit_basic, "Property10", false);
		SetLanguageImage(text__tough_basic, "Property11", false);
	}
}
