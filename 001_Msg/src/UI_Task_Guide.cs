/*
 * Pop-up window that lists the guide tasks in MainTaskData.GuideTaskData.GuideDateList as
 * "Widget_UI_TaskGuide_Item" rows in a dynamic scroll, and answers queries from the guide system.
 * UI_Awake subscribes to task events and registers the window with System_GuideIsUiReady under its
 * class name, and UI_OnDestroy undoes both. Opening the window rebuilds the list, and
 * RequestGuideSystem runs once the open tween finishes. CompareId__GuideSystem lets the guide find
 * a row by task id, scroll to it and get its button.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class UI_Task_Guide : UI_Behaviour_Language, IGuideIsUiReady
{
    private ScrollRect m_scrollRect;
    private Button button__close;
    private UI_Common_DynamicScroll commonDynamicScroll;
    private Text image__Language_word;

    #region 引导相关

    /// <summary>
    /// Reports ready whenever this window's GameObject is active, whatever name is passed in.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        return CacheGameObject.activeSelf;
    }

    #endregion 引导相关

    public override UIOpenWayTypeEnum GetUiType()
    {
        return UIOpenWayTypeEnum.Pop;
    }

    protected override void OnInitWindow()
    {
        isAutoEnable = false;

        button__close = transform.Find("button__close").GetComponent<Button>();
        m_scrollRect = transform.Find("Task_Guide/ScrollRect_Task_Guide").GetComponent<ScrollRect>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;

        commonDynamicScroll = m_scrollRect.GetOrAddComponent<UI_Common_DynamicScroll>();
    }

    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            UIManager.Instance.CloseUi<UI_Task_Guide>(false, true);
        }
    }

    protected override void UI_Awake()
    {
        base.UI_Awake();
        ClientDateBase.Instance().MainTaskData.taskevent.AddListener(OnNewTaskRefresh);
        // The key is the class name, the same string that UI_OnDestroy unregisters with.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Task_Guide).Name, this);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Task_Guide).Name);
        ClientDateBase.Instance().MainTaskData.taskevent.RemoveListener(OnNewTaskRefresh);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        UpdateShow();

        // RequestGuideSystem runs only after ActiveUI_AfterTween calls back, not while
        // OnOpenWindow is running.
        Logic_Main.Ui_main.ActiveUI_AfterTween(this, () =>
        {
            RequestGuideSystem(null);
        });
    }

    private void UpdateShow()
    {
        // Jumps to the top before the rows are replaced, because 1 is the top for a vertical
        // normalized position.
        m_scrollRect.verticalNormalizedPosition = 1.0f;

        List<object> commonItemInfoLsit = ConvertHelper.ConverDataToObjList(ClientDateBase.Instance().MainTaskData.GuideTaskData.GuideDateList);

        commonDynamicScroll.SetUpdateShow(commonItemInfoLsit, "Widget_UI_TaskGuide_Item", 1f);
    }

    private void OnNewTaskRefresh(int taskType)
    {
        // Only task type 4 rebuilds the list; types 1 to 3 and any other value are ignored.
        switch (taskType)
        {
            case 1:
                break;

            case 2:
                break;

            case 3:
                break;

            case 4:
                UpdateShow();
                break;
        }
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__Language_word = transform.Find("Title/text__title").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__Language_word, "TaskGuideUI1001", false);
    }

    public GameObject CompareId__GuideSystem(Int32 taskid)
    {
        // Walks the rows by index up to the data count and skips rows the dynamic scroll returns
        // as null. It returns null when no row carries taskid.
        for (int i = 0, imax = ClientDateBase.Instance().MainTaskData.GuideTaskData.GuideDateList.Count; i < imax; i++)
        {
            UI_Task_GuideItem item = commonDynamicScroll.GetItem<UI_Task_GuideItem>(i);
            if (item != null && item.lastTaskId == taskid)
            {
                // Scrolls so that row i sits near the top: with 4 rows, i = 0 gives 1.0 and i = 3
                // gives 0.25, so the value never reaches 0.
                m_scrollRect.verticalNormalizedPosition = (imax - i) / (float)imax;
                return item.GetButtonForGuideSystem().gameObject;
            }
        }
        return null;
    }
}
