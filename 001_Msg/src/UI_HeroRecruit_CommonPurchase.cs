/*
 * Runs the recruit-item purchase panel: opening it sets up a 1-item and a 10-item purchase
 * controller for the same camp, and the close button only deactivates the panel. The panel's title
 * and discount texts are localised by key.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
public class UI_HeroRecruit_CommonPurchase : UI_Behaviour_Language
{

    private UI_HeroRecruit_CommonPurchase_Controller one_controller;
    private UI_HeroRecruit_CommonPurchase_Controller ten_controller;

    private Button button__close;



    #region lang
    private Text image__toptitle;
    private Text image__discount;

    #endregion

    protected override void OnInitWindow()
    {
        one_controller = transform.Find("One").GetComponent<UI_HeroRecruit_CommonPurchase_Controller>();
        ten_controller = transform.Find("Ten").GetComponent<UI_HeroRecruit_CommonPurchase_Controller>();

        button__close = transform.Find("button__close").GetComponent<Button>();


        image__toptitle = transform.Find("Title/text__title").GetComponent<Text>();
        image__discount = transform.Find("Ten/text__discount").GetComponent<Text>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            gameObject.SetActive(false);
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a bool; UI_HeroRecruit passes true for camp 0, the human camp.
        bool isHum = (bool)objects[0];

        // Both controllers get the same camp; only the amount differs.
        one_controller.OpenWindow(isHum, 1);
        ten_controller.OpenWindow(isHum, 10);

        RequestGuideSystem(null);
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__toptitle, "CommonUI1038", false);
        SetLanguageImage(image__discount, "RecruitUI1007", false);
    }
}
