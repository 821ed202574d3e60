/*
 * Provides a base chest reward panel. OnInitWindow finds the count label, the receive and close
 * buttons, the received image and the chest item slots, and registers the receive button with a
 * button controller. It then routes both buttons to a virtual OnClick that does nothing here, so
 * any click behaviour comes from an override.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Common_Chest : UI_Behaviour_Language
{
    protected Text text__times_num;
    protected Button button__receive;
    protected Button button__close;

    protected GameObject gameObject_image__received;
    protected UI_Common_Chest_Item[] _uiCommonChestItemArrary;

    /// <summary>
    /// Created with the field and registered in OnInitWindow, so it is ready once init runs.
    /// </summary>
    protected Tool_UIButtonController buttonController_reciever = new Tool_UIButtonController();

    #region 初始化

    protected override void OnInitWindow()
    {
        var conditionLabel = transform.Find("Reward/text__condition");
		// Find returns null when the child is absent, and Unity's object bool test then takes the
		// text__times_num fallback.
		if(conditionLabel)
			text__times_num = conditionLabel.GetComponent<Text>();
		else
	        text__times_num = transform.Find("Reward/text__times_num").GetComponent<Text>();

        button__receive = transform.Find("Reward/button__receive").GetComponent<Button>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        // Passing true includes inactive item slots in the array.
        _uiCommonChestItemArrary = transform.Find("Reward/Grid_Items").GetComponentsInChildren<UI_Common_Chest_Item>(true);
        buttonController_reciever.Register(button__receive);

        gameObject_image__received = transform.Find("Reward/image__received").gameObject;

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__receive.gameObject).onClick = OnClick;
    }
    /// <summary>
    /// Both buttons are wired to this empty handler. Clicks do nothing unless a subclass overrides
    /// it.
    /// </summary>
    protected virtual void OnClick(UnityEngine.GameObject go) { }

   
    #endregion
    #region 语言
    private Text text_language_recieve;
    private Text text_language_haverecieved;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text_language_recieve = transform.Find("Reward/button__receive/text__receive").GetComponent<Text>();
        // Both paths sit under Reward, so they match the widgets found in OnInitWindow.
        text_language_haverecieved = transform.Find("Reward/image__received/text__received").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text_language_recieve, "CommonUI1035");
        SetLanguageImage(text_language_haverecieved, "CommonUI1036");
    }
    #endregion
}
