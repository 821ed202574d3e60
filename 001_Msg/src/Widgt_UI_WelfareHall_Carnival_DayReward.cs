/*
 * Fills one day page of the carnival scroll view: when the page's data (a day number from 1 to 7)
 * changes, it loads that day's reward rows and hands one to each child row widget. Widgets are
 * found once at init, and those beyond the day's row count are hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public class Widgt_UI_WelfareHall_Carnival_DayReward : HMScrollItem
{

    private Widgt_UI_WelfareHall_Carnival_DayReward_Item[] carnivalDayRewardItemArrary;
    private List<C_Welfare_CarnivalInfo> welfareHallCarnivalInfoList = new List<C_Welfare_CarnivalInfo>();


    /// <summary>
    /// 初始化Item数据，这是用来缓存一些对当前这条数据处理，防止重复执行
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        // Passing true also finds inactive children, so widgets hidden for a short day are still
        // found when the page is reused.
        this.carnivalDayRewardItemArrary = this.transform.Find("Grid_reward").GetComponentsInChildren<Widgt_UI_WelfareHall_Carnival_DayReward_Item>(true);

    }

    /// <summary>
    /// 当Item数据改变时
    /// </summary>
    protected override void OnChange()
    {
        base.OnChange();
        int day = (int)this.GetData();
        this.InitDayRewardItem(day);
    }

    private void InitDayRewardItem(int day)
    {
        // All widgets are shown first, then those past the row count are hidden, e.g. 5 widgets
        // and 3 rows hide widgets 3 and 4.
        this.welfareHallCarnivalInfoList = SingletonGeneric<ResMan>.Instance.LoadCSV_Activity_CarnivalInfo(day);
        for (int i = 0; i < this.carnivalDayRewardItemArrary.Length; i++)
        {
            this.carnivalDayRewardItemArrary[i].gameObject.SetActive(true);
        }
        for (int i = this.welfareHallCarnivalInfoList.Count; i < this.carnivalDayRewardItemArrary.Length; i++)
        {
            this.carnivalDayRewardItemArrary[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < this.welfareHallCarnivalInfoList.Count; i++)
        {
            this.carnivalDayRewardItemArrary[i].OpenWindow(this.welfareHallCarnivalInfoList[i]);
        }
    }

}
