/*
 * Tracks the player's VIP level and experience plus daily VIP counters (day-gift level, diamond
 * purchases, money-tree uses, god-give count and time), filled from login, shop-purchase,
 * system-state and activity messages or set one at a time through Update_VipActivityDate.
 * Remaining-use counts subtract the used counts from the VipLevelInfo that ResMan returns for the
 * current level. As an IUiSystemPromoteObserver it reports UI_VIP and asks for a prompt when any
 * of three checks passes: day gift, free money tree, or an affordable diamond purchase.
 */
using UI_Enum;
using UI_Interface;
using DataBaseSpace;
namespace DataBaseSpace
{
    public class VipData : IUiSystemPromoteObserver
    {
        bool isInit = false;
        int vipLv = 0;
        int vipExp = 0;

        int vipDayGiftLevel = 0;

        int moneyTreeFreeNum = 0;  // 已经使用的免费摇钱树次数
        int moneyTreePayNum = 0;

        int godGiveNum = 0;      // 神赐已经领取的次数
        int godGiveTime = 0;  // 下次神赐的时间戳

        /// <summary>
        /// Starts at 1, not 0, until a system-state or diamond-info message replaces it; with this
        /// default the remaining diamond count is the level's VipDiamond minus one.
        /// </summary>
        int currentVipDiamondNum = 1;
        bool isDiamondActivityInit = false;

        VipDiamondInfo _vipDiamondInfo;
        /// <summary>
        /// Both are rewritten by every JudgeDiamondCanPromote call and hold only its latest lookup.
        /// </summary>
        int idTimes;

        UiPromoteTypeEnum IUiSystemPromoteObserver.GetType()
        {
            return UiPromoteTypeEnum.UI_VIP;
        }

        bool IUiSystemPromoteObserver.JudgeCanPromote()
        {
            // The || chain stops at the first true, so the diamond check, which reads several
            // tables, runs only when the other two are false.
            return JudgeVipGiftCanPromote()||JudgeSliverCanPromote()|| JudgeDiamondCanPromote();

        }

        /// <summary>
        /// Asks ResMan on every read for the current vipLv, so it follows changes from Init,
        /// Update_PlayerVipInfo and ResetVipLv.
        /// </summary>
        public VipLevelInfo PlayerCurrentVipLevelInfo { get { return SingletonGeneric<ResMan>.Instance.LoadCSV_VipLevelInfo(vipLv); } }


        /// <summary>
        /// vip经验值
        /// </summary>
        public int VipExp { get { return vipExp; } }
        /// <summary>
        ///  玩家vip等级
        /// </summary>
        public int VipLv { get { return vipLv; } }

        /// <summary>
        /// 玩家可领取的每日礼包等级 = 玩家真实vip等级 + 运营活动提升的额外的等级
        /// </summary>
        public int VipDayGiftLevel { get { return vipDayGiftLevel; } }

        public int CurrentVIpDiamondNum { get { return currentVipDiamondNum; } }

        /// <summary>
        /// 已经使用的免费摇钱树的次数
        /// </summary>
        public int MoneyTreeFreeNum { get { return moneyTreeFreeNum; } }

        /// <summary>
        /// 消费的时候 已经转动的摇钱树的次数
        /// </summary>
        public int MoneyTreePayNum { get { return moneyTreePayNum; } }

        /// <summary>
        /// 神赐下次领取时间
        /// </summary>
        public int GodGiveTime { get { return godGiveTime; } }

        /// <summary>
        /// 神赐已经领取的次数
        /// </summary>
        public int GodGiveNum { get { return godGiveNum; } }

        public bool IsDiamondActivityInit { get { return isDiamondActivityInit; } }


        /// <summary>
        /// 系统登陆数据源
        /// </summary>
        /// <param name="data"></param>
        public void Init(Msg.SC_Login data)
        {

            // VIP experience comes from the login's payNum, the same field Update_PlayerVipInfo
            // reads from purchase messages.
            vipExp = data.selfInfo.payNum;
            vipLv = data.selfInfo.vipLv;
        }



        public enum VipActivityEnum
        {
            /// <summary>
            /// 可领取的每日礼包等级 = 玩家真实vip等级+运营活动等级
            /// </summary>
            vipDayGiftLevel,
            /// <summary>
            /// 当前的vip钻石购买次数
            /// </summary>
            currentVipDiamondNum,
            /// <summary>
            /// 已经使用的免费摇钱树的次数
            /// </summary>
            moneyTreeFreeNum,
            /// <summary>
            /// 消费的次数
            /// </summary>
            moneyTreePayNum,

            /// <summary>
            /// 已经领取的神赐的次数
            /// </summary>
            godGiveNum,
            /// <summary>
            /// 神赐的时间戳
            /// </summary>
            godGiveTime,
        }

        /// <summary>
        /// 增加可领取的每日礼包等级
        /// </summary>
        /// <param name="lerpvalue"></param>
        public void UpdateVipDayGiftLevel(int lerpvalue)
        {
            // Adds rather than assigns, so the result builds on the level last set by
            // Update_Player_SystemState or Update_VipActivityDate; for example 3 plus 2 gives 5.
            vipDayGiftLevel += lerpvalue;
        }

        /// <summary>
        /// 每日特殊效果活动 的数据实时刷新
        /// </summary>
        /// <param name="data"></param>
        public void Update_Player_SystemState(Msg.SC_SystemState data)
        {

            currentVipDiamondNum = data.curVipDiamondNum;
            moneyTreeFreeNum = data.moneyTreeFreeNum;
            moneyTreePayNum = data.moneyTreePayNum;
            // Assigns the day-gift level outright, discarding any increase made earlier by
            // UpdateVipDayGiftLevel; the god-give fields are left untouched by this message.
            vipDayGiftLevel = data.vipDayGiftLevel;
            isInit = true;
        }

        /// <summary>
        /// 玩家vip相关信息数据初始化
        /// </summary>
        /// <param name="data"></param>
        public void Update_PlayerVipInfo(Msg.SC_ShopPayBuy data)
        {
            vipExp = data.payNum;
            vipLv = data.vipLv;
        }

        /// <summary>
        /// 重置当前数据
        /// </summary>
        public void ResetVipLv()
        {
            // Only the level is reset; experience and the activity counters keep their values.
            vipLv = 0;
        }

        /// <summary>
        /// 计算购买vip钻石的数据
        /// </summary>
        /// <param name="data"></param>
        public void Update_VIPActivity_DiamondInfo(Msg.SC_VipDiamondInfo data)
        {
            currentVipDiamondNum = data.curNum;
            isDiamondActivityInit = true;
        }


        /// <summary>
        /// 点金手的相关信息
        /// </summary>
        /// <param name="data"></param>
        public void Update_VipActivity_MoneyTreeInfo(Msg.SC_VipMoneyTree data)
        {
            moneyTreeFreeNum = data.freeNum;
            moneyTreePayNum = data.payNum;
            godGiveNum = data.godGiveNum;
            godGiveTime = data.godGiveTime;
        }

        /// <summary>
        /// 每日特殊强制的刷新
        /// </summary>
        /// <param name="_enum"></param>
        /// <param name="value"></param>
        public void Update_VipActivityDate(VipActivityEnum _enum , int value)
        {

            // A value outside the six enum members matches no case and changes nothing.
            switch (_enum)
            {
                case VipActivityEnum.vipDayGiftLevel:
                    vipDayGiftLevel = value;
                    break;
                case VipActivityEnum.currentVipDiamondNum:
                    currentVipDiamondNum = value;
                    break;
                case VipActivityEnum.moneyTreeFreeNum:
                    moneyTreeFreeNum = value;
                    break;
                case VipActivityEnum.moneyTreePayNum:
                    moneyTreePayNum = value;
                    break;
                case VipActivityEnum.godGiveNum:
                    godGiveNum = value;
                    break;
                case VipActivityEnum.godGiveTime:
                    godGiveTime = value;
                    break;

            }

        }
            /// <summary>
            /// 获得摇钱树的剩余次数
            /// </summary>
            /// <returns></returns>
        public int GetRemainMoneyTreeFreenTimes()
        {
            // Goes negative when more free uses are recorded than the level allows; for example a
            // limit of 2 with 3 used gives -1.
            return PlayerCurrentVipLevelInfo.FreeMoneyTree - moneyTreeFreeNum;

        }


        /// <summary>
        /// 获得vip钻石的剩余的次数
        /// </summary>
        /// <returns></returns>
        public int GetRemainDiamondTimes()
        {
            return PlayerCurrentVipLevelInfo.VipDiamond - CurrentVIpDiamondNum;
            
        }

        public bool JudgeVipGiftCanPromote()
        {
            // Prompts while the real VIP level is at least the claimable gift level; vipLv 4
            // against a gift level of 4 returns true, against 5 returns false.
            if (vipLv >= vipDayGiftLevel)
                return true;

            return false;
        }

        public bool JudgeSliverCanPromote()
        {
            // True only while the used free count is below the current level's FreeMoneyTree
            // limit.
            if (GetRemainMoneyTreeFreenTimes() > 0)
            {
                return true;
            }

            return false;
        }

        public bool JudgeDiamondCanPromote()
        {


            // The cost row read is the next purchase number, CurrentVIpDiamondNum + 1, capped at
            // the table's maximum; with 3 bought and a maximum of 10 row 4 is read, with 10 or
            // more bought row 10.
            if (CurrentVIpDiamondNum >= SingletonGeneric<ResMan>.Instance.LoadCSV_VipDiamondMaxTimes())
            {
                idTimes = SingletonGeneric<ResMan>.Instance.LoadCSV_VipDiamondMaxTimes();
            }
            else {
                idTimes = CurrentVIpDiamondNum + 1;
            }

            _vipDiamondInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_VipDiamondInfo(idTimes);

            // Both must hold: purchases left at this VIP level, and enough diamonds in
            // CurrencyData to pay that row's VipDiamondCost.
            if (PlayerCurrentVipLevelInfo.VipDiamond - CurrentVIpDiamondNum > 0)//<剩余的可购买余额>
            {
                if (ClientDateBase.Instance().CurrencyData.Diamond >= _vipDiamondInfo.VipDiamondCost)
                {
                    return true;
                }

            }

            return false;
        }
    }
}
