/*
 * Caches leaderboard pages and rank-reward tables on the client. TotalRankData keeps one RankDate
 * per rank id, replaced on each server reply, and asks each entry whether enough time has passed
 * to request it again. RankDate holds the player's own rank and value plus the listed entries. It
 * limits refreshes to once an hour, with a one-shot bypass after a fight for rank types 1 and 2.
 * RankRewardData loads each reward table from CSV the first time it is needed and finds the tier
 * covering a given rank.
 */
using Msg;
using System;
using System.Collections.Generic;
using UnityEngine;
using SetData;



namespace DataBaseSpace
{
    public class TotalRankData
    {
        private Dictionary<int, RankDate> clientRankDateDictionary = new Dictionary<int, RankDate>();

        public TotalRankData()
        {
        }
        public void UpdateRankDate(SC_RankInfo data)
        {

            // A fresh RankDate is built for every reply, so the entry list never mixes rows from
            // two replies.
            RankDate rankdate = new RankDate();
            rankdate.UpdateRankInfo(data);
            if (clientRankDateDictionary.ContainsKey(data.rankId))
            {
                clientRankDateDictionary[data.rankId] = rankdate;
            }
            else
            {
                clientRankDateDictionary.Add(data.rankId, rankdate);
            }
        }

        public RankDate GetRankDate(int rankType)
        {
            // Returns null for a rank id that has had no reply yet.
            if (clientRankDateDictionary.ContainsKey(rankType))
            {
                return clientRankDateDictionary[rankType];
            }
            else
            {
                return null;
            }
        }
        public bool CanRequestRankDataFromSever(int rankType)
        {
            // A rank id with no cached data can always be requested.
            if (!clientRankDateDictionary.ContainsKey(rankType))
            {
                return true;

            }
            else
            {
                //如果是，不是竞技场就是关注等级和战力，相隔一小时请求，（注意竞技场不同）
                return clientRankDateDictionary[rankType].JudgeCanRequest();


            }
        }



    }



    public class RankDate
    {
        private bool isInit = false;
        private int rankType = 0;
        private int rankValue;
        private int rank = 0;
        private bool _afterChallenge;
        /// <summary>
        /// Overwritten with the current time in UpdateRankInfo, which TotalRankData calls right
        /// after creating an entry.
        /// </summary>
        private DateTime lastRequestDateTime = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));
        private List<C_RankInfo> rankfliterList = new List<C_RankInfo>();

        public RankDate()
        {
        }

        public List<C_RankInfo> GetRankList()
        {
            // Logs the error but still returns the list, which is empty before the first update.
            if (!isInit)
            {
                UnityEngine.Debug.LogError("【DateBase】 RankDate have not Init");
            }
            return rankfliterList;
        }

        public void UpdateRankInfo(SC_RankInfo data)
        {
            rankType = data.rankId;
            rank = data.ranking;
            rankValue = data.value;

            // Rows are appended, and each carries the rank id of the reply.
            for (int i = 0; i < data.info.Count; i++)
            {
                RankInfo rankinfo = data.info[i];
                C_RankInfo crankinfo = new C_RankInfo();

                crankinfo.Setinfo(rankinfo);
                crankinfo.SetRankType(rankType);
                rankfliterList.Add(crankinfo);
            }

            // Records the time of this reply, which the hourly checks measure from.
            lastRequestDateTime = ClientTimeData.GetRealSystemTime();
            isInit = true;
        }


        public bool JudgeCanRequest()
        {
            // Rank types 1 and 2 go through the check that also honours the after-fight flag;
            // other types use the plain hourly check.
            if (rankType == 1 || rankType == 2)
            {
                return JudgeArean_LadderRankInfo();
            }
            else
            {
                //判断其他排行榜是否可以请求，3600s
                return JudgeNormalRankInfo();
            }
        }
        private bool JudgeNormalRankInfo()
        {
            // 3600 seconds is one hour, so 59 minutes after the last reply gives false and 60
            // minutes gives true.
            if ((ClientTimeData.GetRealSystemTime() - lastRequestDateTime).TotalSeconds >= 3600.0f)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        private bool JudgeArean_LadderRankInfo()
        {
            // This check consumes the flag, so one fight permits exactly one early request.
            if (_afterChallenge)
            {
                _afterChallenge = false;
                return true;
            }
            else
            {
                if ((ClientTimeData.GetRealSystemTime() - lastRequestDateTime).TotalSeconds >= 3600.0f)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        public void RefreshRankInfoRequestTime__AfterFight()
        {
            // Only affects rank types 1 and 2, whose check reads this flag.
            _afterChallenge = true;
        }

        public void SetRankValue(int newValue)
        {
            // Changes only the stored value; rank and the entry list keep their values until the
            // next reply.
            rankValue = newValue;
        }
        public int RankType
        {
            get
            {
                return rankType;
            }
        }
        public int RankValue
        {
            get
            {
                return rankValue;
            }
        }

        public int Rank
        {
            get
            {
                return rank;
            }
        }
    }

    public enum RewardEnum
    {
        /// <summary>
        /// Each value is passed as an int to the reward CSV loader, so the numbers must match the
        /// loader's keys rather than declaration order.
        /// </summary>
        Power = 0,
        Level = 3,
        Arena = 1,
        Ladder = 2,
        CampPerson = 4,
        CampArmy = 5,
    }

    public class RankRewardData
    {
        /// <summary>
        /// One lazily filled list per reward kind; an empty list means not loaded yet.
        /// </summary>
        private List<C_RankRewardInfo> arenaCRewardList = new List<C_RankRewardInfo>();
        private List<C_RankRewardInfo> ladderCRewardList = new List<C_RankRewardInfo>();
        private List<C_RankRewardInfo> campPersonCRewardList = new List<C_RankRewardInfo>();
        private List<C_RankRewardInfo> campArmyCRewardList = new List<C_RankRewardInfo>();

        /// <summary>
        /// Tier totals are set through the loader's out parameter when the matching list is loaded.
        /// </summary>
        private int arenaRewardTotalCount;
        private int ladderRewardTotalCount;
        private int campersonRewardTotalCount;
        private int campArmyRewardTotalCount;

        public RankRewardData()
        {
        }
        public int ArenaRewardTotalCount
        {
            get
            {
                // A zero total triggers a load, which sets it. If the list is already loaded, the
                // call returns it without loading again.
                if (arenaRewardTotalCount == 0)
                {
                    GetRewardList(RewardEnum.Arena);
                }
                return arenaRewardTotalCount;
            }
        }
        public int LadderRewardTotalCount
        {
            get
            {
                if (ladderRewardTotalCount == 0)
                {
                    GetRewardList(RewardEnum.Ladder);
                }
                return ladderRewardTotalCount;
            }
        }
        public int CampersonRewardTotalCount
        {
            get
            {
                if (campersonRewardTotalCount == 0)
                {
                    GetRewardList(RewardEnum.CampPerson);
                }
                return campersonRewardTotalCount;
            }
        }
        public int CampArmyRewardTotalCount
        {
            get
            {
                if (campArmyRewardTotalCount == 0)
                {
                    GetRewardList(RewardEnum.CampArmy);
                }
                return campArmyRewardTotalCount;
            }
        }

        public List<C_RankRewardInfo> GetRewardList(RewardEnum rewardEnum)
        {
            switch (rewardEnum)
            {
                case RewardEnum.Arena:
                    {
                        // Loads only while the cached list is empty, so a table that loads empty
                        // is read again on the next call.
                        if (arenaCRewardList.Count <= 0)
                        {
                            arenaCRewardList = SingletonGeneric<ResMan>.Instance.LoadCSV_RankReward((int)rewardEnum, out arenaRewardTotalCount);
                        }
                        return arenaCRewardList;
                    }
                case RewardEnum.Ladder:
                    {
                        if (ladderCRewardList.Count <= 0)
                        {
                            ladderCRewardList = SingletonGeneric<ResMan>.Instance.LoadCSV_RankReward((int)rewardEnum, out ladderRewardTotalCount);
                        }
                        return ladderCRewardList;
                    }
                case RewardEnum.CampPerson:
                    {
                        if (campPersonCRewardList.Count <= 0)
                        {
                            campPersonCRewardList = SingletonGeneric<ResMan>.Instance.LoadCSV_RankReward((int)rewardEnum, out campersonRewardTotalCount);
                        }
                        return campPersonCRewardList;
                    }
                case RewardEnum.CampArmy:
                    {
                        if (campArmyCRewardList.Count <= 0)
                        {
                            campArmyCRewardList = SingletonGeneric<ResMan>.Instance.LoadCSV_RankReward((int)rewardEnum, out campArmyRewardTotalCount);
                        }
                        return campArmyCRewardList;
                    }
                // Power and Level have no reward table here and return null.
                default:
                    break;
            }
            return null;
        }

        public C_RankRewardInfo GetRankReward(RewardEnum rewardEnum, int rank)
        {
            List<C_RankRewardInfo> rewardList = GetRewardList(rewardEnum);
            // Returns the first tier whose inclusive range holds the rank: with tiers 1-1 and
            // 2-10, rank 5 gives the second. A rank past all tiers logs an error and returns null.
            for (int i = 0; i < rewardList.Count; i++)
            {
                if (rank >= rewardList[i].RankMap.Key)
                {

                    if (rank <= rewardList[i].RankMap.Value)
                    {
                        return rewardList[i];
                    }
                }
            }
            UnityEngine.Debug.LogError("【RankRewardDate】 C_Rank RewardInfo Is Null" + rank);
            return null;
        }



    }
}
