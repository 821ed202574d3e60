using System.Collections.Generic;
using System.Linq;
using Msg;

namespace DataBaseSpace
{
    /// <summary>
    /// Local arena: challenge count, opponents, battle log and the dan (tier) reward table.
    /// </summary>
    public class ArenaData
    {
        /// <summary>
        /// Loaded lazily from CSV on first use, sorted by descending Id like the ladder tiers.
        /// </summary>
        private List<C_Common__Reward> _arenaDan_RewardList = new List<C_Common__Reward>();
        private List<C_RankInfo> _arenaOpponentInfoList = new List<C_RankInfo>();
        private List<C_ArenaBattleLogInfo> _arenaBattleLogInfoList = new List<C_ArenaBattleLogInfo>();
        public int rankID;//竞技场排名目前的段位

        private int _challengeTimes;

        public List<C_Common__Reward> ArenaDanRewardList
        {
            get
            {
                if (_arenaDan_RewardList == null || _arenaDan_RewardList.Count == 0)
                {
                    _arenaDan_RewardList = SingletonGeneric<ResMan>.Instance.LoadCSV_AllArenaRewardInfo();
                    _arenaDan_RewardList = _arenaDan_RewardList.OrderByDescending(reward => reward.Id).ToList();
                }
                return _arenaDan_RewardList;
            }
        }

        public List<C_RankInfo> ArenaOpponentInfoList
        {
            get { return _arenaOpponentInfoList; }
        }

        public List<C_ArenaBattleLogInfo> ArenaBattleLogInfoList
        {
            get { return _arenaBattleLogInfoList; }
        }

        /// <summary>
        /// Returns the tier reward whose Id equals rankID, or null if none matches.
        /// </summary>
        public C_Common__Reward GetRewardInfo()
        {
            for (int i = 0; i < ArenaDanRewardList.Count; i++)
            {
                if (ArenaDanRewardList[i].Id == rankID)
                {
                    return ArenaDanRewardList[i];
                }
            }
            return null;
        }

        public int MaxChallengeTimes
        {
            get
            {
                VipLevelInfo _vipInfo = ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo;
                return _vipInfo.Arena;
            }
        }

        public int ChallengeTimes
        {
            get { return _challengeTimes; }
        }

        /// <summary>
        /// 挑战次数: the server sends the count already used; the count left is stored.
        /// </summary>
        public void UpdateChallengeTimes(int newValue)
        {
            _challengeTimes = MaxChallengeTimes - newValue;
        }

        public void UpdateArenaInfo(SC_ArenaLocalInfo data)
        {
            UpdateChallengeTimes(data.arenaCount);
        }

        /// <summary>
        /// Replaces the opponent list in the server's order.
        /// </summary>
        public void UpdateArenaOpponentInfo(SC_ArenaOpponent data)
        {
            _arenaOpponentInfoList.Clear();
            for (int i = 0; i < data.info.Count; i++)
            {
                C_RankInfo info = new C_RankInfo();
                info.Setinfo(data.info[i]);
                _arenaOpponentInfoList.Add(info);
            }
        }

        /// <summary>
        /// Replaces the battle log in the server's order.
        /// </summary>
        public void UpdateArenaBattleLogInfo(SC_ArenaBattleLog data)
        {
            _arenaBattleLogInfoList.Clear();
            for (int i = 0; i < data.info.Count; i++)
            {
                C_ArenaBattleLogInfo info = new C_ArenaBattleLogInfo();
                info.SetInfo(data.info[i]);
                _arenaBattleLogInfoList.Add(info);
            }
        }
    }
}
