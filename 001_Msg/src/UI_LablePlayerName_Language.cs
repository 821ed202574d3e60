/*
 * Fills a child text under image__fighting with the language entry PlayerName1001. The text is
 * looked up in OnInitLanguageComponent, which must run before UpdateShowLanguage, and both window
 * hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LablePlayerName_Language : UI_Behaviour_Language
{
    Text image__fighting;

    protected override void OnInitWindow()
    {
    }

    protected override void OnOpenWindow(params object[] objects)
    {
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__fighting = transform.Find("image__fighting/text__word").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__fighting, "PlayerName1001", false);
    }
}
