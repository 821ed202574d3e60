/*
 * Keeps client state for the trial tower: the current floor count, whether a reward can be
 * claimed, the first clearer's name and fight power, and a reward table. UpdateShineTowerInfo
 * overwrites the first four from one server message, UpdateTowerCount changes only the count, and
 * GetTotalInfo loads the table through ResMan the first time it finds the list empty.
 */
using System;
using System.Collections.Generic;
using UI_Interface;
using System.Linq;
using DataBaseSpace;

namespace DataBaseSpace
{
    public class TrialData
    {
        int firstpass__fightPower = 0;
        string firstpass__PlayerName;
        bool _canGetReward = false;

        List<C_ShineTowerInfo> trial__rewardList = new List<C_ShineTowerInfo>();

        /// <summary>
        /// 试炼层数
        /// </summary>
        int shinTowerCount = 1;


        /// <summary>
        /// 首通玩家的战斗力
        /// </summary>
        public int FirstpassFightPower { get { return firstpass__fightPower; } }

        /// <summary>
        /// 层数主角的名字
        /// </summary>
        public string FirstpassPlayerName { get { return firstpass__PlayerName; } }



        /// <summary>
        /// 试炼层数
        /// </summary>
        public int ShinTowerCount
        {
            get
            {
                return shinTowerCount;
            }
        }

        /// <summary>
        /// 是否可以领取奖励
        /// </summary>
        public bool CanGetReward
        {
            get
            {
                return _canGetReward;
            }

            set
            {

                _canGetReward = value;
            }
        }

        //UI或者排名系统类型会有共用的引用
        public List<C_ShineTowerInfo> GetTotalInfo()
        {
            // An empty list triggers the load, so if ResMan returns an empty list the load repeats
            // on every call; the same list instance goes to every caller, so a change made by one
            // is seen by all.
            if (trial__rewardList.Count <= 0)
            {
                trial__rewardList = SingletonGeneric<ResMan>.Instance.LoadCSV__ShineTower__totalrewadrInfo();
            }

            return trial__rewardList;
        }

        public void UpdateTowerCount(int newtowerCount)
        {
            shinTowerCount = newtowerCount;

        }



        public void UpdateShineTowerInfo(Msg.SC_ShinTowerInfo data)
        {
            CanGetReward = data.award;
            shinTowerCount = data.shinTowerCount;
            firstpass__PlayerName = data.roleName;
            firstpass__fightPower = data.capacity;
        }
    }
}
