/*
 * Shows a hero that has no further star upgrade: its frame colour, portrait, stars and six growth
 * values, with no gains or costs. OnInitWindow finds the widgets by path. OnOpenWindow fills them
 * from the C_HeroInFo passed first. The language overrides set the six growth labels and the
 * confirm button text.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_Hero_RisingStar_Max : UI_Behaviour_Language {

	#region 对应相关组件

	Image image__IconFrame;
	Image image__hero_icon;
	Image[] image__StarsArrary;

	Text text__hpgrowth_current;
	Text text__speedgrowth_current;
	Text text__atkgrowth_current;
	Text text__defgrowth_current;
	Text text__matkgrowth_current;
	Text text__mdefgrowth_current;
	#endregion

	#region 对应的文本组件
	Text text__hpGrouth;
	Text text__atkGrouth;
	Text text__defGrouth;
	Text text__matkGrouth;
	Text text__mdefGrouth;
	Text text__speedGrouth;
	Text text_button__confirm;
	#endregion

	protected override void OnInitWindow()
	{
		image__IconFrame = transform.Find ("image__color_frame").GetComponent<Image> ();
		image__hero_icon = transform.Find ("IconMask/image__hero_icon").GetComponent<Image> ();
		// Passing true includes inactive star images, and also an Image on Stars itself if it has
		// one.
		image__StarsArrary = transform.Find ("Stars").GetComponentsInChildren<Image> (true);
		text__atkgrowth_current = transform.Find ("PropertyGrowth/Property_AtkGrowth/text__atkgrowth_current").GetComponent<Text> ();
		text__defgrowth_current = transform.Find ("PropertyGrowth/Property_DefGrowth/text__defgrowth_current").GetComponent<Text> ();
		text__hpgrowth_current = transform.Find ("PropertyGrowth/Property_HpGrowth/text__hpgrowth_current").GetComponent<Text> ();
		text__speedgrowth_current = transform.Find ("PropertyGrowth/Property_SpeedGrowth/text__speedgrowth_current").GetComponent<Text> ();

		text__matkgrowth_current = transform.Find ("PropertyGrowth/Property_MatkGrowth/text__matkgrowth_current").GetComponent<Text> ();
		text__mdefgrowth_current = transform.Find ("PropertyGrowth/Property_MdefGrowth/text__mdefgrowth_current/").GetComponent<Text> ();
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		C_HeroInFo curHeroInfo = (C_HeroInFo)objects [0];
		// A null first argument returns before any widget is touched, so whatever the panel showed
		// before stays on screen.
		if (curHeroInfo == null)
		{
			return;
		}
		image__IconFrame.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadHeroFrameRectColor (curHeroInfo.HeroColor);
		SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync (GamePathUtil.GetHeroIconPath( curHeroInfo.Id), image__hero_icon);
		UI_Behaviour_Helper.UpdateStarShow( curHeroInfo.HeroStar,image__StarsArrary, curHeroInfo.HeroColor );

		// Each growth value is truncated toward zero by the int cast, so 12.7 shows as "12", the
		// same as the current column in UI_Hero_RisingStar_Basic.
		text__hpgrowth_current.text = ((int)curHeroInfo.HPTalent).ToString();
		text__speedgrowth_current.text = ((int)curHeroInfo.SpeedTalent).ToString();
		text__atkgrowth_current.text = ((int)curHeroInfo.AtkTalent).ToString();
		text__defgrowth_current.text = ((int)curHeroInfo.DefTalent).ToString();

		text__matkgrowth_current.text = ((int)curHeroInfo.MatkTalent).ToString();
		text__mdefgrowth_current.text = ((int)curHeroInfo.MdefTalent).ToString();

	}

	/// <summary>
	/// The base lookup runs first, then the six growth labels and the confirm button text are found
	/// by path.
	/// </summary>
	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		text__hpGrouth = transform.Find("PropertyGrowth/Property_HpGrowth/text__hpGrouth").GetComponent<Text>();
		text__atkGrouth = transform.Find("PropertyGrowth/Property_AtkGrowth/text__atkGrouth").GetComponent<Text>();
		text__defGrouth = transform.Find("PropertyGrowth/Property_DefGrowth/text__defGrouth").GetComponent<Text>();
		text__matkGrouth = transform.Find("PropertyGrowth/Property_MatkGrowth/text__matkGrouth").GetComponent<Text>();
		text__mdefGrouth = transform.Find("PropertyGrowth/Property_MdefGrowth/text__mdefGrouth").GetComponent<Text>();
		text__speedGrouth = transform.Find("PropertyGrowth/Property_SpeedGrowth/text__speedGrouth").GetComponent<Text>();
		text_button__confirm = transform.Find("button__confirm/text__confirm").GetComponent<Text>();
	}



	/// <summary>
	/// The six growth labels use the same keys as the Basic panel. The confirm button uses
	/// CommonUI1025.
	/// </summary>
	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();

		SetLanguageImage(text__hpGrouth, "HeroUI1016", false);
		SetLanguageImage(text__speedGrouth,"HeroUI1017",false);
		SetLanguageImage(text__atkGrouth, "HeroUI1018", false);
		SetLanguageImage(text__defGrouth , "HeroUI1019", false);
		SetLanguageImage(text__matkGrouth, "HeroUI1020", false);
		SetLanguageImage(text__mdefGrouth ,"HeroUI1021",false);
		SetLanguageImage(text_button__confirm, "CommonUI1025", false);

	}
}
