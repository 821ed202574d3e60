/*
 * Skill detail and upgrade popup used by both the hero screen and the pokedex. OpenWindow takes a
 * C_HeroInFo and an optional skill index. It shows the skill description from the base class, the
 * level condition, cost or tip text, and the upgrade button state. Upgrade sends CS_SkillUpgrade.
 * OnInitWindow registers this window for SC_SKILL_UP, so MsgCallBack stores the new level, plays
 * an effect, redraws from fresh hero data and refreshes the property panel's skill dot. Close and
 * confirm notify uihero if set, otherwise _uiPokedex, so one of SetUiHero or SetPokeDex must be
 * called.
 */
using System;
using UnityEngine;
using Msg;
using UnityEngine.UI;
using Tools_UIRelated;
using System.Text;
/// <summary>
/// 技能升级传进去 Hero 和技能的索引
/// </summary>
public class UI_Hero_HeroSkill : UI_Hero_BaseSKillDes
{
    #region 界面组件
    //需要Str转换
    private Text text__upgrade_condition, text__skillTips, text__upgrade_cost, text__skillexp_consumenum;
    //其他
    private Button button__upgrade, button__close;
    /// <summary>
    /// Shown instead of the upgrade cost when the player can't upgrade; it closes the popup like
    /// button__close.
    /// </summary>
    private Button button__confirm;
    /// <summary>
    /// Container for the cost label and amount, shown only when an upgrade is possible.
    /// </summary>
    private GameObject gameObject__UpgradeConsume;
    #endregion

    /// <summary>
    /// Taken from the parent transform, so this popup must sit directly under a
    /// UI_Hero_HeroProperty object.
    /// </summary>
    private UI_Hero_HeroProperty uiHeroHeroProperty;

    /// <summary>
    /// The hero last shown; MsgCallBack uses its Id to apply the server result.
    /// </summary>
    private C_HeroInFo _heroinfo;
    //技能的索引
    private int skillIndex;
    //文字颜色管理
    private Tool_UIButtonController _buttonController = new Tool_UIButtonController();
    private ToolTextColour toolTextColour__skillexp = new ToolTextColour();
    private ToolTextColour toolTextColour__skillTips = new ToolTextColour();
    /// <summary>
    /// Supplies the max-level and can-promote checks used by both display methods.
    /// </summary>
    Controller_Hero_Skill skill_controller;


    //需要在外部设置
    UI_Hero uihero;
    /// <summary>
    /// Used only when uihero is null, i.e. when the popup is opened from the pokedex.
    /// </summary>
    UI_Pokedex _uiPokedex;
    //在设置之后调用
    public void SetUiHero(UI_Hero _uiHero)
    {
        uihero = _uiHero;
    }

    public void SetPokeDex(UI_Pokedex uiPokedex)
    {
        _uiPokedex = uiPokedex;
    }

    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        text__upgrade_condition = base.transform.Find("text__upgrade_condition").GetComponent<Text>();
        text__skillTips = this.transform.Find("text__upgrade_maxdes").GetComponent<Text>();
        text__upgrade_cost = base.transform.Find("UpgradeConsume/text__upgrade_cost").GetComponent<Text>();
        text__skillexp_consumenum = base.transform.Find("UpgradeConsume/text__skillexp_consumenum").GetComponent<Text>();
        gameObject__UpgradeConsume = base.transform.Find("UpgradeConsume").gameObject;
        button__close = base.transform.Find("button__close").GetComponent<Button>();
        button__upgrade = base.transform.Find("button__upgrade").GetComponent<Button>();
        button__confirm = base.transform.Find("button__confirm").GetComponent<Button>();
        uiHeroHeroProperty = base.transform.parent.GetComponent<UI_Hero_HeroProperty>();

        _buttonController.Register(button__upgrade);
        toolTextColour__skillexp.Register(text__skillexp_consumenum);
        toolTextColour__skillTips.Register(text__skillTips);

        UGUI_EventListener.Get(this.button__close.gameObject).onClick = Onclick;
        UGUI_EventListener.Get(this.button__upgrade.gameObject).onClick = Onclick;
        UGUI_EventListener.Get(this.button__confirm.gameObject).onClick = Onclick;

        // Registers this window as the receiver of SC_SKILL_UP replies, which arrive in
        // MsgCallBack.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_SKILL_UP, this);
        skill_controller = ClientControllerCenter.Instance().ClientControllerHero.GetSkillCanUpgradeController();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        _heroinfo = objects[0] as C_HeroInFo;
        // When only the hero is passed, the previous skillIndex is kept. MsgCallBack passes both.
        if (objects.Length > 1)
            skillIndex = (int)objects[1];

        // A null or wrong-typed hero leaves the previous display in place.
        if (_heroinfo == null)
            return;
        //显示技能描述
        SkillInfo info = _heroinfo.SkillInfoList[skillIndex];
        UpdateShowSkillInfo(info);

        ShowIsOwnedTextCondition(_heroinfo, info);

        ShowUpgradeButtonCondition(_heroinfo, info);

        // In pokedex mode, the tip text and the upgrade button are hidden whatever the checks
        // above decided.
        if (uihero == null)
        {
            this.text__skillTips.enabled = false;
            _buttonController.SetActivity(false);
        }
    }

    private void Onclick(GameObject go)
    {
        if (go == this.button__close.gameObject || go == button__confirm.gameObject)
        {
            if (this.uihero != null)
            {
                uihero.DoTween_SetSkillOff();//通知结束
            }
            else
            {
                _uiPokedex.DoTween_SetSkillOff();
            }
        }
        else if (go == this.button__upgrade.gameObject)
        {
            // Ignores clicks while the button controller has disabled the button.
            if (!button__upgrade.enabled)
                return;
            if (!FunctionOpenUtil.CheckFunctionCanOpen("HeroSkill"))
                return;
            CS_SkillUpgrade pack = new CS_SkillUpgrade();
            pack.heroId = _heroinfo.Id;
            pack.skillIndex = skillIndex;
            Session.Send(MsgCode.CS_SKILL_UP, pack);
        }
    }

    /// <summary>
    /// 拥有和未拥有显示技能开启等级
    /// </summary>
    /// <param name="cHeroInFo"></param>
    private void ShowIsOwnedTextCondition(C_HeroInFo cHeroInFo, SkillInfo info)
    {
        // True once the hero level meets the skill's requirement. With SkillUpLimit 20, level 25
        // gives true and the cost is shown; level 15 gives false and the condition text is shown.
        bool isUpLimit = cHeroInFo.HeroLv >= info.SkillUpLimit;
        bool isSkillMax = skill_controller.JudgeIsMax(info);
        bool isFuncOpen = FunctionOpenUtil.CheckFunctionCanOpen("HeroSkill", false);
        // The condition text and the cost block below are complementary for an owned hero with the
        // function unlocked and the skill below max.
        text__upgrade_condition.gameObject.SetActive(cHeroInFo.IsOwned && !isSkillMax && !isUpLimit && isFuncOpen);
        //在没有的时候显示提示，在拥有的时候，当技能满级的时候显示提示
        button__confirm.gameObject.SetActive(!cHeroInFo.IsOwned || (cHeroInFo.IsOwned && isSkillMax != false) || !isFuncOpen);
        // The tip text is visible exactly when the confirm button is.
        text__skillTips.enabled = button__confirm.gameObject.activeSelf; // 操作提示
        gameObject__UpgradeConsume.SetActive(cHeroInFo.IsOwned && !isSkillMax && isUpLimit && isFuncOpen);
        toolTextColour__skillTips.changedTextColor(!(cHeroInFo.IsOwned && isFuncOpen));
        if (!cHeroInFo.IsOwned)
        {
            text__skillTips.text = ResMan.Instance.LoadCSV_Language("HeroSkill1008");
        }
        else
        {
            if (!isFuncOpen)
            {
                text__skillTips.text = FunctionOpenUtil.GetUiFunctionOpenTips("HeroSkill");
                // Returns before the cost texts are set; they are hidden in this case anyway.
                return;
            }
            if (isSkillMax)
            {
                text__skillTips.text = ResMan.Instance.LoadCSV_Language("HeroSkill1009");
            }
            else if (!isUpLimit)
            {
                // Wraps the level requirement in red rich text, then inserts it into the condition
                // sentence. With SkillUpLimit 30, both %1 placeholders end up carrying 30.
                string condition_text = new StringBuilder("<color=#ff1800>").Append(ResMan.Instance.LoadCSV_Language("HeroSkill1006").Replace("%1", info.SkillUpLimit.ToString())).Append("</color>").ToString();
                text__upgrade_condition.text = ResMan.Instance.LoadCSV_Language("HeroSkill1005").Replace("%1", condition_text);
            }
            text__upgrade_cost.text = ResMan.Instance.LoadCSV_Language("HeroSkill1007");
            // SkillUpgradeCost[1] is the amount needed and [0] the item id, as used below, so the
            // cost list needs at least two entries.
            text__skillexp_consumenum.text = info.SkillUpgradeCost[1].ToString();
        }
    }
    /// <summary>
    /// 在条件达到的时候升级按钮是高亮的
    /// </summary>
    private void ShowUpgradeButtonCondition(C_HeroInFo heroInfo, SkillInfo skillInfo)
    {
        // The button is only shown for an owned hero with an unlocked function and a skill below
        // max. Whether it is enabled then depends on the hero level passed to
        // JudgeSkillCanPromote.
        bool adjFunOpen = heroInfo.IsOwned && !skill_controller.JudgeIsMax(skillInfo) && FunctionOpenUtil.CheckFunctionCanOpen("HeroSkill", false);
        if (adjFunOpen)
        {
            _buttonController.Set__IsEnable(skill_controller.JudgeSkillCanPromote(skillInfo, heroInfo.HeroLv));
        }
        else
        {
            _buttonController.SetActivity(false);
        }

        // Colours the cost amount by comparing the needed amount with the bag count of the cost
        // item.
        toolTextColour__skillexp.changedTextColor(skillInfo.SkillUpgradeCost[1], ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(skillInfo.SkillUpgradeCost[0]));
    }


    public override void MsgCallBack(Packet pack)
    {
        SC_SkillUpgrade info = pack.ReadProtobuf<SC_SkillUpgrade>();
        // Applies the new level to the hero and skill index currently shown, not to any id carried
        // in the reply.
        ClientDateBase.Instance().HeroData.UpdataHeroInfo__HeroSkill(_heroinfo.Id, skillIndex, info.skillLv);
        ClientSystem.Instance.GetSystem<System_UIEffect>().ShowUiEffect("UI_effect_009", new Vector3(0, -2.5f, 0), image__skill_icon.gameObject, 1);
        AudioManager.Instance.Play__Sound(MusicEnum.EquipForg, true);

        //刷新界面连带刷新技能红点
        C_HeroInFo heroInfo = ClientDateBase.Instance().HeroData.GetHeroInfoFromHeroID(_heroinfo.Id);
        if (heroInfo == null)
            return;
        // Redraws with the same skill index, which also re-evaluates max level, cost colour and
        // button state.
        OnOpenWindow(heroInfo, skillIndex);
        uiHeroHeroProperty.UpdateSkillCanPromote(heroInfo);
    }


    #region Language Coding
    private Text text__language_upgrade, text__language_confirm;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // Label paths sit under the two buttons; the base class localises the remaining texts.
        text__language_upgrade = base.transform.Find("button__upgrade/text__upgrade").GetComponent<Text>();
        text__language_confirm = base.transform.Find("button__confirm/text__confirm").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__language_confirm, "CommonUI1025");
        SetLanguageImage(text__language_upgrade, "CommonUI1028");
    }
    #endregion

}
