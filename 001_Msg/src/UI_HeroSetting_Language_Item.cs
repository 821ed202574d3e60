/*
 * One language row. OnOpenWindow takes an integer id, turns it into a LanguageEnum, and labels the
 * row with the description ResMan returns for that id. Switching the toggle on plays a click and
 * passes the language to the owning list set through SetUI_HeroSetting_Language.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DataTable;

public class UI_HeroSetting_Language_Item : UI_Behaviour
{
    private Toggle m_toggle;

    private LanguageEnum languageEnum;

    private UI_HeroSetting_Language uiHeroSettingLanguage;

    private UIClient__Tool_ToggleController toggleController;

    public void SetUI_HeroSetting_Language(UI_HeroSetting_Language _uiHeroSettingLanguage)
    {
        this.uiHeroSettingLanguage = _uiHeroSettingLanguage;
    }
    protected override void OnInitWindow()
    {

        m_toggle = GetComponent<Toggle>();

        toggleController = this.GetOrAddComponent<UIClient__Tool_ToggleController>();

        //初始化状态为普通状态
        toggleController.OnValueChanged(false);

        m_toggle.onValueChanged.AddListener(OnToggleValuechanged);
    }

    private void OnToggleValuechanged(bool arg0)
    {
        if (arg0)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            //change the language
            uiHeroSettingLanguage.UpdateSelectLanguage(languageEnum);
        }
    }


    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a boxed int. It serves as both the enum value and the key for the
        // description.
        int languageId = (int)objects[0];
        this.languageEnum = (LanguageEnum)languageId;
        // Setting isOn fires onValueChanged when the value changes. So the row for the current
        // language also reports it to the list, with a click sound.
        this.m_toggle.isOn = this.languageEnum == ClientDateBase.Instance().ClientLanguageEnum;

        string languageDes = ResMan.Instance.LoadCSV_LanguageDes(languageId);

    
        toggleController.SetLanguageToggleImage__UpdateShow(languageDes, languageDes);
    }
}
