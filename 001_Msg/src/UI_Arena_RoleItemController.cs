/*
 * Fills one row of the arena ranking from a C_RankInfo passed as objects[0], the element type
 * UI_Arena hands to the dynamic scroll. A row shows the name, score text, power digits, rank badge
 * and one hero per UI_Arena_RoleInfo_HeroController child. Robot rows load monster data for each
 * hero id, while other rows load hero data and apply that row's quality to each slot.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UI_Arena_RoleItemController : UI_Behaviour_Language
{
    Text text__role_name;
    Text text__score;
    Image image__rank_num;
    Image[] image__Rank_numArrary;
    Image[] power__imageArrary;
    UI_Arena_RoleInfo_HeroController[] uiArenaRoleInfoHeroControllerArrary;


    protected override void OnInitWindow()
    {
        text__score = transform.Find("text__score").GetComponent<Text>();
        text__role_name = transform.Find("text__role_name").GetComponent<Text>();
        image__Rank_numArrary = transform.Find("Rank_num").GetComponentsInChildren<Image>(true);
        image__rank_num = transform.Find("image__rank").GetComponent<Image>();
        // Without includeInactive, only the digit images that are active at init are collected.
        power__imageArrary = transform.Find("FightingForce").GetComponentsInChildren<Image>();
        uiArenaRoleInfoHeroControllerArrary = transform.Find("ScrollRect_HeroList").GetComponentsInChildren<UI_Arena_RoleInfo_HeroController>(true);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // A missing first argument, or one that is not a C_RankInfo, throws here.
        C_RankInfo rankInfo = (C_RankInfo)objects[0];
        // The row whose ranking equals the player's own arena rank shows the local player name.
        // The arena rank record is used directly, so it must exist; UI_Arena fills the list only
        // when it does.
        if (rankInfo.Ranking == ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__ArenaID).Rank)
        {
            text__role_name.text = ClientDateBase.Instance().PlayerInfoData.PlayerName;
        }
        else
        {
            text__role_name.text = rankInfo.Name;
        }
        text__score.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Ladder1009").Replace("%1", rankInfo.Socre.ToString());
        UI_Behaviour_Helper.UpdatePowerShow(power__imageArrary, rankInfo.Capacity);
        UI_Behaviour_Helper.UpdateRankShow(image__Rank_numArrary, image__rank_num, rankInfo.Ranking);
        if (rankInfo.Robot)
        {
            //如果是robot类型
            for (int i = 0; i < uiArenaRoleInfoHeroControllerArrary.Length; i++)
            {
                // Slots beyond the id list are emptied: with 5 slots and 3 ids, slots 3 and 4 get
                // OpenWindow(null).
                if (i >= rankInfo.HeroIdList.Count)
                {
                    uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(null);
                    continue;
                }
                C_MonsterInfo heroInFo = SingletonGeneric<ResMan>.Instance.LoadCSV_MonsterInfo(rankInfo.HeroIdList[i]);
                uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(rankInfo.Robot, heroInFo);
            }
        }
        else
        {
            //非机器人
            for (int i = 0; i < uiArenaRoleInfoHeroControllerArrary.Length; i++)
            {
                if (i >= rankInfo.HeroIdList.Count)
                {
                    uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(null);
                    continue;
                }
                C_HeroInFo heroInFo = new C_HeroInFo();
                heroInFo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(rankInfo.HeroIdList[i]);
                // Quality is indexed by the same position as HeroIdList, so it needs an entry for
                // every hero shown.
                heroInFo.UpdateHeroQulity(rankInfo.Quality[i]);
                uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(rankInfo.Robot, heroInFo);
            }
        }
        // The row is activated only after all of its fields are filled.
        CacheGameObject.SetActive(true);
    }


    #region 多语言组件集合
    Text image_FightingForce; 
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image_FightingForce = transform.Find("text__fightingForce").GetComponent<Text>();
    }
    
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image_FightingForce, "CommonUI1027");
    }
    #endregion
}
