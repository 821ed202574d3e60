/*
 * Shows a "new function opened" popup whose icon flies onto the button it unlocks. OnOpenWindow
 * loads the icon under dummyRoot and scales the panel up from zero, allowing clicks only when that
 * tween finishes. A close click has two paths. With no target button the panel shrinks away;
 * otherwise the icon tweens to the target button's position. Both paths end in
 * CloseFunctionOpenThenDoNext, which closes the window and hands control back to the guide and
 * main UI.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_FunctionOpen : UI_Behaviour_Language
{
    private Image image_TitleLanguage;
    private Button button__close;
    private Transform functionOpenTrans;
    private GameObject go_mask;
    private GameObject go_Bg;

    private RectTransform dummyRoot;
    private GameObject cache_IconPrefab;

    /// <summary>
    /// When true, the target button is hidden and its parent shown before the icon flies, and the
    /// flight waits one frame.
    /// </summary>
    private bool needHideButton;
    private Button TargetBtn;

    /// <summary>
    /// Stays false from open until the scale-up tween completes, and again once a close click is
    /// accepted, so only one transfer can start per opening.
    /// </summary>
    private bool canClick;

    public override UICanvasType GetCanvasType()
    {
        return UICanvasType.EffectCanvas;
    }


    protected override void OnInitWindow()
    {
        base.OnInitWindow();

        image_TitleLanguage = transform.Find("FunctionOpen/Bg/FunctionOpenWords").GetComponent<Image>();
        go_Bg = transform.Find("FunctionOpen/Bg").gameObject;

        button__close = transform.Find("button__close").GetComponent<Button>();
        functionOpenTrans = transform.Find("FunctionOpen");
        go_mask = transform.Find("image__mask").gameObject;
        dummyRoot = transform.Find("FunctionOpen/FunctionIcon").GetComponent<RectTransform>();
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;

        if (GetCanvasType() == UICanvasType.EffectCanvas)
        {
            UIManager.Instance.GetUiEffectcanvas(typeof(UI_FunctionOpen).Name).sortingOrder = 2;
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // The caller must pass at least three arguments: the icon name, a boxed bool (unboxing
        // throws if it is missing or another type) and an optional Button.
        string iconName = objects[0] as string;
        needHideButton = (bool)objects[1];
        TargetBtn = objects[2] as Button;

        canClick = false;
        // Reset must run before the new tween: it puts the scale back to zero and the icon back at
        // its start position, so the DOScale below always grows from nothing.
        Reset();
        // Destroys the previous opening's icon so that reopening leaves exactly one icon under
        // dummyRoot.
        if (cache_IconPrefab != null)
        {
            Destroy(cache_IconPrefab);
        }
        cache_IconPrefab = SingletonGeneric<ResMan>.Instance.AddUI("FunctionIcon/" + iconName, dummyRoot, false);
        functionOpenTrans.DOScale(Vector3.one, 0.3f).OnComplete(() =>
        {
            canClick = true;
        });
        transform.SetAsLastSibling();

        ClientSystem.Instance.GetSystem<System_UIEffect>().ShowUiMainEffect_GetItem(functionOpenTrans.gameObject, new Vector2(0, 80f));
    }

    void Reset()
    {
        dummyRoot.anchoredPosition = new Vector2(0, 118f);
        go_Bg.SetActive(true);
        go_mask.SetActive(true);
        functionOpenTrans.localScale = Vector3.zero;
        // Pauses any tween still running on the panel, such as a shrink from the last close, so it
        // cannot fight the new scale-up.
        functionOpenTrans.DOPause();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(image_TitleLanguage, "110001");
    }

    private void OnClick(GameObject go)
    {
        if (go == this.button__close.gameObject && canClick)
        {
            canClick = false;
            BeginButtonTransferOnClick();
        }
    }
    void BeginButtonTransferOnClick()
    {
        if (TargetBtn == null)
        {
            SingletonGeneric<GuideMan>.Instance.GuideCanvas_SetEndMask();
            go_mask.SetActive(false);
            functionOpenTrans.DOScale(Vector3.zero, 0.3f).OnComplete(CloseFunctionOpenThenDoNext);
            return;
        }
        // With the button hidden, the target's position is read one frame later, after that
        // hierarchy change.
        int delayFrame = needHideButton == true ? 1 : 0;
        if (needHideButton)
        {
            TargetBtn.gameObject.SetActive(false);
            TargetBtn.transform.parent.gameObject.SetActive(true);
        }
        //先清除itemget特效 再播放动画
        ClientSystem.Instance.GetSystem<System_UIEffect>().ClearUIMainGetItemEffect();
        // Clicks stay blocked while this runs because canClick was cleared in OnClick.
        DelayHelper.AfterFrameDo(delayFrame, () =>
        {
            //关闭背景
            go_Bg.SetActive(false);
            Vector2 targePos = TargetBtn.transform.position;
            if (GetCanvasType() == UICanvasType.EffectCanvas)
            {
                Vector2 canvasWorldPos;
                // The target's world position is passed as the screen point with a null camera,
                // and the point local to the CameraCanvas rect becomes the anchored position the
                // icon flies to.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(UINewManager.CameraCanvas.GetComponent<RectTransform>(), targePos, null, out canvasWorldPos);
                targePos = canvasWorldPos;
            }
            // Snapping is on, so the icon lands on whole-pixel positions over the half-second
            // flight.
            dummyRoot.GetComponent<RectTransform>().DOAnchorPos(targePos, 0.5f, true).OnComplete(CloseFunctionOpenThenDoNext);
        });
    }

    void CloseFunctionOpenThenDoNext()
    {
        // The guide is told the function open is done only after the window is closed and the
        // effect is shown on the target, and main-UI clicks are turned back on last.
        UIManager.Instance.CloseUi<UI_FunctionOpen>(isJustClose: false);
        Logic_Main.Ui_main.ShowNewFuctionParticularEffect(TargetBtn);
        SingletonGeneric<GuideMan>.Instance.NewFunctionOpenDone();
        Logic_Main.Ui_main.SetUiCanClick(true);
    }
}
