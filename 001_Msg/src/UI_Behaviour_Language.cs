using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI_Behaviour whose texts follow the client language. OnInitLanguageComponent finds the texts
/// once, after OnInitWindow; UpdateShowLanguage fills them, and runs again whenever the screen is
/// enabled or CanUpdateLanguage is called after the language changed.
/// </summary>
public class UI_Behaviour_Language : UI_Behaviour
{
    private bool _isInitLanguage;
    private LanguageEnum _shownLanguage = LanguageEnum.None;

    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        CanUpdateLanguage();
    }

    protected void CanUpdateLanguage()
    {
        InitWindow();
        if (!_isInitLanguage)
        {
            _isInitLanguage = true;
            OnInitLanguageComponent();
        }
        LanguageEnum current = ClientDateBase.Instance().ClientLanguageEnum;
        if (_shownLanguage == current)
            return;
        _shownLanguage = current;
        UpdateShowLanguage();
    }

    protected virtual void OnInitLanguageComponent() { }

    protected virtual void UpdateShowLanguage() { }

    /// <summary>
    /// useSourceSize__15_16 asks for the font size the text was made with, which a text set from
    /// the language table always keeps.
    /// </summary>
    protected void SetLanguageImage(Text text, string languageId, bool needModify = false, bool useSourceSize__15_16 = false)
    {
        text.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(languageId, needModify);
    }

    /// <summary>
    /// Word images live in the current language's sprite folder under the language id.
    /// </summary>
    protected void SetLanguageImage(Image image, string languageId)
    {
        ResMan resMan = SingletonGeneric<ResMan>.Instance;
        image.sprite = resMan.LoadSprite(resMan.LoadCSV_Languagepath((int)ClientDateBase.Instance().ClientLanguageEnum) + "/" + languageId);
    }
}
