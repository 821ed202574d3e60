/*
 * Shows a hero's icon and experience progress, and SetUpdateShow needs Awake to have cached both
 * components first. The bar is current exp over the exp the level requires, so 50 of 200 gives
 * 0.25.
 */
using UI_Enum;
using UnityEngine;
using UnityEngine.UI;

public class UI_Battlefield_Settle_Hero: MonoBehaviour
{
	Image image__hero_icon;

	Slider slider__hero_exp;

	void Awake()
	{
		this.image__hero_icon = this.transform.Find("IconMask/image__hero_icon").GetComponent<Image>();

		this.slider__hero_exp = this.transform.Find("slider__hero_exp").GetComponent<Slider>();
	}

	/// <summary>
	/// 刷新界面显示
	/// </summary>
	public void SetUpdateShow(C_HeroInFo cHeroInFo)
	{
		this.image__hero_icon.overrideSprite = ResMan.Instance.LoadSprite("Icon/HeroIcon/" + cHeroInFo.HeroIcon);
		// Both operands are cast to float so the division does not truncate to 0.
		this.slider__hero_exp.value = ((float)cHeroInFo.HeroEXP / (float)ResMan.Instance.LoadCSV_HeroExp(cHeroInFo.HeroLv));
	}
}
