using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's notice board: the title and text of the Notice table. Shown on the login screen and
/// from the main screen's notice button.
/// </summary>
public class UI_Notice : UI_Behaviour_Language
{
    private Text text__title;
    private Text text__content;
    private Button button__close;

    protected override void OnInitWindow()
    {
        text__title = transform.Find("Notice/text__title").GetComponent<Text>();
        text__content = transform.Find("Notice/ScrollRect/text__content").GetComponent<Text>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        text__title.text = SingletonGeneric<ResMan>.Instance.LosdCSV__NoticeTitle();
        text__content.text = SingletonGeneric<ResMan>.Instance.LosdCSV__NoticeContent();
    }

    /// <summary>
    /// Opened through UIManager it closes through it, so the main screen comes back; the login
    /// screen's copy just hides.
    /// </summary>
    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            if (UIManager.Instance.GetUi<UI_Notice>() == this)
                UIManager.Instance.CloseUi<UI_Notice>();
            else
                CloseWindow();
        }
    }
}
