/*
 * Holds the tavern recruit state from the server (human and orc draw counts and the free-draw
 * timer) and tells the promotion system, under UI_HeroRecruit, whether a recruit is available. The
 * player's camp decides which side is checked: camp 1 checks the orc item, and any other camp
 * checks the human item. Either side also counts as available when the free timer is zero or
 * below.
 */
using Msg;
using UI_Enum;
using UI_Interface;

namespace DataBaseSpace
{
    public class HeroRecruitData : IUiSystemPromoteObserver
    {
        private int humanCount; //今日已经抽奖的次数
        private int orcCount; //今日已经抽奖的次数
        private int _freeTime;

        bool isInit = false;
        public HeroRecruitData()
        {

        }

        UiPromoteTypeEnum IUiSystemPromoteObserver.GetType()
        {
            return UiPromoteTypeEnum.UI_HeroRecruit;
        }

        bool IUiSystemPromoteObserver.JudgeCanPromote()
        {
            int camp = ClientDateBase.Instance().PlayerInfoData.Camp;
            if (camp == 1)/// 部落 兽人
            {
               return  JudgeCanPromoteOrc();
            }
            return JudgeCanPromoteHuman();
        }

        public int HumanCount
        {
            get { return humanCount; }
        }

        public int OrcCount
        {
            get { return orcCount; }
        }

        public int FreeTime
        {
            get { return _freeTime; }
            set { _freeTime = value; }
        }

        /// <summary>
        /// Takes the text before the colon in the item code as the item id and asks the bag how
        /// many of it the player holds.
        /// </summary>
        public int HumitemCount
        {
            get
            {
                return ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(
                    int.Parse("21100003:1".Split(new[] { ':' })[0]));
            }
        }

        public int OrcitemCount
        {
            get
            {
                return ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(
                    int.Parse("21100002:1".Split(new[] { ':' })[0]));
            }
        }


        /// <summary>
        /// Both init paths copy the same three values and set isInit; Update copies them without
        /// touching isInit.
        /// </summary>
        public void InitData(SC_TavernInfo data)
        {
            humanCount = data.humCount;
            orcCount = data.orcCount;
            _freeTime = data.freeTime;
            isInit = true;
        }
        public void InitDataBySystemInfo(SC_SystemState data)
        {
            humanCount = data.humCount;
            orcCount = data.orcCount;
            _freeTime = data.freeTime;
            isInit = true;
        }

        //更新英雄招募数据
        public void Update(SC_TavernExtract data)
        {
            humanCount = data.humCount;
            orcCount = data.orcCount;
            _freeTime = data.freeTime;
        }

        /// <summary>
        /// Item stock is checked before the timer, and either one alone is enough.
        /// </summary>
        private bool JudgeCanPromoteHuman()
        {
            if (HumitemCount > 0) return true;

            if (_freeTime <= 0) return true;
            return false;
        }

        private bool JudgeCanPromoteOrc()
        {
            if (OrcitemCount > 0) return true;
            if (_freeTime <= 0) return true;
            return false;
        }

    }
}
