/*
 * Builds the arena battle log panel from ArenaBattleLogInfoList. Each open instantiates one report
 * item per entry under ReportList and fills it. Every item is animated in, and the content is
 * sized from the entry count and a row height taken from the first item. UI_OnDisable destroys
 * those items, so each open rebuilds the list from current data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_Arena_report : UI_Behaviour_Language
{
    private Button button__close;
    #region  无滚动框
    RectTransform parenTransform;
    private float _defaultHeight;
    private int _childCount;
    #endregion

    private List<UI_Arena_report_ItemController> _uiArenaReportItemControllerList = new List<UI_Arena_report_ItemController>();

    //多语言相关
    private Text image__Language__TopTitle;
    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            //关闭面板
            CloseWindow();
        }
    }
    protected override void OnInitWindow()
    {
        parenTransform = transform.Find("ScrollRect_Report/ReportList").GetComponent<RectTransform>();
        this.button__close = transform.Find("button__close").GetComponent<Button>();
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // Only the references are dropped here; the item objects were destroyed in UI_OnDisable.
        _uiArenaReportItemControllerList.Clear();
        _childCount = ClientDateBase.Instance().ArenaData.ArenaBattleLogInfoList.Count ;
       for (int i = 0; i < _childCount; i++)
       {
            UI_Arena_report_ItemController uiArenaReportItemController = SingletonGeneric<ResMan>.Instance.AddUI<UI_Arena_report_ItemController>("Widget_UI_Arena_report_item",parenTransform);
            uiArenaReportItemController.OpenWindow(ClientDateBase.Instance().ArenaData.ArenaBattleLogInfoList[i]);
            // Only the first item's height is stored and used for all rows; with no entries, the
            // value from the previous open stays, or 0 on the first open.
            if(i== 0)
            {
                //保存默认高度
                _defaultHeight = uiArenaReportItemController.GetComponent<RectTransform>().rect.height;
            }
            // The tween gets the total count, the item's index, the viewport height from
            // ReportList's parent, a 0.3 second duration and a vertical layout.
            UI_Behaviour_Helper.TweenAnimationAddUI(uiArenaReportItemController.CacheTransform, _childCount, i, parenTransform.parent.GetComponent<RectTransform>().rect.height, 0.3f, UI_Enum.LayOutEnum.Vectircal);
            _uiArenaReportItemControllerList.Add(uiArenaReportItemController);
       }
        // Sizes the list from the item count and row height against the visible height.
        UI_Behaviour_Helper.SetContentSizeFliter(parenTransform, _childCount, _defaultHeight, parenTransform.parent.GetComponent<RectTransform>().rect.height);
    }

    protected override void UI_OnDisable()
    {
        for (int i = 0; i < _uiArenaReportItemControllerList.Count; i++)
        {
            // Immediate destruction removes the rows within this frame, before a later open adds
            // new ones.
            DestroyImmediate(_uiArenaReportItemControllerList[i].CacheGameObject);
        }
    }

    #region 多语言
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__Language__TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__Language__TopTitle, "ArenaUI1007");
    } 
    #endregion
}
