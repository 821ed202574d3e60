/*
 * Fills one floor entry of the reward list. It shows the floor number and puts the floor's item
 * rewards and then its coin rewards into the pre-placed UI_Common_Item slots. Each slot gets a
 * key/value pair; entries with a key of -1 hide their slot, and any slots left over after the
 * rewards are hidden too.
 */
using DataSupport;
using System.Collections.Generic;
using UI_struct;
using UnityEngine;
using UnityEngine.UI;

public class UI_Trial_Reward_ItemController : UI_Behaviour_Language
{
    private UI_Common_Item[] uiCommonItems;
    private Text text_floor;

    /// <summary>
    /// Reused buffer, cleared on each open so rewards from the previous floor do not remain.
    /// </summary>
    private List<Map> rewadList = new List<Map>(); 
    /*——————————————————————————————————以上为组件区————————————————————————————————————————————————*/


    protected override void OnInitWindow()
    {
        uiCommonItems = transform.Find("Grid_Item").GetComponentsInChildren<UI_Common_Item>(true);
        text_floor = transform.Find("text__towerNum").GetComponent<Text>();
    }
    
    protected override void OnOpenWindow(params object[] objects)
    {
        C_ShineTowerInfo c_ShineTowerInfo = (C_ShineTowerInfo)objects[0];

        rewadList.Clear();
        text_floor.text = ResMan.Instance.LoadCSV_Language("TrialUI1002").Replace("%1", c_ShineTowerInfo.Id.ToString());
        // Item rewards come first and coin rewards after them, so slot i always matches
        // rewadList[i] in that order.
        for (int i = 0; i < c_ShineTowerInfo.RewardMaps.Count; i++)
        {
            rewadList.Add(c_ShineTowerInfo.RewardMaps[i]);
        }
        for (int i = 0; i < c_ShineTowerInfo.CoinRewardMaps.Count; i++)
        {
            rewadList.Add(c_ShineTowerInfo.CoinRewardMaps[i]);
        }

        for (int i = 0; i < rewadList.Count; i++)
        {
            Map boj = rewadList[i];
            // A key of -1 marks an empty reward entry; its slot is hidden but still takes up that
            // position.
            if (boj.Key == -1)
            {
                uiCommonItems[i].transform.gameObject.SetActive(false);
            }
            else
            {
                if (!uiCommonItems[i].transform.gameObject.activeSelf)
                {
                    uiCommonItems[i].transform.gameObject.SetActive(true);
                }
                // Each slot gets the reward key and value as two open arguments. The reward count
                // must not exceed the number of slots under "Grid_Item", or the index goes out of
                // range.
                uiCommonItems[i].OpenWindow(new object[] { rewadList[i].Key, rewadList[i].Value });
            }
        }

        // Slots beyond the reward count are hidden; for example, 3 rewards and 5 slots hide slots
        // 3 and 4.
        for (int j = rewadList.Count; j < uiCommonItems.Length; j++)
        {
            uiCommonItems[j].transform.gameObject.SetActive(false);
        }
    }
}
