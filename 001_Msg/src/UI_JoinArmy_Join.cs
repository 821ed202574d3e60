/*
 * Join-guild panel that lists guilds of the player's own camp from ArmyData and offers a name
 * search. Opening clears the search box and shows the full list. A search shows the matches, or a
 * tip plus the full list when nothing matches. UpdatePanel switches between the scroll list and
 * the None placeholder depending on whether there is any data.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System;
using DataBaseSpace;

public class UI_JoinArmy_Join : UI_Behaviour_Language
{
    #region Unity
    private InputField input__army_name;
    private Button button__search;
    private Button button__close;
    private UI_Common_DynamicScroll _scriptJoinArmyJoinScroll;
    private GameObject go_None;
    #endregion

    #region Language

    private Text image__language_TopTitle;
    private Text image__language_search;
    private Text image__language_name;
    private Text image__language_boss;
    private Text image__language_level;
    private Text image__language_memebernum;
    #endregion
    protected override void OnInitWindow()
    {
        button__close = transform.Find("button__close").GetComponent<Button>();
        button__search = transform.Find("button__search").GetComponent<Button>();
        input__army_name = transform.Find("input__army_name").GetComponent<InputField>();
        _scriptJoinArmyJoinScroll = transform.Find("ArmyList/ScrollRect_ArmyList").GetComponent<UI_Common_DynamicScroll>();
        go_None = transform.Find("None").gameObject;

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__search.gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            gameObject.SetActive(false);
        }
        else if (go == button__search.gameObject)
        {
            // An empty search is refused with the Army1054 tip, the same text that
            // UpdateShowLanguage sets as the input placeholder.
            if (string.IsNullOrEmpty(input__army_name.text))
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1054"));
                return;
            }

            // The search runs through ArmyData, and no server request is sent here.
            List<ArmyLegionData> data = ClientDateBase.Instance().ArmyData.isSameName__JoinPanelSerchButton(input__army_name.text);
            if (data == null || data.Count <= 0)
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1055"));
                // With no match, the full list is shown again instead of an empty one.
                UpdateAllLegions();
            }
            else
            {
                UpdatePanel(data);
            }
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // Cleared on every opening, so an earlier search does not carry over.
        input__army_name.text = string.Empty;
        UpdateAllLegions();
    }

    private void UpdateAllLegions()
    {
        List<ArmyLegionData> data = ClientDateBase.Instance().ArmyData.GetSelfCamp__LegionInfoList();
        UpdatePanel(data);
    }

    private void UpdatePanel(List<ArmyLegionData> datas)
    {
        // A null list and an empty list are treated the same.
        bool dataIsNull = datas == null || datas.Count <= 0;

        if (!dataIsNull)
        {
            // The dynamic scroll takes a List<object>, and each entry is shown with the
            // Widget_UI_ArmyList_ArmyInfo widget.
            List<object> converResult = ConvertHelper.ConverDataToObjList(datas);
            _scriptJoinArmyJoinScroll.SetUpdateShow(converResult, "Widget_UI_ArmyList_ArmyInfo");
        }

        // When there is no data, the scroll is only hidden and keeps its earlier contents, while
        // the None object is shown.
        go_None.SetActive(dataIsNull);
        _scriptJoinArmyJoinScroll.gameObject.SetActive(!dataIsNull);
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        // Looks under button__search, so OnInitWindow must have run first.
        image__language_search = button__search.transform.Find("text__search").GetComponent<Text>();
        image__language_name = transform.Find("ArmyList/InfoTitle/text__name").GetComponent<Text>();
        image__language_boss = transform.Find("ArmyList/InfoTitle/text__leader").GetComponent<Text>();
        image__language_level = transform.Find("ArmyList/InfoTitle/text__level").GetComponent<Text>();
        image__language_memebernum = transform.Find("ArmyList/InfoTitle/text__nember").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // The placeholder gets the Army1054 text directly instead of through SetLanguageImage.
        input__army_name.placeholder.GetComponent<Text>().text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1054");
        SetLanguageImage(image__language_TopTitle, "ArmyUI1005");
        SetLanguageImage(image__language_search, "ArmyUI1006");
        SetLanguageImage(image__language_name, "CommonUI1045");
        SetLanguageImage(image__language_boss, "ArmyUI1013");
        SetLanguageImage(image__language_level, "ArmyUI1017");
        SetLanguageImage(image__language_memebernum, "ArmyUI1052");
    }

}
