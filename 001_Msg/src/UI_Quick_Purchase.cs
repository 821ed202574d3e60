/*
 * Runs a quick-buy popup with a single-item row and a ten-item row, each handled by a
 * UI_common_PurchaseItems_Controller. OnOpenWindow saves the UI camera depth, sets it to 4, opens
 * both rows for the given item, requests the guide system and moves itself to the last sibling.
 * Closing, whether from the close button or from the Event_UiQuickPuchase_CloseUi event that a row
 * dispatches after buying, restores the saved depth and reactivates the sign-in effect object if
 * one exists. The event listener is added in UI_Start and removed in UI_OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Quick_Purchase : UI_Behaviour_Language
{
    private UI_common_PurchaseItems_Controller one_controller;
    private UI_common_PurchaseItems_Controller ten_controller;

    private Button button__close;
    /// <summary>
    /// Saved on each open and restored on close. A close that comes before any open restores the
    /// float default of 0.
    /// </summary>
    private float _defaultCameraDepth;
    #region 初始化

    protected override void UI_Start()
    {
        base.UI_Start();
        UIEventManager.AddListener(UIDefine.Event_UiQuickPuchase_CloseUi, CloseUi_AndWelfareEffect);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        UIEventManager.RemoveListener(UIDefine.Event_UiQuickPuchase_CloseUi, CloseUi_AndWelfareEffect);
    }

    /// <summary>
    /// The event payload is ignored. The handler closes through OnCloseWindow, so the depth restore
    /// below also runs.
    /// </summary>
    private void CloseUi_AndWelfareEffect(object _obj)
    {
        OnCloseWindow(true);
    }
    protected override void OnInitWindow()
    {
        one_controller = transform.Find("One").GetComponent<UI_common_PurchaseItems_Controller>();
        ten_controller = transform.Find("Ten").GetComponent<UI_common_PurchaseItems_Controller>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        UGUI_EventListener.Get(button__close.gameObject).onClick =OnClick;
    }

    protected override void OnCloseWindow(bool arg = true)
    {
        base.OnCloseWindow(arg);
        var uiCamera = UINewManager.CameraCanvas.GetComponent<Canvas>().worldCamera;
        uiCamera.depth = _defaultCameraDepth;

        if (UI_WelfareHall_Signin_Item.uieffectGameObject != null)
        {
            UI_WelfareHall_Signin_Item.uieffectGameObject.SetActive(true);
        }
    }

    #endregion

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a boxed int item id, or the cast throws.
        int itemId = (int)objects[0];
        var uiCamera = UINewManager.CameraCanvas.GetComponent<Canvas>().worldCamera;
        // The previous depth is saved before it is overwritten, so OnCloseWindow can put it back.
        _defaultCameraDepth = uiCamera.depth;
        uiCamera.depth = 4;
        // Both rows show the same item, one with a quantity of 1 and one with 10.
        one_controller.OpenWindow(itemId, 1);
        ten_controller.OpenWindow(itemId, 10);

        RequestGuideSystem();

        // Moving to the last sibling makes the popup draw after its siblings, which puts it on top
        // of them.
        transform.SetAsLastSibling();
    }

    private void OnClick(UnityEngine.GameObject go)
    {
        if (go == button__close.gameObject)
        {
            CloseWindow();
        }
    }

    #region 语言
    private Text image__toptitle;
    private Text image__discount;

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__toptitle = transform.Find("Title/text__title").GetComponent<Text>();
        image__discount = transform.Find("Ten/text__discount").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__toptitle, "CommonUI1038");
        SetLanguageImage(image__discount, "RecruitUI1007");
    }
    #endregion
}
