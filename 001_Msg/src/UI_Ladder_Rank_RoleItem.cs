/*
 * Fills one row of the ladder ranking from a ranking record. Setup collects the name, win/loss and
 * score texts, the rank number images, the fighting-force digit images and every hero slot under
 * the hero list, inactive ones included. Opening takes the record as its first argument and writes
 * the texts from language templates. It passes capacity and ranking to shared helpers, then fills
 * each hero slot from the record's hero id list.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Ladder_Rank_RoleItem : UI_Behaviour_Language
{
    private Text text__role_name;
    private Text text__win_num;
    private Text text_sorce;
    private Image image__rank_num;
    private Image[] image__Rank_numArrary;
    private Image[] image_power_Arrarys;
    private UI_Arena_RoleInfo_HeroController[] uiLadderRankRole_HeroControllerArrary;
    private Text text__Language_FightingForce;
    protected override void OnInitWindow()
    {
        text__role_name = transform.Find("text__role_name").GetComponent<Text>();
        text__win_num = transform.Find("text__win_num").GetComponent<Text>();
        text_sorce = transform.Find("text__score").GetComponent<Text>();
        // Passing true also collects inactive images, so the rank helper can switch digits on and
        // off itself.
        image__Rank_numArrary = transform.Find("Rank_num").GetComponentsInChildren<Image>(true);
        image__rank_num = transform.Find("image__rank").GetComponent<Image>();
        uiLadderRankRole_HeroControllerArrary = transform.Find("ScrollRect_HeroList/HeroList").GetComponentsInChildren<UI_Arena_RoleInfo_HeroController>(true);
        image_power_Arrarys = transform.Find("FightingForce").GetComponentsInChildren<Image>(true);
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        C_RankInfo _cRankInfo = objects[0] as C_RankInfo;
        // A row whose ranking equals the local player's ladder rank shows the local player name
        // rather than the name in the record.
        if (_cRankInfo.Ranking == ClientDateBase.Instance().PlayerInfoData.Ladder__rank)
        {
            text__role_name.text = ClientDateBase.Instance().PlayerInfoData.PlayerName;
        }
        else
        {
            text__role_name.text = _cRankInfo.Name;
        }
        // The template's %1 takes the win count and %2 the loss count; for example, 12 wins and 3
        // losses fill the two placeholders with "12" and "3".
        text__win_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Ladder1011").Replace("%1", _cRankInfo.ArenaWinCount.ToString()).Replace("%2", _cRankInfo.ArenaLoseCount.ToString());
        text_sorce.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Ladder1009").Replace("%1", _cRankInfo.Socre.ToString());
        UI_Behaviour_Helper.UpdatePowerShow(image_power_Arrarys, _cRankInfo.Capacity);
        UI_Behaviour_Helper.UpdateRankShow(image__Rank_numArrary, image__rank_num, _cRankInfo.Ranking);
        // The loop runs over the slots, not the heroes. With 5 slots and 3 hero ids, slots 0 to 2
        // are filled and slots 3 and 4 are opened with null.
        for (int i=0; i < uiLadderRankRole_HeroControllerArrary.Length; ++i)
        {
            if (i >= _cRankInfo.HeroIdList.Count)
            {
                uiLadderRankRole_HeroControllerArrary[i].OpenWindow(null);
            }
            else
            {
                // Robot entries hold monster ids, so the slot gets monster info and no quality;
                // the continue skips the hero branch below.
                if (_cRankInfo.Robot)
                {
                    C_MonsterInfo _monsterIndo = SingletonGeneric<ResMan>.Instance.LoadCSV_MonsterInfo(_cRankInfo.HeroIdList[i]);
                    uiLadderRankRole_HeroControllerArrary[i].OpenWindow(_cRankInfo.Robot, _monsterIndo);
                    continue;
                }
                C_HeroInFo _heroInfo = new C_HeroInFo();
                // This load replaces the instance created on the line above.
                _heroInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(_cRankInfo.HeroIdList[i]);
                // Quality is read at the same index as HeroIdList, so it needs at least as many
                // entries as there are hero ids.
                _heroInfo.UpdateHeroQulity(_cRankInfo.Quality[i]);
                uiLadderRankRole_HeroControllerArrary[i].OpenWindow(_cRankInfo.Robot, _heroInfo);
            }
        }
           
    }
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__Language_FightingForce = transform.Find("text__fightingForce").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__Language_FightingForce, "CommonUI1027");

    }
}
