using System.Collections.Generic;
using Msg;
using UI_Enum;
using UI_Interface;

namespace DataBaseSpace
{
    /// <summary>
    /// Welfare hall activities (ids in the Welfare_Activity table: 1001 carnival, 1002 seven-day
    /// login gift, 1003 sign-in, 1004 VIP gift, 1005 total recharge); reports to the promote system
    /// whether any of them has a reward to claim.
    /// </summary>
    public class ActivityData : IUiSystemPromoteObserver
    {
        public WelfareCarnivalData WelfareCarnivalData = new WelfareCarnivalData();
        public WelfareSevenDayGiftData WelfareSevenDayGiftData = new WelfareSevenDayGiftData();
        public WelfareSignData WelfareSignData = new WelfareSignData();
        public WelfareVipGiftData WelfareVipGiftData = new WelfareVipGiftData();
        public WelfareRechargeData WelfareRechargeData = new WelfareRechargeData();

        UiPromoteTypeEnum IUiSystemPromoteObserver.GetType()
        {
            return UiPromoteTypeEnum.UI_WelfareHall;
        }

        bool IUiSystemPromoteObserver.JudgeCanPromote()
        {
            return WelfareVipGiftData.JudgeCanGetVipGift() || WelfareSignData.JudeCanPromote() ||
                   WelfareSevenDayGiftData.JudeCanPromote() || WelfareCarnivalData.JudeCanPromote() ||
                   WelfareRechargeData.JudgeWeekCanPromote() || WelfareRechargeData.JudgeDayCanPromote();
        }

        /// <summary>
        /// The carnival list is the only activity data not pushed with the system state. Until it
        /// has arrived it is requested here and the caller is told of the reply; returns true then.
        /// </summary>
        public bool NeedRequestDataFromSever(IMsgCallBack callBack)
        {
            if (WelfareCarnivalData.IsInit)
            {
                return false;
            }
            SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ACTIVITY_CARNIVAL_LIST, callBack);
            Session.Send(MsgCode.CS_ACTIVITY_CARNIVAL_LIST);
            Session.ShowSmallLoading__WhenSendRequestToSever();
            return true;
        }

        /// <summary>
        /// The activities of the table that the player's level has opened, in table order.
        /// </summary>
        public List<Welfare_ActivityInfo> filterwelfareHallActivityList()
        {
            List<Welfare_ActivityInfo> all = SingletonGeneric<LoaderManager>.Instance.GetTable<Welfare_ActivityCTable>().GetAllData();
            return all.FindAll(info => ClientDateBase.Instance().PlayerInfoData.Lv >= info.OpenLv);
        }
    }

    /// <summary>
    /// 狂欢七日: claimed reward ids and the progress of each condition.
    /// </summary>
    public class WelfareCarnivalData
    {
        private bool isInit;
        private List<int> haveRewardList = new List<int>();
        private List<IntMap> currentyCondition = new List<IntMap>();

        /// <summary>
        /// Set from the login reminders; stands for the red dot until the list arrives.
        /// </summary>
        public bool originalCondition { get; set; }

        public bool IsInit
        {
            get { return isInit; }
        }

        public List<int> HaveRewardList
        {
            get { return haveRewardList; }
        }

        //key: 狂欢表 id, value: 当前进度
        public List<IntMap> CurrentyCondition
        {
            get { return currentyCondition; }
        }

        public void Init(SC_ActivitySevenInfo data)
        {
            haveRewardList = new List<int>(data.rewardId);
            currentyCondition = new List<IntMap>(data.conditionCurValue);
            isInit = true;
        }

        public void AddDay(int rewardId)
        {
            haveRewardList.Add(rewardId);
        }

        /// <summary>
        /// A reward of a day already reached whose progress meets its condition and that is not
        /// claimed yet.
        /// </summary>
        public bool JudeCanPromote()
        {
            if (!isInit)
            {
                return originalCondition;
            }
            int today = ClientDateBase.Instance().ClientTimeData.GetTimeSpanFromSeverBeginDateToToday().Days + 1;
            for (int day = 1; day <= 7 && day <= today; day++)
            {
                List<C_Welfare_CarnivalInfo> list = SingletonGeneric<ResMan>.Instance.LoadCSV_Activity_CarnivalInfo(day);
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].CurrentValue >= list[i].ConditionValue && !haveRewardList.Contains(list[i].Id))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 七日登录: the days whose gift has been claimed.
    /// </summary>
    public class WelfareSevenDayGiftData
    {
        private List<int> rewardDayList = new List<int>();

        public void Init(List<int> openServerLogin)
        {
            rewardDayList = new List<int>(openServerLogin);
        }

        public void AddRewardDay(int day)
        {
            rewardDayList.Add(day);
        }

        public bool JudgeIsReward(int day)
        {
            return rewardDayList.Contains(day);
        }

        /// <summary>
        /// A day up to today (at most day 7) whose gift is not claimed yet.
        /// </summary>
        public bool JudeCanPromote()
        {
            int today = ClientDateBase.Instance().ClientTimeData.GetTimeSpanFromSeverBeginDateToToday().Days + 1;
            for (int day = 1; day <= 7 && day <= today; day++)
            {
                if (!JudgeIsReward(day))
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 签到: days signed so far and whether today is signed.
    /// </summary>
    public class WelfareSignData
    {
        private int totalSignTimes;
        private bool hasSigned;
        private List<C_Welfare_SignInfo> welfareHallInfoDateList;

        public int TotalSignTimes
        {
            get { return totalSignTimes; }
        }

        public bool HasSigned
        {
            get { return hasSigned; }
        }

        public List<C_Welfare_SignInfo> WelfareHallInfoDateList
        {
            get
            {
                if (welfareHallInfoDateList == null)
                {
                    welfareHallInfoDateList = SingletonGeneric<ResMan>.Instance.LoadCSV_WelfareHallInfo();
                }
                return welfareHallInfoDateList;
            }
        }

        public void Init(SC_SystemState data)
        {
            totalSignTimes = data.signDay;
            hasSigned = data.ifSign;
        }

        /// <summary>
        /// A sign reply signs today, one more day.
        /// </summary>
        public void UpdateTotalSignTimes()
        {
            totalSignTimes++;
            hasSigned = true;
        }

        public bool JudeCanPromote()
        {
            return !hasSigned && totalSignTimes < WelfareHallInfoDateList.Count;
        }
    }

    /// <summary>
    /// VIP 等级礼包: the gift level offered next.
    /// </summary>
    public class WelfareVipGiftData
    {
        private int vipGiftLevel;

        public int VipGiftLevel
        {
            get { return vipGiftLevel; }
        }

        public void Init(SC_SystemState data)
        {
            vipGiftLevel = data.vipGiftLevel;
        }

        public void Update(SC_VipGift data)
        {
            vipGiftLevel = data.nextVipLv;
        }

        /// <summary>
        /// The offered gift (level 0 offers level 1) is claimable once the player's VIP level
        /// reaches it, until every gift of the table is claimed.
        /// </summary>
        public bool JudgeCanGetVipGift()
        {
            if (vipGiftLevel >= SingletonGeneric<ResMan>.Instance.LoadCSV_MaxVipLevel())
            {
                return false;
            }
            int giftLevel = vipGiftLevel == 0 ? 1 : vipGiftLevel;
            return ClientDateBase.Instance()._VipData.VipLv >= giftLevel;
        }
    }

    /// <summary>
    /// 累计充值: amounts paid today and this week and the reward ids claimed.
    /// </summary>
    public class WelfareRechargeData
    {
        public int DayPayNum;
        public int WeekPayNum;
        public List<int> PayAward = new List<int>();

        public void Init(SC_SystemState data)
        {
            DayPayNum = data.dayPayNum;
            WeekPayNum = data.weekPayNum;
            PayAward = new List<int>(data.payAward);
        }

        public bool ComparePayReward(int id)
        {
            return PayAward.Contains(id);
        }

        public bool JudgeDayCanPromote()
        {
            return CanPromote(1, DayPayNum);
        }

        public bool JudgeWeekCanPromote()
        {
            return CanPromote(2, WeekPayNum);
        }

        //totalType 1 每日, 2 每周
        private bool CanPromote(int totalType, int payNum)
        {
            List<C_Welfare_ReChargeInfo> list = SingletonGeneric<ResMan>.Instance.LoadCSV_Activity_TotalChargeInfo(totalType);
            for (int i = 0; i < list.Count; i++)
            {
                if (payNum >= list[i].TotalValue && !ComparePayReward(list[i].Id))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
