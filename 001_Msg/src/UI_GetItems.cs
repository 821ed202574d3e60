/*
 * Shows the reward panel on the effect canvas. OpenWindow takes a list of items, an optional
 * action run once the rows are filled, and an optional action run on the next close click. Items
 * sharing an Id are merged, and pooled row widgets are reused, hidden or added to match. The
 * background is sized for up to four rows or for more, and the panel scales in. A click on the
 * inner close button or the scroll area scales it out, and isDoubleClick decides whether the
 * window is then closed.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;
using Msg;
using UnityEngine.UI;

public class UI_GetItems : UI_Behaviour_Language, IGuideIsUiReady
{
    private Transform Parenttransfrom;
    private RectTransform rectPanel;
    private RectTransform rectTransform__GetItemBg;
    private UI_GetItems_ItemController[] widgetItemArrary;
    private ScrollRect m_scrollrect;
    private Image image__get_words;

    /// <summary>
    /// Set true whenever content is shown and cleared on a close click. The close callback only
    /// closes the window if it is still false when the scale-out ends.
    /// </summary>
    private bool isDoubleClick;

    /// <summary>
    /// The guide system sees this UI as ready exactly while its GameObject is active.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        // 这里判断是否取消强制引导
        return  this.CacheGameObject.activeSelf;
    }
    public override UICanvasType GetCanvasType()
    {
        return UICanvasType.EffectCanvas;
    }

    private System.Action afterClick__action;

    EmptyRayCast btn_whenTween;
    EmptyRayCast btn_AfterTween;

    protected override void UI_Awake()
    {
        base.UI_Awake();
        //通知引导系统 我已经准备好了 在这里会有因为UI_IsReadLiease 而不正常的弹出  那么我需要在UI OnEnable  这里调用一下伪引导
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_GetItems).Name, this);
    }
    /// <summary>
    /// Unregisters under the same type name that UI_Awake registered with.
    /// </summary>
    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_GetItems).Name);
    }
    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        RequestGuideSystem(null);
        //检查 引导 可不可以开启
        SingletonGeneric<GuideMan>.Instance.CheckGuide_GotNewTask();
    }


    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
        // Leaves the panel at zero scale so the next open scales in from nothing.
        this.ResetTween();
    }

    protected override void OnInitWindow()
    {
        Parenttransfrom = transform.Find("Panel/ScrollRect/Items");
        image__get_words = transform.Find("Panel/image__get_words").GetComponent<Image>();
        // Includes inactive rows, so hidden pooled widgets are found again.
        widgetItemArrary = Parenttransfrom.GetComponentsInChildren<UI_GetItems_ItemController>(true);
        m_scrollrect = transform.Find("Panel/ScrollRect").GetComponent<ScrollRect>();
        rectTransform__GetItemBg = transform.Find("Panel/GetItemBg").GetComponent<RectTransform>();
        rectPanel = transform.Find("Panel").GetComponent<RectTransform>();

        btn_whenTween = transform.Find("button__close").GetComponent<EmptyRayCast>();
        btn_AfterTween = transform.Find("Panel/button__close").GetComponent<EmptyRayCast>();

        UGUI_EventListener.Get(btn_AfterTween.gameObject).onClick += OnClick;
        UGUI_EventListener.Get(m_scrollrect.gameObject).onClick += OnClick;

        if (GetCanvasType() == UICanvasType.EffectCanvas)
        {
            Canvas canvas = UIManager.Instance.GetUiEffectcanvas(typeof(UI_GetItems).Name);
            if (canvas != null)
            {
                // Raises this UI's effect canvas camera depth and sorting order to 3, when that
                // canvas exists.
                canvas.worldCamera.depth = 3; canvas.sortingOrder = 3;
            }
        }
    }

    /// <summary>
    /// Reused merge buffer. Merging adds counts into the first C_ItemInfo of each Id, so the
    /// caller's object is modified.
    /// </summary>
    List<C_ItemInfo> teamplist = new List<C_ItemInfo>();

    protected override void OnOpenWindow(params object[] objects)
    {
        List<C_ItemInfo> infolist = (List<C_ItemInfo>)objects[0];
        System.Action action = objects.Length > 1 ? (System.Action)objects[1] : null;
        System.Action onDoubleClickAction = objects.Length > 2 ? (System.Action)objects[2] : null;
        this.ResetTween();
        TweenOpen();
        // afterClick__action is replaced only when a third argument is given; otherwise an earlier
        // unused one stays pending.
        if (onDoubleClickAction != null)
        {
            afterClick__action = onDoubleClickAction;
        }
        // For an empty list the panel still scales in, but the rows, the size and the sound are
        // left as before.
        if (infolist.Count <= 0)
        {
            return;
        }
        transform.SetAsLastSibling();
        isDoubleClick = true;
        teamplist.Clear();

        // Example: [A×2, B×1, A×3] becomes [A×5, B×1].
        for (int i = 0; i < infolist.Count; i++)
        {
            if (teamplist.Exists(x => x.Id == infolist[i].Id) == false)
            {
                teamplist.Add(infolist[i]);
            }
            else
            {
                teamplist.Find(x => x.Id == infolist[i].Id).Count += infolist[i].Count;
            }
        }

        // Hides pooled rows beyond the merged count; the next loop adds rows when the pool is too
        // small.
        for (int i = teamplist.Count; i < widgetItemArrary.Length; i++)
        {
            widgetItemArrary[i].CacheGameObject.SetActive(false);
        }

        for (int i = widgetItemArrary.Length; i < teamplist.Count; i++)
        {
            ResMan.Instance.AddUI<UI_GetItems_ItemController>("Widget_UI_GetItems_Item", Parenttransfrom);
        }
        // Fetched again so that newly added rows are indexed with the existing ones.
        widgetItemArrary = Parenttransfrom.GetComponentsInChildren<UI_GetItems_ItemController>(true);
        for (int i = 0; i < teamplist.Count; i++)
        {
            widgetItemArrary[i].OpenWindow(teamplist[i]);

        }

        // Up to four items use height 270 at y 20; five or more use 420 at y -50.
        float height = teamplist.Count <= 4 ? 270 : 420f;
        rectTransform__GetItemBg.sizeDelta = new Vector2(rectTransform__GetItemBg.sizeDelta.x, height);
        rectTransform__GetItemBg.anchoredPosition = new Vector2(rectTransform__GetItemBg.anchoredPosition.x, teamplist.Count <= 4 ? 20f : -50f);
        AudioManager.Instance.Play__Sound(MusicEnum.GetItem);
        if (action != null)
        {
            action();
        }
        // 2帧后 再滚动到顶部
        DelayHelper.AfterFrameDo(2, () =>
        {
            // Skips the scroll reset if the window was destroyed or disabled during the two
            // frames.
            if (this == null || !isActiveAndEnabled || m_scrollrect == null)
                return;
            m_scrollrect.verticalNormalizedPosition = 1;
        });

        ClientSystem.Instance.GetSystem<System_UIEffect>().ShowUiMainEffect_GetItem(transform.Find("Panel/image__get_words").gameObject, new Vector2(0, -125f));

        SingletonGeneric<GuideMan>.Instance.TryCloseCenterMask_GetItems();
    }



    /// <summary>
    /// During a scale tween only the outer close target takes raycasts; once fully open, only the
    /// inner one does.
    /// </summary>
    void SelectRightBtn_RayCase(bool isTweenEnd)
    {
        btn_whenTween.raycastTarget = !isTweenEnd;
        btn_AfterTween.raycastTarget = isTweenEnd;
    }

    private void TweenOpen()
    {
        SelectRightBtn_RayCase(false);
        // Clicks that close the panel count only after it has fully scaled in.
        rectPanel.DOScale(Vector3.one, 0.3f).OnComplete(() =>
        {
            SelectRightBtn_RayCase(true);
        });
    }
    private void TweenClose(System.Action callback)
    {
        SelectRightBtn_RayCase(false);
        rectPanel.DOScale(Vector3.zero, 0.3f).OnComplete(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }

    private void OnClick(GameObject go)
    {
        // Only the inner close button and the scroll area close the panel. The outer target is
        // registered for nothing here.
        if ((go == btn_AfterTween.gameObject)
            || (go == m_scrollrect.gameObject))
        {
            TweenClose(() =>
            {
                //检查
                SingletonGeneric<GuideMan>.Instance.CheckGuide_GotNewTask();
                SingletonGeneric<GuideMan>.Instance.TryCheckGuide_GetItems();
                if (isDoubleClick)
                {
                    return;
                }
                //在通知 指引管理 然后 处理是否开启ui getItem
                UIManager.Instance.CloseUi<UI_GetItems>(true, true);
            });
            ClientSystem.Instance.GetSystem<System_UIEffect>().ClearUIMainGetItemEffect();
            // Cleared right after the 0.3 s close tween starts. The callback therefore closes the
            // window unless OpenWindow runs again in the meantime and sets the flag back to true.
            isDoubleClick = false;
            if (afterClick__action != null)
            {
                // Runs once, then is dropped so a later click doesn't repeat it.
                afterClick__action();
                afterClick__action = null;
            }
        }
    }

    public static List<C_ItemInfo> Convert(C_ItemInfo info)
    {
        List<C_ItemInfo> infos = new List<C_ItemInfo>();
        infos.Add(info);
        return infos;
    }


    /// <summary>
    /// Builds display items from server data: the item config is loaded by itemDataId, then the
    /// count and server id are copied onto it.
    /// </summary>
    public static List<C_ItemInfo> Convert(List<Msg.ItemInfo> _infoList)
    {
        List<C_ItemInfo> infos = new List<C_ItemInfo>();

        for (int i = 0; i < _infoList.Count; i++)
        {
            C_ItemInfo info = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(_infoList[i].itemDataId);
            info.Count = _infoList[i].itemNum;
            info.ItemSeverID = _infoList[i].itemId;
            infos.Add(info);
        }

        return infos;
    }
    #region Seldom Change Method
    /// <summary>
    /// 语言切换
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__get_words, "117001");
    }

    #endregion
    private void ResetTween()
    {
        if (rectPanel == null)
            return;
        // Stops a running scale tween before collapsing the panel, so the tween can't restore the
        // scale afterwards.
        rectPanel.DOPause();
        rectPanel.localScale = Vector3.zero;
    }
}
