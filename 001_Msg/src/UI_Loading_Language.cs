/*
 * Sets the Image on this same object from language key 115001 on each language update, after
 * OnInitWindow has fetched it; opening the window does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Loading_Language : UI_Behaviour_Language
{
    Image image_language_loading;

    protected override void OnInitWindow()
    {
        image_language_loading = GetComponent<Image>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image_language_loading, "115001");
    }
}
