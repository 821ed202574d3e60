/*
 * Holds the logged-in player's basic profile, stamina purchase count and ladder record. Init fills
 * it from the login message and passes the login self info on to the map-transfer system. Later
 * messages overwrite level and experience, the buy count and ladder numbers.
 * Update_Player_SystemState and Update_PopShowData also forward system-state values to other data
 * objects in ClientDateBase instead of storing them here.
 */
using Net;
using UnityEngine;
using UI_Enum;
using UI_Interface;
using UI;
namespace DataBaseSpace
{
    public class PlayerInfoData
    {
        #region 组队
        /// <summary>
        /// Set only from the login message. Nothing here changes it afterwards.
        /// </summary>
        bool isInTeam;
        public bool IsInTeam
        {
            get
            {
                return isInTeam;
            }
        }
        #endregion
        #region 玩家基础数据      
        int playerID;
        public int PlayerID
        {
            get
            {
                return playerID;
            }
            private set
            {
                playerID = value;
            }
        }
        string playerName;

        public string PlayerName
        {
            get
            {
                // A null or empty name falls back to the localized text for key PlayerName1, and
                // that text is then kept as the name.
                if (string.IsNullOrEmpty(playerName))
                {
                    playerName = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("PlayerName1", false, false);
                }
                return playerName;
            }
            set
            {
                playerName = value;
            }
        }
        int lv;
        public int Lv
        {
            get
            {
                return lv;
            }
        }
        int exp;
        public int Exp
        {
            get
            {
                return exp;
            }
            private set
            {
                exp = value;
            }
        }
        int heroid;
        public int Heroid
        {
            get
            {
                return heroid;
            }
            set
            {
                heroid = value;
            }
        }
        int camp;
        public int Camp
        {
            get
            {
                return camp;
            }
        }
        string legionName;
        public string LegionName
        {
            get
            {
                return legionName;
            }
            set
            {
                legionName = value;
            }
        }
        /// <summary>
        /// Set by Init, so it stays false until the first login message is processed.
        /// </summary>
        public bool IsInit
        {
            get;
            private set;
        }
        public void Init(Msg.SC_Login data)
        {
            playerID = data.info.playerId;
            playerName = data.info.playerName;
            lv = data.info.lv;
            exp = data.info.exp;
            heroid = data.info.heroId;
            camp = data.info.camp;
            legionName = data.info.legionName;
            IsInit = true;      
            isInTeam=data.selfInfo.team;
            #region 记录场景跳转信息
            ClientSystem.Instance.GetSystem<System_MapTransfer>().UpdateScenceTransferInfo(data.selfInfo);
            #endregion
        }
        public void Update(Msg.S_Fight_Balance data)
        {
            // Levels of 0 or below are ignored, while an experience of 0 is accepted. For example,
            // roleLv 0 with roleExp 0 keeps the level and sets experience to 0.
            if (data.roleLv > 0)
            {
                lv = data.roleLv;
            }
            if (data.roleExp >= 0)
            {
                Exp = data.roleExp;
            }
        }
        /// <summary>
        /// Unlike Update, the quest-award and batch-node overloads copy level and experience
        /// without checks, including zero or negative values.
        /// </summary>
        public void UpdatePlayerExp_Lv(Msg.SC_QuestAward data)
        {
            this.exp = data.roleExp;
            this.lv = data.roleLv;
        }
        public void UpdatePlayerExp_Lv(Msg.SC_BatchNode data)
        {
            this.exp = data.roleExp;
            this.lv = data.roleLv;
        }
        /// <summary>
        /// Sets the level directly, with no message involved.
        /// </summary>
        public void test__UpdateLv(int leave)
        {
            this.lv = leave;
        }
        #endregion
        #region 体力
        int buystregthTimes;
        public int BuystregthTimes
        {
            get
            {
                return buystregthTimes;
            }
            set
            {
                buystregthTimes = value;
            }
        }
        public void UpdateBuyStrengthTime(Msg.SC_RoleResurgence data)
        {
            // The buy count is taken from the message's type field.
            this.buystregthTimes = data.type;
        }
        /// <summary>
        /// Only the buy count is kept here. Arena rank count, tower tier and ladder arena count go
        /// to their own data objects.
        /// </summary>
        public void Update_Player_SystemState(Msg.SC_SystemState data)
        {
            this.buystregthTimes = data.energyPayNum;
            ClientDateBase.Instance().ArenaData.UpdateChallengeTimes(data.arenaRankCount);
            ClientDateBase.Instance().TrialData.UpdateTowerCount(data.shinTowerTier);
            ClientDateBase.Instance().LadderData.UpdateChallengeTimes(data.arenaCount);
        }
        #endregion
        #region 膜拜
        public void Update_PopShowData(Msg.SC_SystemState date)
        {
            // Remind codes 1, 2 and 3 set the originalCondition flag on mail, welfare carnival and
            // friend data. Other codes are ignored, and no flag is cleared here.
            for (int i = 0; i < date.remindInfo.Count; i++)
            {
                switch (date.remindInfo[i])
                {
                    case 1:
                        SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().originalCondition = true;
                        break;
                    case 2:
                        ClientDateBase.Instance().ActivityData.WelfareCarnivalData.originalCondition = true;
                        break;
                    case 3:
                        ClientDateBase.Instance()._FriendData.originalCondition = true;
                        break;
                }
            }
        }
        #endregion
        #region 竞技场
        /// <summary>
        /// The rank is written only through its setter. Update_Player_LadderInfo sets the score and
        /// the win and loss counts.
        /// </summary>
        int ladder__rank;
        int ladder__socre;
        int ladder_win;
        int ladder_lose;
        public int LadderWin
        {
            get
            {
                return ladder_win;
            }
        }
        public int LadderLose
        {
            get
            {
                return ladder_lose;
            }
        }
        public void Update_Player_LadderInfo(Msg.SC_ArenaInfo data)
        {
            this.ladder__socre = data.arenaIntegral;    
            this.ladder_win = data.arenaWinCount;
            this.ladder_lose = data.arenaLoseCount;
        }
        public int Ladder__rank
        {
            get
            {
                return ladder__rank;
            }
            set
            {
                ladder__rank = value;
            }
        }
        public int Ladder__socre
        {
            get
            {
                return ladder__socre;
            }
            set
            {
                ladder__socre = value;
            }
        }
        #endregion

    }
}
