/*
 * Keeps ladder data for the UI: the rank reward table, the reward boxes keyed by box id, the
 * current rank id and the remaining challenge count. Boxes are replaced as a whole by
 * Init__LadderBoxINfo and then patched one at a time; the reward table is loaded on first use.
 */
using System.Collections.Generic;
using System.Linq;
using Msg;
using UI_struct;

namespace DataBaseSpace
{
    public class LadderData
    {
        private List<C_Common__Reward> _ladderDan_RewardList = new List<C_Common__Reward>();
        private Dictionary<int, LadderBoxDate> ladderBoxDateDic = new Dictionary<int, LadderBoxDate>();
        public int rankID;//竞技场排名目前的奇迹段位

        private int _challengeTimes;


        public List<C_Common__Reward> LadderDanRewardList
        {
            get
            {
                // Loads from the CSV and sorts by Id descending whenever the cached list is null
                // or empty, so an empty table is loaded again on each read.
                if (_ladderDan_RewardList == null || _ladderDan_RewardList.Count == 0)
                {
                    _ladderDan_RewardList = SingletonGeneric<ResMan>.Instance.LoadCSV_LadderMatchRewardInfo();
                    _ladderDan_RewardList =
                        _ladderDan_RewardList.OrderByDescending(reward => reward.Id).ToList();
                }
                return _ladderDan_RewardList;
            }
        }

        public Dictionary<int, LadderBoxDate> LadderBoxDateDic
        {
            get { return ladderBoxDateDic; }
        }

        public void Init__LadderBoxINfo(SC_ArenaBoxInfo data)
        {
            LadderBoxDateDic.Clear();
            for (int i = 0; i < data.info.Count; i++)
            {
                LadderBoxDate _date = new LadderBoxDate();
                _date.SetInfo(data.info[i]);
                // Dictionary.Add throws if the message repeats a BoxId.
                LadderBoxDateDic.Add(_date.BoxId,_date);
            }
        }

        public void Update__LadderBoxInfo(SC_arenaBoxGet data)
        {
            // Boxes not already known are ignored rather than added.
            if (LadderBoxDateDic.ContainsKey(data.info.boxId))
            {
                ladderBoxDateDic[data.info.boxId].SetInfo(data.info);
            }
        }

        public void ResetBoxInfo(int boxid)
        {
            if (LadderBoxDateDic.ContainsKey(boxid))
            {
                // Only the time is cleared; the id and values stay.
                ladderBoxDateDic[boxid].Time = 0;
            }
        }

        public C_Common__Reward GetRewardInfo()
        {
         // Linear search by rankID; null when no reward has that Id.
         for (int i = 0; i < LadderDanRewardList.Count; i++)
         {
             if (LadderDanRewardList[i].Id == rankID)
             {
                 return LadderDanRewardList[i];
             }
         }

            return null;
        }

        public int MaxChallengeTime
        {
            get
            {
                VipLevelInfo _vipInfo = ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo;
                return _vipInfo.Ladder;
            }
        }

        public int ChallengeTimes
        {
            get { return _challengeTimes; }
        }

        /// <summary>
        ///     挑战次数
        /// </summary>
        /// <param name="newValue"></param>
        public void UpdateChallengeTimes(int newValue)
        {
            // Stores the VIP maximum minus newValue; e.g. a maximum of 10 and newValue 3 leave 7.
            // The maximum is read at call time, so a later VIP change does not alter the stored
            // count.
            _challengeTimes = MaxChallengeTime - newValue;
        }
    }
}
