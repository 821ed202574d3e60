/*
 * Window that lists the army official table loaded from CSV. OnInitWindow finds the close button
 * and collects the row controllers already under the grid. Each opening reloads the table and
 * passes it, with the row array by reference, to a helper. Because the array is passed by ref, the
 * helper can replace it, so the field always holds the current rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Army_Official : UI_Behaviour_Language
{
    private Button button__close;

    private RectTransform parentRootTransform;
    private UI_Army_OfficialItemController[] uiArmyOfficialItemArrary;

    protected override void OnInitWindow()
    {
        button__close = transform.Find("button__close").GetComponent<Button>();

        parentRootTransform = transform.Find("ScrollRect_ArmyOfficial/Grid_ArmyOfficial").GetComponent<RectTransform>();
        // Passing true includes inactive children, so hidden rows are collected too.
        uiArmyOfficialItemArrary = parentRootTransform.GetComponentsInChildren<UI_Army_OfficialItemController>(true);

        UGUI_EventListener.Get(button__close.gameObject).onClick = this.OnClick;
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
        // The table is reloaded on every opening rather than cached.
        List<C_Army_OfficalInfo> csv_list_ArmyIfficalInfo = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyOffcial();
        // Rows come from the "Widget_UI_ArmyOfficial" prefab name under the grid, typed by the
        // controller and data types given.
        UI_Behaviour_Helper.CreatComponentThenUpdateUi<UI_Army_OfficialItemController, C_Army_OfficalInfo>(csv_list_ArmyIfficalInfo, ref uiArmyOfficialItemArrary, "Widget_UI_ArmyOfficial", parentRootTransform);
    }



    #region language

    private Text Image_Official;
    private Text Image_Official_level;
    private Text Image_Contribution;
    private Text Image_TopTitle;

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // These are the column headers and title, refreshed through the language keys in
        // UpdateShowLanguage.
        Image_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        Image_Official = transform.Find("text__Official").GetComponent<Text>();
        Image_Official_level = transform.Find("text__Official_level").GetComponent<Text>();
        Image_Contribution = transform.Find("text__Contribution").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(Image_TopTitle, "ArmyUI1035");
        SetLanguageImage(Image_Official, "ArmyUI1036");
        SetLanguageImage(Image_Official_level, "RankUI1012");
        SetLanguageImage(Image_Contribution, "ArmyUI1037");
    }

    #endregion
}
