/*
 * Fills one dan reward row from a C_Common__Reward with dan badge and number sprites, the row
 * name, a score range line and the reward items. The UI_Common_Item slots are gathered once at
 * init and reused. Each open hides all of them, then opens one slot per ItemReward pair of item id
 * and amount.
 */
using DataBaseSpace;
using UnityEngine;
using UnityEngine.UI;
using static DataBaseSpace.ParameterDate;

/// <summary>
/// 奖励列表item
/// 段位， 名次
/// </summary>
public class UI_Common_Reward_DanItem : UI_Behaviour
{
    Text text__dan_name;
    Text text__dan_score;
    //需要刷新此物体
    UI_Common_Item[] uiCommonItemArrary;
    Image image__dan;
    Image image__dan_num;

    protected override void OnInitWindow()
    {
        text__dan_name = transform.Find("text__dan_name").GetComponent<Text>();
        text__dan_score = transform.Find("text__dan_score").GetComponent<Text>();
        image__dan = transform.Find("image__dan").GetComponent<Image>();
        image__dan_num = transform.Find("image__dan/image__dan_num").GetComponent<Image>();
        // Passing true includes inactive slots, which matters because every open deactivates them
        // before filling.
        uiCommonItemArrary = transform.Find("RewardList").GetComponentsInChildren<UI_Common_Item>(true);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        C_Common__Reward cache__arenaRewardInfo = (C_Common__Reward)objects[0];
        //加载段位信息
        image__dan.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite("ArenaDan/" + cache__arenaRewardInfo.Dan + "_small");
        image__dan_num.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite("ArenaDan/" + cache__arenaRewardInfo.DanNum);
        text__dan_name.text = UI_Behaviour_Helper.GetDanRewardName(cache__arenaRewardInfo);
        //加载条件
        if (cache__arenaRewardInfo.MaxScore == -1)
        {
            // A MaxScore of -1 means no upper bound, so only MinScrore fills %1 of Arena1015;
            // otherwise MinScrore 1200 and MaxScore 1500 put 1200-1500 into %1 of Arena1014.
            text__dan_score.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1015", false).Replace("%1", cache__arenaRewardInfo.MinScrore + "");
        }
        else
        { text__dan_score.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1014", false).Replace("%1", cache__arenaRewardInfo.MinScrore + "-" + cache__arenaRewardInfo.MaxScore); }

        //加载列表
        //先隐藏
        for (int i = 0; i < uiCommonItemArrary.Length; i++)
        {
            uiCommonItemArrary[i].CacheGameObject.SetActive(false);
        }
        //逐次打开
        for (int i = 0; i < cache__arenaRewardInfo.ItemReward.Count; i++)
        {
            // Slot i shows reward i, so the reward list may not hold more entries than there are
            // slots.
            uiCommonItemArrary[i].OpenWindow(cache__arenaRewardInfo.ItemReward[i].Key, cache__arenaRewardInfo.ItemReward[i].Value);
        }
    }
}
