/*
 * Fills one leaderboard row from the rank list of the type selected in UI_Rank, read through the
 * static UI_Rank.currentType. The row is opened with an absolute list index. It hides itself when
 * there is no data or the index is past the end; otherwise it shows the rank graphic, name, camp,
 * legion and score.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class UI_Rank_PlayerInfo_ItemController : UI_Behaviour_Language
{
    #region //各个组件
    private Image image__rank_num;
    private Image[] image_ranknum_arrary;
    private Text text__role_name;
    private Text text__role_army;
    private Text text__rank_value;
    private GridLayoutGroup m_gridLayoutGroup;
    private GameObject gameObject_army_title;

    //阵营
    private Text text__camp_human;
    private Text text__camp_orc;
    #endregion

    protected override void OnInitWindow()
    {
        image__rank_num = transform.Find("RankInfo/RankNum/image__rank").GetComponent<Image>();
        // Digit images under Rank_num, inactive ones included; they are passed with
        // image__rank_num to the helper that draws the Ranking value.
        image_ranknum_arrary = transform.Find("RankInfo/RankNum/Rank_num").GetComponentsInChildren<Image>(true);
        m_gridLayoutGroup = transform.Find("RankInfo").GetComponent<GridLayoutGroup>();
        this.text__role_name = transform.Find("RankInfo/RoleName/text__role_name").GetComponent<Text>();
        this.text__camp_human = transform.Find("RankInfo/Camp/text__camp_0").GetComponent<Text>();
        this.text__camp_orc = transform.Find("RankInfo/Camp/text__camp_1").GetComponent<Text>();

        this.text__role_army = transform.Find("RankInfo/Army/text__role_army").GetComponent<Text>();
        this.text__rank_value = transform.Find("RankInfo/RankValue/text__rank_value").GetComponent<Text>();
        gameObject_army_title = transform.FindChild("RankInfo/Army").gameObject;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        try
        {
            // Absolute index into the rank list, already offset by page in UI_Rank.UpdateData.
            int showIndex = (int)objects[0];

            // Uses the same type-10 layout as the UI_Rank header, so the row columns line up with
            // it.
            if (UI_Rank.currentType == 10)
            {
                gameObject_army_title.SetActive(false);
                m_gridLayoutGroup.spacing = new Vector2(90, 0);
            }
            else
            {
                gameObject_army_title.SetActive(true);
                m_gridLayoutGroup.spacing = new Vector2(50, 0);
            }
            List<C_RankInfo> rankDateList = ClientDateBase.Instance()._totalRankData.GetRankDate(UI_Rank.currentType) != null ? ClientDateBase.Instance()._totalRankData.GetRankDate(UI_Rank.currentType).GetRankList() : null;
            // Example: with 23 entries, any index of 23 or more hides the row.
            if (rankDateList == null || showIndex >= rankDateList.Count)
            {
                gameObject.SetActive(false);
                return;
            }
            UI_Behaviour_Helper.UpdateRankShow(image_ranknum_arrary, image__rank_num, rankDateList[showIndex].Ranking);
            this.text__role_name.text = rankDateList[showIndex].Name;
            CanUpdateLanguage();
            // Camp 0 shows the human label; any other value shows the orc label.
            bool isHuman = rankDateList[showIndex].Camp == 0;
            this.text__camp_human.gameObject.SetActive(isHuman);
            this.text__camp_orc.gameObject.SetActive(!isHuman);

            // An empty legion name falls back to the Setting1007 language text.
            this.text__role_army.text = rankDateList[showIndex].LegionName != string.Empty ? rankDateList[showIndex].LegionName : ResMan.Instance.LoadCSV_Language("Setting1007");
            this.text__rank_value.text = rankDateList[showIndex].Socre.ToString();
        }
        catch (Exception e)
        {

            // Any exception, such as a missing or non-int index argument, is logged by its message
            // only.
            Logger.LogError(e.Message);
        }
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(this.text__camp_orc, "CommonUI1042");
        SetLanguageImage(this.text__camp_human, "CommonUI1041");
    }
}
