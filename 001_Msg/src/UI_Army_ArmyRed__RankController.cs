/*
 * Fills one row of a ranking list: the rank graphic, the role name and the score from a C_RankInfo
 * passed as the first open argument. OnOpenWindow casts objects[0] directly, so any other type
 * throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Army_ArmyRed__RankController : UI_Behaviour
{

    private Text text__role_name;
    private Text text__diamond_num;

    private Image image__rank_num;

    private Image[] image__Rank_numArrary;
    protected override void OnInitWindow()
    {
        text__role_name = transform.Find("text__role_name").GetComponent<Text>();
        text__diamond_num = transform.Find("text__diamond_num").GetComponent<Text>();
        // Passing true includes inactive children, so every rank-digit image is collected even
        // while hidden.
        image__Rank_numArrary = transform.Find("Rank_num").GetComponentsInChildren<Image>(true);
        image__rank_num = transform.Find("image__rank").GetComponent<Image>();

    }

    protected override void OnOpenWindow(params object[] objects)
    {
        C_RankInfo infomation = (C_RankInfo)objects[0];
        int rank = infomation.Ranking;
        // Rank display is handed off to UpdateRankShow together with the digit images and the
        // single rank image.
        UI_Behaviour_Helper.UpdateRankShow(image__Rank_numArrary, image__rank_num, rank);
        text__role_name.text = infomation.Name;
        text__diamond_num.text = infomation.Socre + "";

    }
}
