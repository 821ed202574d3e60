/*
 * Fills one row of the tower rank list from a C_RankInfo. It shows the player name, fight power,
 * highest floor and rank. The power and rank are drawn with image arrays through
 * UI_Behaviour_Helper, and the floor text reuses the "TrialUI1002" floor template.
 */
using DataSupport;
using UI_struct;
using UnityEngine.UI;

public class UI_Trial_Rank_ItemController : UI_Behaviour_Language
{
    private Image image__rank_num;
    private Image[] image__RankArrary;
    private Image[] image__FightingForceArrary;
    private Text text__towerNum;
    private Text text__role_name;
    private Text text__fightingForce;

    protected override void OnInitWindow()
    {
        image__FightingForceArrary = transform.Find("FightingForce").GetComponentsInChildren<Image>(true);
        image__RankArrary = transform.Find("Rank_num").GetComponentsInChildren<Image>(true);
        image__rank_num = transform.Find("image__rank").GetComponent<Image>();
        text__towerNum = transform.Find("text__towerNum").GetComponent<Text>();
        text__role_name = transform.Find("text__role_name").GetComponent<Text>();
    }


    /// <summary>
    /// 打开窗口
    /// </summary>
    /// <param name="objects">填充对象的参数</param>
    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a C_RankInfo, as supplied by the rank scroll list; any other type
        // makes the cast throw.
        C_RankInfo info = (C_RankInfo)objects[0];
        text__role_name.text = info.Name;
        UI_Behaviour_Helper.UpdatePowerShow(image__FightingForceArrary, info.Capacity);
        // The score field is shown as the floor reached; a Socre of 12 fills %1 in "TrialUI1002"
        // with "12".
        text__towerNum.text = ResMan.Instance.LoadCSV_Language("TrialUI1002").Replace("%1", info.Socre.ToString());
        // The rank is shown through the image__RankArrary digit images together with the single
        // image__rank_num image, both handled by UpdateRankShow.
        UI_Behaviour_Helper.UpdateRankShow(image__RankArrary, image__rank_num, info.Ranking);
    }


    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__fightingForce = transform.Find("text__fightingForce").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__fightingForce, "CommonUI1027");
    }
}
