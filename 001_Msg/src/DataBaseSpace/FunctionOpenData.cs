/*
 * Tracks which function-unlock buttons the player has already been shown, and queues the info of
 * newly unlocked ones for display. InitHasOpened_Data must run first: it loads the function id
 * list for the camp, which the other methods use, and records the ids that are already open.
 * GetNewFunctionOpenData finds ids not yet recorded, queues info for those that can now open and
 * returns the first one; TryGetWaitedQueueData hands out the rest one by one.
 * UpdateDataAfterFuctionOpenEnd then marks the new ids as opened. The guide system can remove ids
 * from, or add ids to, the opened list directly.
 */
using System.Collections.Generic;
using UI;
using UnityEngine;

namespace DataBaseSpace
{
    public class FunctionOpenData
    {
        public FunctionOpenData()
        {
            hasOpenedList_btn = new List<int>();
            newOpenList_btn = new List<int>();
            willOpenFunctionQueue = new Queue<FunctionOpenInfo>();
        }
        private List<int> allFunctionIdList_btn;
        public List<int> AllFunctionIdListBtn { get { return allFunctionIdList_btn; } }
        /// <summary>
        /// Split on '|' and parsed with int.Parse once at construction, giving six entries. The
        /// getter returns the array itself, so callers can change its contents.
        /// </summary>
        private readonly int[] _teamPostionOpenLvTable = System.Array.ConvertAll("1|2|3|7|11|15".Split('|'), int.Parse);
        public int[] TeamPostionOpenLvTable { get { return _teamPostionOpenLvTable; } }
        /// <summary>
        /// 装备开放表
        /// </summary>
        private readonly int[] _equipOpenLvTable = System.Array.ConvertAll("10|5|12|5|10|8|8|12".Split('|'), int.Parse);
        public int[] EquipOpenLvTable { get { return _equipOpenLvTable; } }

        private List<int> hasOpenedList_btn;
        public List<int> HasOpenedListBtn { get{return hasOpenedList_btn;} }
        private List<int> newOpenList_btn;
        private Queue<FunctionOpenInfo> willOpenFunctionQueue;
        /// <summary>
        /// Precondition for the other methods: allFunctionIdList_btn stays null until this runs.
        /// </summary>
        public void InitHasOpened_Data()
        {
            allFunctionIdList_btn =  SingletonGeneric<LoaderManager>.Instance.GetTable<FunctionOpenCTable>().GetFunctionOpenListByCamp();
            for (int i = 0; i < allFunctionIdList_btn.Count; i++)
            {
                bool isCanOpen = FunctionOpenUtil.CheckFunctionCanOpen(allFunctionIdList_btn[i],false);
                if (isCanOpen)
                {
                    hasOpenedList_btn.Add(allFunctionIdList_btn[i]);
                }
            }
        }
        /// <summary> 得到功能开启所需要要显示的数据
        /// </summary>
        /// <returns></returns>
        public FunctionOpenInfo GetNewFunctionOpenData()
        {
            newOpenList_btn.Clear();
            for (int i = 0; i < allFunctionIdList_btn.Count; i++)
            {
                int oneId = allFunctionIdList_btn[i];
                if (hasOpenedList_btn.Contains(oneId))
                {
                    continue;
                }
                FunctionOpenInfo functionInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_UiFuctionOpenInFo(allFunctionIdList_btn[i]);
                // Info with IconBelongTo of -1 is recorded as opened at once and never queued for
                // display.
                if (functionInfo.IconBelongTo == -1)
                {
                    hasOpenedList_btn.Add(allFunctionIdList_btn[i]);
                }
                else
                {
                    bool isCanOpen = FunctionOpenUtil.CheckFunctionCanOpen(oneId, false);
                    if (isCanOpen)
                    {
                        newOpenList_btn.Add(oneId);
                    }
                }
            }

            for (int i = 0; i < newOpenList_btn.Count; i++)
            {
                willOpenFunctionQueue.Enqueue(SingletonGeneric<ResMan>.Instance.LoadCSV_UiFuctionOpenInFo(newOpenList_btn[i]));
            }
            // Returns null when nothing new was found and the queue was empty.
            return TryGetWaitedQueueData();
        }
        /// <summary>
        /// Moves this pass's new ids into the opened list, skipping ids that are already there.
        /// </summary>
        public void UpdateDataAfterFuctionOpenEnd()
        {
            for (int i = 0; i < newOpenList_btn.Count; i++)
            {
                if (hasOpenedList_btn.Contains(newOpenList_btn[i]))
                {
                    continue;
                }
                hasOpenedList_btn.Add(newOpenList_btn[i]);
            }
        }
        public FunctionOpenInfo TryGetWaitedQueueData()
        {
            if (willOpenFunctionQueue.Count > 0)
            {
                return willOpenFunctionQueue.Dequeue();
            }
            return null;
        }
        /// <summary>
        /// 指引引导有没有删除
        /// </summary>
        /// <param name="id"></param>
        public void GuideSystem_TryRemove(int id)
        {
            if (hasOpenedList_btn.Contains(id))
            {
                hasOpenedList_btn.Remove(id);
            }
        }
        /// <summary>
        /// 更新数据 有没有开启成功
        /// </summary>
        /// <param name="openId">Open identifier.</param>
        public void UpdateDataAfterGuideSystemOpenFunction(int openId)
        {
            if (openId == -1)
            {
                return;
            }
            if (hasOpenedList_btn.Contains(openId)) {
                return;
            }
            if (openId == FunctionOpenUtil.GetFunctionOpenIdByUiName("NewEquipOpen"))
            {
                return;
            }
            hasOpenedList_btn.Add(openId);
        }
    }
}
