/*
 * Lists the selectable languages as grouped toggles and applies the chosen one when it is
 * confirmed. OnOpenWindow creates item widgets only for the shortfall between the cached list and
 * the count from ResMan, so reopening reuses them. It then opens each item with a 1-based language
 * id. Items report clicks through UpdateSelectLanguage, which only records the choice. Confirm
 * writes the choice to ClientDateBase, asks the parent UI_Setting to refresh and hides the window.
 * Close hides the window without saving.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using DataTable;
using DarkTonic.MasterAudio;

public class UI_HeroSetting_Language : UI_Behaviour_Language
{

    /// <summary>
    /// 滑块的引用
    /// </summary>
    private RectTransform rectTransform_Language;

    private Button button__close;

	private Button button__confirm;

    private UI_Setting uiSetting;

    private Text image__Language_TopTitle;

    private Text image__Language_Confrim;

    private List<UI_HeroSetting_Language_Item> list__languageitem = new List<UI_HeroSetting_Language_Item>();

    /// <summary>
    /// Pending choice. It starts as the client language read when this object is created, and each
    /// item click overwrites it.
    /// </summary>
    public LanguageEnum currentLanguageEnum = ClientDateBase.Instance().ClientLanguageEnum;

    protected override void OnInitWindow()
    {
        button__close = transform.Find ("button__close").GetComponent<Button> ();
		button__confirm = transform.Find ("button__confirm").GetComponent<Button> ();
		rectTransform_Language = transform.Find ("ScrollRect_LanguageList/LanguageList").GetComponent<RectTransform> ();

        // The parent object must carry a UI_Setting, because confirm calls it to refresh the
        // language state.
        uiSetting = transform.parent.GetComponent<UI_Setting>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
		UGUI_EventListener.Get (button__confirm.gameObject).onClick = OnClick;	
	}
	private void OnClick(GameObject go)
	{
		if (go == button__close.gameObject) {
            gameObject.SetActive(false);
        } else if (go == button__confirm.gameObject)
        {
            // The choice is saved before the parent refreshes, so ResetLanguageState sees the new
            // language.
            ClientDateBase.Instance().UpdateLanuageState(currentLanguageEnum);

            uiSetting.ResetLanguageState();
			
            gameObject.SetActive(false);
        }
	}

    protected override void OnOpenWindow( params object[] objects)
    {
        // Example: with 3 cached items and 5 languages, two items are added; with 5 already
        // cached, none are.
        for (int i = list__languageitem.Count; i < ResMan.Instance.LoadCSV_TotalLanguageSelection(); i++)
        {
            var newuiSetting_Language_Item = ResMan.Instance.AddUI<UI_HeroSetting_Language_Item>("Widget_UI_Setting_Language", rectTransform_Language, false);
            newuiSetting_Language_Item.SetUI_HeroSetting_Language(this);
            // Sharing the list's ToggleGroup keeps only one language on at a time.
            newuiSetting_Language_Item.GetComponent<Toggle>().group = rectTransform_Language.GetComponent<ToggleGroup>();
            list__languageitem.Add(newuiSetting_Language_Item);
        }

        for (int i = 0; i < list__languageitem.Count; i++)
        {
            // Item i gets id i + 1, so ids run from 1 up to the item count.
            list__languageitem[i].OpenWindow(i + 1);
        }
    }


    public void UpdateSelectLanguage(LanguageEnum SelectLanguage)
    {
        this.currentLanguageEnum = SelectLanguage;
        GameUtil.ForceClipping(rectTransform_Language.gameObject);
    }


    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
    }



    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__Language_Confrim = transform.Find("button__confirm/text__confirm").GetComponent<Text>();
        image__Language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
    }


    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__Language_TopTitle, "SettingUI1015");
        SetLanguageImage(image__Language_Confrim, "CommonUI1025");
    }
}
