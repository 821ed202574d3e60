/*
 * Shows the ladder ranking list in a window with a close button. Setup looks up the scroll view,
 * its content, the dynamic scroll component and the close button once. Each opening scrolls back
 * to the top, reads the ladder entry from the client's total rank data and hands its rows to the
 * dynamic scroll as a list of objects. The dynamic scroll then builds the rows from the named row
 * widget.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DataBaseSpace;

public class UI_Ladder_Rank : UI_Behaviour_Language {
    private RectTransform parenTransform;
    private ScrollRect m_scrollRect;
    private Button button__close;
    private UI_Common_DynamicScroll _commonDynamicScroll;
    private Text text__Language_TopTitle;
    protected override void OnInitWindow()
    {
        parenTransform = transform.Find("ScrollRect_RankList/RankList").GetComponent<RectTransform>();
        _commonDynamicScroll = transform.Find("ScrollRect_RankList").GetComponent<UI_Common_DynamicScroll>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        // The ScrollRect is taken from the parent of the list content, which is the same
        // ScrollRect_RankList object the dynamic scroll was found on.
        m_scrollRect = parenTransform.parent.GetComponent<ScrollRect>();
       
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        
    }

    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            CloseWindow();
        }
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        // A normalized vertical position of 1 is the top of the content, so every opening starts
        // at rank one instead of where the last view was left.
        m_scrollRect.verticalNormalizedPosition = 1f;
        RankDate _rankData = ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__LadderID);
        // With no ladder entry in the rank data, the dynamic scroll is not updated at all.
        if (_rankData != null)
        {
            List<object> _rankList =  ConvertHelper.ConverDataToObjList(_rankData.GetRankList());
            // Rows are converted to plain objects because the dynamic scroll takes an untyped
            // list; each row widget receives one ranking record, which UI_Ladder_Rank_RoleItem
            // reads as its first argument.
            _commonDynamicScroll.SetUpdateShow(_rankList, "Widget_UI_Ladder_Rank_Role", 1);
        }
    }
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__Language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__Language_TopTitle, "LadderUI1008");

    }
}
