/*
 * Fills a reusable hero detail panel from a C_HeroInFo. OnInitWindow looks up the child widgets by
 * path, and OnOpenWindow loads the icon and frame, then sets experience, level, stars and power.
 * OnOpenWindow can also play an effect when power changed, and Reset blanks the panel. The child
 * paths given to transform.Find must match the prefab, or GetComponent is called on a null
 * transform.
 */
using Config;
using Logic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 英雄的详细信息展示，是一个可重复使用UI
/// </summary>
public class UI_Hero_HeroInfo : UI_Behaviour_Language
{
    Slider slider__hero_exp;                //英雄经验条
    Image image__heroicon;                  //英雄头像
    Image image__iconframe_green;           //英雄头像框
    Text text__hero_level;                  //英雄等级
    Image[] image__herostars;               //英雄星级
    Image[] image__powers;                  //英雄战斗力

    /// <summary>
    /// Becomes null when objects[0] is not a C_HeroInFo; the panel then keeps whatever it showed
    /// before.
    /// </summary>
    C_HeroInFo cHeroInFo;                   //英雄信息
    protected override void OnInitWindow()
    {
        slider__hero_exp = transform.Find("slider__hero_exp").GetComponent<Slider>();

        image__heroicon = transform.Find("IconMask/image__heroicon").GetComponent<Image>();

        image__herostars = transform.Find("Stars").GetComponentsInChildren<Image>(true);

        image__iconframe_green = transform.Find("image__iconframe_green").GetComponent<Image>();

        text__hero_level = transform.Find("HeroLevelFrame/text__hero_level").GetComponent<Text>();


        image__powers = transform.Find("FightingForce").GetComponentsInChildren<Image>(true);

        // Looked up here with the other widgets but declared in the language region, where
        // UpdateShowLanguage writes its localized label.
        text__fightingForce = transform.Find("text__fightingForce").GetComponent<Text>();

    }

    /// <summary>
    /// Expects the hero in objects[0] and an optional bool in objects[1]. The experience bar is
    /// HeroEXP divided by the LoadCSV_HeroExp value for HeroLv, so 150 against 600 shows 0.25.
    /// </summary>
    protected override void OnOpenWindow(params object[] objects)
    {
        cHeroInFo = objects[0] as C_HeroInFo;
        if (cHeroInFo == null) { return; }
        // When the second argument is absent, the power-change check runs.
        bool needcheckUpgrade = true;
        if (objects.Length > 1)
        {
            needcheckUpgrade = (bool)objects[1];
        }
        //加载英雄头像
        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync(GamePathUtil.GetHeroIconPath(cHeroInFo.Id), image__heroicon);
        //英雄经验
        slider__hero_exp.value = (float)cHeroInFo.HeroEXP / (float)SingletonGeneric<ResMan>.Instance.LoadCSV_HeroExp(cHeroInFo.HeroLv);
        //英雄等级
        text__hero_level.text = cHeroInFo.HeroLv.ToString();
        //英雄星级
        UI_Behaviour_Helper.UpdateStarShow(cHeroInFo.HeroStar, image__herostars, cHeroInFo.HeroColor);
        //更新战力
        var newFightPower = cHeroInFo.HeroPower;
        UpdateFightForce(newFightPower);
        //显示战力变化
        if (needcheckUpgrade)
        {
            // The effect plays only when LastPower differs from HeroPower, and it is attached to
            // the first power image.
            if (cHeroInFo.LastPower != newFightPower)
            {
                ClientSystem.Instance.GetSystem<System_UIEffect>().ShowUiEffect("UI_effect_011", Vector3.zero, image__powers[0].gameObject, -100);
            }
        }

        //加载英雄头像框
        SingletonGeneric<ResMan>.Instance.LoadHeroFrameColor(cHeroInFo.HeroColor, image__iconframe_green);
    }

    /// <summary>
    /// 更新战力显示
    /// </summary>
    void UpdateFightForce(int num)
    {
        UI_Behaviour_Helper.UpdatePowerShow(image__powers, num);
    }

    /// <summary>
    /// Puts the panel in an empty state. InitWindow is called first so the widget fields used below
    /// are looked up even if the panel was never opened. The icon is then hidden, the bar and level
    /// are cleared, and power is passed -1.
    /// </summary>
    public void Reset()
    {
        InitWindow();
        image__heroicon.enabled = false;
        slider__hero_exp.value = 0;
        text__hero_level.text = string.Empty;

        UI_Behaviour_Helper.UpdateStarShow(0, image__herostars, 2);   //只有白一星
        UpdateFightForce(-1);
    }
    #region 多语言
    Text text__fightingForce;               //战斗力提示
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__fightingForce, "CommonUI1027");
    }
    #endregion
}
