/*
 * Shows the list of legions in a dynamically filled scroll view and labels its column headers in
 * the current language. Each time the window opens, the scroll goes back to the top. Every entry
 * of the client's legion dictionary is then copied, turned into a plain object list and handed to
 * the dynamic scroll with the row widget name. The header Text fields are looked up once in
 * OnInitLanguageComponent and get their language keys in UpdateShowLanguage, which needs those
 * lookups to have run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DataBaseSpace;

public class UI_Army_ArmyList : UI_Behaviour_Language
{
    /// <summary>
    /// This field and the next both come from the same child object, one as its ScrollRect and one
    /// as its dynamic scroll component.
    /// </summary>
    private ScrollRect ScrollRect_ArmyList;
    private UI_Common_DynamicScroll _armyListArmyInfoDynamicScroll;

    private Text Image_Name;
    private Text Image_Camp;
    private Text Image_Leader;
    private Text Image_Level;
    private Text Image_Member;
    private Text Image_Capital;
    
    protected override void OnInitWindow()
    {
        _armyListArmyInfoDynamicScroll = transform.Find("ArmyList/ScrollRect_ArmyList").GetComponent<UI_Common_DynamicScroll>();
        ScrollRect_ArmyList = transform.Find("ArmyList/ScrollRect_ArmyList").GetComponent<ScrollRect>();
      
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        // A normalized vertical position of 1 is the top of the content, so a reopened list always
        // starts at its first row.
        ScrollRect_ArmyList.verticalNormalizedPosition = 1;
        // Rows follow the dictionary's enumeration order, and an empty dictionary gives an empty
        // list.
        var datas = new List<ArmyLegionData>(ClientDateBase.Instance().ArmyData.ArmylistDictionary.Values);
        List<object> objlist = ConvertHelper.ConverDataToObjList(datas);
        _armyListArmyInfoDynamicScroll.SetUpdateShow(objlist, "Widget_UI_ArmyMain_ArmyList_ArmyInfo",1);
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        Image_Name = transform.Find("ArmyList/Grid_InfoTitle/Army_Name/text__word").GetComponent<Text>();
        Image_Camp = transform.Find("ArmyList/Grid_InfoTitle/Army_Camp/text__word").GetComponent<Text>();
        Image_Leader = transform.Find("ArmyList/Grid_InfoTitle/Army_Leader/text__word").GetComponent<Text>();
        Image_Level = transform.Find("ArmyList/Grid_InfoTitle/Army_Level/text__word").GetComponent<Text>();
        Image_Member = transform.Find("ArmyList/Grid_InfoTitle/Army_Member/text__word").GetComponent<Text>();
        Image_Capital = transform.Find("ArmyList/Grid_InfoTitle/Army_Capital/text__word").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(Image_Name, "CommonUI1045");
        SetLanguageImage(Image_Camp, "RankUI1010");
        SetLanguageImage(Image_Leader, "ArmyUI1013");
        SetLanguageImage(Image_Level, "RankUI1012");
        SetLanguageImage(Image_Member, "ArmyUI1052");
        SetLanguageImage(Image_Capital, "ArmyUI1053");
    }
}
