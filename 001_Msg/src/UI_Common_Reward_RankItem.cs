/*
 * Fills one rank reward row: from a 1-based rank it shows the rank badge, the name of whoever
 * holds that place and the rewards for it. Which rank board and reward table are read depends on
 * the static UI_Common_reward.Type, which the reward window stores before it builds its rows: 1
 * selects arena, 2 selects ladder.
 */
using DataBaseSpace;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static DataBaseSpace.ParameterDate;

public class UI_Common_Reward_RankItem : UI_Behaviour
{
    Text text__role_name;
    UI_Common_Item[] uiCommonItemArrary;

    Image image__rank_num;
    Image[] image__Rank_numArrary;

    protected override void OnInitWindow()
    {
        text__role_name = transform.Find("text__role_name").GetComponent<Text>();
        uiCommonItemArrary = transform.Find("RewardList").GetComponentsInChildren<UI_Common_Item>(true);

        // Passing true gathers hidden rank images as well as visible ones.
        image__Rank_numArrary = transform.Find("Rank_num").GetComponentsInChildren<Image>(true);
        image__rank_num = transform.Find("image__rank").GetComponent<Image>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        if (objects == null) { Debug.LogError("数据异常  [UI_Arena_Reward_RankItem]"); return; }
        int rank_num = (int)objects[0];
        List<C_RankInfo> rankInfoList = null;
        C_RankRewardInfo rankRewardInfo = null;

        switch (UI_Common_reward.Type)
        {
            case 1:
                rankInfoList = ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__ArenaID).GetRankList();
                rankRewardInfo = ClientDateBase.Instance().RankRewardData.GetRankReward(DataBaseSpace.RewardEnum.Arena, rank_num);
                break;

            case 2:
                // The ladder board may be absent, in which case rankInfoList stays null and the
                // name falls back to the placeholder text.
                rankInfoList = ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__LadderID) != null ? ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__LadderID).GetRankList() : null;
                rankRewardInfo = ClientDateBase.Instance().RankRewardData.GetRankReward(DataBaseSpace.RewardEnum.Ladder, rank_num);
                break;
        }

        //加载排名显示
        UI_Behaviour_Helper.UpdateRankShow(image__Rank_numArrary, image__rank_num, rank_num);//加载排名

        // Ranks are 1-based, so rank 3 reads index 2, and a rank past the end of the board, such
        // as 60 with 50 entries, shows the Main1012 text.
        if (rankInfoList != null && rank_num <= rankInfoList.Count)
        {
            C_RankInfo rankInfo = rankInfoList[rank_num - 1];
            // For the local player's own entry the name comes from PlayerInfoData rather than from
            // the board record.
            string roleName = rankInfo.RoleId != ClientDateBase.Instance().PlayerInfoData.PlayerID ? rankInfo.Name : ClientDateBase.Instance().PlayerInfoData.PlayerName;
            text__role_name.text = roleName;
        }
        else
        {//没有该玩家
            text__role_name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Main1012", false);
        }

        //先隐藏
        for (int i = 0; i < uiCommonItemArrary.Length; i++)
        {
            uiCommonItemArrary[i].gameObject.SetActive(false);
        }
        //逐次打开
        for (int i = 0; i < rankRewardInfo.ItemReward.Count; i++)
        {
            uiCommonItemArrary[i].OpenWindow(rankRewardInfo.ItemReward[i].Key, rankRewardInfo.ItemReward[i].Value);
        }
    }
}
