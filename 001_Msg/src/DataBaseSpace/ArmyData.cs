/*
 * Keeps the client's copy of the player's legion data, which the server messages fill in. ArmyData
 * holds the legion's fields, its members and applicants, events, buildings, the legion list and
 * diplomacy, and each UpdateInfo__ or Init method overwrites part of it from one message. The
 * helper classes ArmyLegionData, ArmyLegion__DiplomacyData, ArmyBulidingData and
 * ArmyBulidingPosData each copy one message record through SetInfo, and ArmyData builds them and
 * keys them by legion, role or event id. Some methods also write shared client state:
 * SceneSTable.Instance.SelfVO.legionId and ClientDateBase.Instance().PlayerInfoData.LegionName.
 * Several checks compare names with the player's name from PlayerInfoData. The full-list handlers
 * clear and rebuild their collection, while incremental handlers such as award, transfer-chief or
 * refuse do nothing for ids that are not loaded yet.
 */
namespace DataBaseSpace
{
    using Msg;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds one legion entry from the legion list. ArmyData.UpdateInfo__WhenGetArmyList creates
    /// one for each LegionInfo and keys it by LegionId, and the selection panel filters these
    /// entries by Camp.
    /// </summary>
    public class ArmyLegionData
    {
        private int legionId;
        private string legionName;
        private string roleName;
        private int legionLv;
        private int camp;
        private int memeberNum;
        private int treasure;
        /// <summary>
        /// Relation to the player's legion. SetInfo forces it to 2 for legions of another camp, and
        /// UpdateInfo__WhenGetLegion_Diplomacy overwrites it with a diplomacy type.
        /// </summary>
        private int relation;
        /// <summary>
        /// SetInfo writes this only for same-camp legions, and
        /// UpdateInfo__AfterSetLegion_Diplomacy__ColdTime sets it to 86400 after a relation change.
        /// </summary>
        private int time;

        /// <summary>
        /// Copies a LegionInfo record. Camp is compared with the player's own camp read from
        /// ClientDateBase, so PlayerInfoData must be filled before the legion list is processed.
        /// Otherwise the camp test runs against whatever camp it holds at that moment.
        /// </summary>
        public void SetInfo(LegionInfo data)
        {
            this.legionId = data.legionId;
            this.legionName = data.name;
            this.roleName = data.roleName;
            this.legionLv = data.lv;
            this.camp = data.camp;
            this.memeberNum = data.memberNum;
            this.treasure = data.treasure;
            if (this.camp == ClientDateBase.Instance().PlayerInfoData.Camp)
            {
                this.relation = data.relation;
                this.Time = data.time;
            }
            else
            {
                // For another camp the server relation is ignored and time is not written, so time
                // keeps its earlier value, which is 0 on a freshly created entry.
                this.relation = 2;
            }
        }

        public int LegionId
        {
            get
            {
                return this.legionId;
            }
            set
            {
                this.legionId = value;
            }
        }

        public string LegionName
        {
            get
            {
                return this.legionName;
            }
            set
            {
                this.legionName = value;
            }
        }

        public string RoleName
        {
            get
            {
                return this.roleName;
            }
            set
            {
                this.roleName = value;
            }
        }

        public int LegionLv
        {
            get
            {
                return this.legionLv;
            }
            set
            {
                this.legionLv = value;
            }
        }

        public int Camp
        {
            get
            {
                return this.camp;
            }
            set
            {
                this.camp = value;
            }
        }

        public int MemeberNum
        {
            get
            {
                return this.memeberNum;
            }
            set
            {
                this.memeberNum = value;
            }
        }

        public int Treasure
        {
            get
            {
                return this.treasure;
            }
            set
            {
                this.treasure = value;
            }
        }

        public int Relation
        {
            get
            {
                return this.relation;
            }
            set
            {
                this.relation = value;
            }
        }

        public int Time
        {
            get
            {
                return this.time;
            }
            set
            {
                this.time = value;
            }
        }
    }

    /// <summary>
    /// One entry of the diplomacy list, keyed by LegionID in
    /// ArmyData.Army__Legion__DiplomacyDictionnary. It is filled from a LegionDiplomacyInfo by
    /// SetInfo or built directly by UpdateInfo__WhenGetLegion_Diplomacy.
    /// </summary>
    public class ArmyLegion__DiplomacyData
    {
        private int legionID;
        private string legionName;
        //1: 联盟, 0:无关系, -1:敌对
        private int relationType;

        public int LegionID
        {
            get
            {
                return this.legionID;
            }
            set
            {
                this.legionID = value;
            }
        }

        public string LegionName
        {
            get
            {
                return this.legionName;
            }
            set
            {
                this.legionName = value;
            }
        }

        public int RelationType
        {
            get
            {
                return this.relationType;
            }
            set
            {
                this.relationType = value;
            }
        }

        /// <summary>
        /// Plain copy of the three fields; the message's type field becomes RelationType.
        /// </summary>
        public void SetInfo(LegionDiplomacyInfo data)
        {
            this.legionID = data.legionId;
            this.legionName = data.name;
            this.relationType = data.type;
        }
    }

    /// <summary>
    /// One of the three build slots of a legion building, identified by Pos. ArmyData treats a slot
    /// as occupied when Time is above 0. A new slot has Time 0 and a reset slot has -1, so both
    /// read as free.
    /// </summary>
    public class ArmyBulidingPosData
    {
        private int pos;
        private int heroid;
        private int time;
        private string name;
        /// <summary>
        /// Becomes true once SetInfo matches a server record for this slot, and goes back to false
        /// in ResetInfo.
        /// </summary>
        private bool hasInfo;

        /// <summary>
        /// Only the slot number is set here. The other fields keep their defaults (0, null, false)
        /// until SetInfo finds a matching record.
        /// </summary>
        public ArmyBulidingPosData(int pos)
        {
            this.pos = pos;
        }

        public int Pos
        {
            get
            {
                return this.pos;
            }
            set
            {
                this.pos = value;
            }
        }

        public int Heroid
        {
            get
            {
                return this.heroid;
            }
            set
            {
                this.heroid = value;
            }
        }

        public int Time
        {
            get
            {
                return this.time;
            }
            set
            {
                this.time = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public bool HasInfo
        {
            get
            {
                return this.hasInfo;
            }
            set
            {
                this.hasInfo = value;
            }
        }

        /// <summary>
        /// Ignores records meant for other slots, which lets ArmyBulidingData pass every record to
        /// every slot. For example, a record with pos 2 offered to slots 1, 2 and 3 fills only slot
        /// 2. A record whose pos is not 1 to 3 fills none, and a later record with the same pos
        /// overwrites an earlier one.
        /// </summary>
        public void SetInfo(LegionBuildingInfoPos data)
        {
            if (this.pos == data.pos)
            {
                this.heroid = data.heroId;
                this.Time = data.time;
                this.name = data.name;
                this.hasInfo = true;
            }
        }

        /// <summary>
        /// Clears the slot after a surrender or an upgrade. Time -1 keeps the slot out of
        /// JudgeAnyBulidingIsInPosition and lets JudgeBulidingCanPromote treat it as free.
        /// </summary>
        public void ResetInfo()
        {
            this.HasInfo = false;
            this.Heroid = 0;
            this.Name = string.Empty;
            this.Time = -1;
        }
    }

    /// <summary>
    /// A legion building with its level, a double-build use count and its three slots. ArmyData
    /// creates each instance and calls SetInfo on it at once. LegionBuildingInfoPoseList is null
    /// until SetInfo runs.
    /// </summary>
    public class ArmyBulidingData
    {
        private int bulidID;
        private int bulidLv;
        private List<ArmyBulidingPosData> legionBuildingInfoPoseList;
        //双倍建设
        private int buildingUseCount;

        public int BulidId
        {
            get
            {
                return this.bulidID;
            }
        }

        public int BulidLv
        {
            get
            {
                return this.bulidLv;
            }
        }

        public List<ArmyBulidingPosData> LegionBuildingInfoPoseList
        {
            get
            {
                return this.legionBuildingInfoPoseList;
            }
        }

        public int BuildingUseCount
        {
            get { return buildingUseCount; }
        }
        /// <summary>
        /// Changes only the level; the slots and the use count are left as they are. Called from
        /// ArmyData.UpdateInfo__WhenGetBulidingUpgradeInfo.
        /// </summary>
        public void UpdateLv(int newLevel)
        {
            this.bulidLv = newLevel;
        }

        /// <summary>
        /// Rebuilds the building from a server record. A new slot list replaces any earlier one, so
        /// slot objects taken from the previous list stop reflecting this building after the call.
        /// </summary>
        public void SetInfo(LegionBuildingInfo data)
        {
            //初始化建筑队列槽位， 序号 1, 2, 3
            this.legionBuildingInfoPoseList = new List<ArmyBulidingPosData>() {
                new ArmyBulidingPosData(1), new ArmyBulidingPosData(2), new ArmyBulidingPosData(3)
            };

            this.bulidID = data.buildingId;
            this.bulidLv = data.buildingLv;

            this.buildingUseCount = data.buildingUseCount;

            // Offers each role record to all three slots. Each slot's SetInfo keeps only the
            // record whose pos equals its own, so this is a match over 3 slots by N records rather
            // than a lookup by index.
            for (int i = 0; i < data.role.Count; i++)
            {
                for (int j = 0; j < this.legionBuildingInfoPoseList.Count; j++)
                {
                    this.legionBuildingInfoPoseList[j].SetInfo(data.role[i]);
                }
            }
        }
    }

    /// <summary>
    /// Client copy of the player's legion and the lists that go with it. Each UpdateInfo__ method
    /// applies one server message: the full-list methods clear and rebuild a collection, and the
    /// others patch entries that are already loaded.
    /// </summary>
    public class ArmyData:SVO
    {
        /// <summary>
        /// Event id raised through DispatchEvent after UpdateInfo__WhenGetMemberList has rebuilt
        /// the member dictionary.
        /// </summary>
        public const int CustomEvent_MemberListChange = 101;
        //联盟ID， 0 表示无军团
        private int armyId;
        private string armyName;
        private string armychief;
        private int armyMember;
        private int armyRich;
        private int armyLevel;
        private int armyExp;
        private string armyNotice;
        private int m_ladderSorce;
        //成员贡献度
        private int m_contribution;
        //个人军衔
        private int m_militaryrank;
        //个人战功
        private int m_exploit;
        //每次捐献消耗材料代币的种类，为  1 钻石。2 银币
        private int donateType;
        //捐献银币次数
        private int donateTimes__Sliver;
        //捐献钻石次数
        private int donateTimes__Diamond;
        //团内红点数量
        private int _redCount;

        //帮我捐献累计捐献次数
        public int Time__ArmyHelp
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the shared scene record rather than armyId. InitArmyInfo sets that legionId to the
        /// legion's id and UpdateInfo__WhenBeKickOr_ExitArmy sets it to -1. As a result this turns
        /// false on leaving, even though armyId keeps its old value.
        /// </summary>
        public bool IsInArmy
        {
            get
            {
                return SceneSTable.Instance.SelfVO.legionId > 0;
            }
        }

        public string ArmyName
        {
            get
            {
                return armyName;
            }
            set
            {
                this.armyName = value;
            }
        }

        public string Armychief
        {
            get
            {
                return armychief;
            }
            set
            {
                this.armychief = value;
            }
        }

        public int ArmyMember
        {
            get
            {
                return armyMember;
            }
            set
            {
                this.armyMember = value;
            }
        }

        public int ArmyRich
        {
            get
            {
                return armyRich;
            }
            set
            {
                this.armyRich = value;
            }
        }

        public int ArmyLevel
        {
            get
            {
                return armyLevel;
            }
            set
            {
                this.armyLevel = value;
            }
        }

        public int ArmyExp
        {
            get
            {
                return armyExp;
            }
            set
            {
                this.armyExp = value;
            }
        }

        //成员贡献度
        public int M_Contribution
        {
            get
            {
                return this.m_contribution;
            }
            set
            {
                this.m_contribution = value;
            }
        }
        //个人军衔
        public int M_Militaryrank
        {
            get
            {
                return this.m_militaryrank;
            }
            set
            {
                this.m_militaryrank = value;
            }
        }
        //个人战功
        public int M_Exploit
        {
            get
            {
                return this.m_exploit;
            }
            set
            {
                this.m_exploit = value;
            }
        }

        public string ArmyNotice
        {
            get
            {
                return armyNotice;
            }
            set
            {
                this.armyNotice = value;
            }
        }

        public int ArmyId
        {
            get
            {
                return armyId;
            }
            set
            {
                this.armyId = value;
            }
        }

        /// <summary>
        /// Current members keyed by RoleId. UpdateInfo__WhenGetMemberList rebuilds it, and the kick
        /// and join-accept handlers patch it.
        /// </summary>
        private Dictionary<int, ArmyMemeberData> memberDictionnary = new Dictionary<int, ArmyMemeberData>();

        public Dictionary<int, ArmyMemeberData> MemberDictionnary
        {
            get
            {
                return memberDictionnary;
            }
            set
            {
                this.memberDictionnary = value;
            }
        }

        /// <summary>
        /// Legion list keyed by LegionId, rebuilt by UpdateInfo__WhenGetArmyList. The diplomacy
        /// handlers look legions up here to set Relation and Time and to read the name.
        /// </summary>
        private Dictionary<int, ArmyLegionData> armylistDictionary = new Dictionary<int, ArmyLegionData>();

        public Dictionary<int, ArmyLegionData> ArmylistDictionary
        {
            get
            {
                return armylistDictionary;
            }
            set
            {
                this.armylistDictionary = value;
            }
        }

        /// <summary>
        /// Events keyed by EventId. There is no setter, so the same dictionary object lasts as long
        /// as this ArmyData and is only cleared or patched.
        /// </summary>
        private Dictionary<int, armyEventData> armyEventDateDictionary = new Dictionary<int, armyEventData>();

        public Dictionary<int, armyEventData> ArmyEventDateDictionary
        {
            get
            {
                return armyEventDateDictionary;
            }
        }

        /// <summary>
        /// Pending applicants keyed by RoleId. Join-accept moves an entry from here into the member
        /// dictionary.
        /// </summary>
        private Dictionary<int, ArmyMemeberData> wantJoinArmy__MemeberDictionnary = new Dictionary<int, ArmyMemeberData>();

        public Dictionary<int, ArmyMemeberData> WantJoinArmy__MemeberDictionnary
        {
            get
            {
                return wantJoinArmy__MemeberDictionnary;
            }
            set
            {
                this.wantJoinArmy__MemeberDictionnary = value;
            }
        }

        public int DonateType
        {
            get
            {
                return donateType;
            }
            set
            {
                donateType = value;
            }
        }

        /// <summary>
        /// Building list in the order the server sent it. Lookups by building id scan it from the
        /// start.
        /// </summary>
        private List<ArmyBulidingData> armyBulidingDateList = new List<ArmyBulidingData>();
        public List<ArmyBulidingData> ArmyBulidingDateList
        {
            get
            {
                return this.armyBulidingDateList;
            }
            set
            {
                this.armyBulidingDateList = value;
            }
        }

        /// <summary>
        /// Diplomacy entries keyed by legion id. UpdateInfo__WhenGetLegion_Diplomacy replaces, adds
        /// or removes single entries.
        /// </summary>
        private Dictionary<int, ArmyLegion__DiplomacyData> army__Legion__DiplomacyDictionnary = new Dictionary<int, ArmyLegion__DiplomacyData>();
        public Dictionary<int, ArmyLegion__DiplomacyData> Army__Legion__DiplomacyDictionnary
        {
            get
            {
                return this.army__Legion__DiplomacyDictionnary;
            }
            set
            {
                this.army__Legion__DiplomacyDictionnary = value;
            }
        }

        public int LadderSorce
        {
            get
            {
                return this.m_ladderSorce;
            }
            set
            {
                this.m_ladderSorce = value;
            }
        }

        public int DonateTimes__Diamond
        {
            get
            {
                return this.donateTimes__Diamond;
            }
            set
            {
                this.donateTimes__Diamond = value;
            }
        }

        public int DonateTimes__Sliver
        {
            get
            {
                return this.donateTimes__Sliver;
            }
            set
            {
                this.donateTimes__Sliver = value;
            }
        }

        public int RedCount
        {
            get
            {
                return this._redCount;
            }
            set
            {
                this._redCount = value;
            }
        }

        #region 更新请求军团战后,取得的军团请求列表,处理靠前的逻辑

        /// <summary>
        /// Searches the own-camp legions whose name contains the search text after leading
        /// whitespace is trimmed, sorted by level ascending and then by member count ascending.
        /// Trailing spaces are kept, so "abc " does not match a legion named "abc". Input made only
        /// of spaces trims to an empty string, which every name contains, so the whole own-camp
        /// list comes back.
        /// </summary>
        public List<ArmyLegionData> isSameName__JoinPanelSerchButton(string armyName)
        {
            List<ArmyLegionData> m_armyListInfo = GetSelfCamp__LegionInfoList();

            m_armyListInfo = m_armyListInfo.Where((date) => { return date.LegionName.Contains(armyName.TrimStart()); }).OrderBy(date => date.LegionLv).ThenBy(date => date.MemeberNum).ToList();

            return m_armyListInfo;
        }

        //[ArmySelectPanel] 为了便于控制面板中显示军团列表的颜色，排除掉不同阵营
        public List<ArmyLegionData> GetSelfCamp__LegionInfoList()
        {
            // Copies the legion values through ClientDateBase.Instance().ArmyData rather than this
            // object's field, then keeps those whose Camp equals the player's. The result is a new
            // list, so callers can filter or reorder it without touching the dictionary.
            List<ArmyLegionData> info = new List<ArmyLegionData>(ClientDateBase.Instance().ArmyData.ArmylistDictionary.Values);
            return info.Where
                (
                    (date) => { return date.Camp == ClientDateBase.Instance().PlayerInfoData.Camp; }
                ).ToList<ArmyLegionData>();
        }

        /// <summary>
        /// Compares names, not ids. armychief holds the chief's name, which InitArmyInfo and
        /// UpdateInfo__WhenTransfer_Chief both set.
        /// </summary>
        public bool isLeader()
        {
            return ClientDateBase.Instance().PlayerInfoData.PlayerName == armychief;
        }

        #endregion

        #region 更新军团帮我捐献道具的数据

        /// <summary>
        /// Help-donation item tables, one for each item category. They stay empty until
        /// InitArmyHelpInfo replaces them with lists loaded from CSV.
        /// </summary>
        public List<C_Army_HelpInfo> General__List = new List<C_Army_HelpInfo>();
        public List<C_Army_HelpInfo> HeroPiece__List = new List<C_Army_HelpInfo>();
        public List<C_Army_HelpInfo> EqpMaterial__List = new List<C_Army_HelpInfo>();
        public List<C_Army_HelpInfo> Rune__List = new List<C_Army_HelpInfo>();
        public List<C_Army_HelpInfo> Gem__List = new List<C_Army_HelpInfo>();

        /// <summary>
        /// Loads each of the five lists from ResMan using its item type constant. Each call
        /// replaces the list object, so references taken before the call keep the old contents.
        /// </summary>
        public void InitArmyHelpInfo()
        {
            General__List = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyHelpInfoList(Client_Define.ItemInfoType__Genenal);
            EqpMaterial__List = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyHelpInfoList(Client_Define.ItemInfoType__EquipMaterial);
            HeroPiece__List = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyHelpInfoList(Client_Define.ItemInfoType__Hero);
            Gem__List = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyHelpInfoList(Client_Define.ItemInfoType__Gem);
            Rune__List = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyHelpInfoList(Client_Define.ItemInfoType__Rune);
        }

        #endregion

        #region 更新捐献面板的数据，军团信息获得
        /// <summary>
        /// Applies the full legion info message. Besides this object's fields, it writes the legion
        /// id into SceneSTable's SelfVO, which drives IsInArmy, and writes the name into
        /// PlayerInfoData.
        /// </summary>
        public void InitArmyInfo(SC_LegionInfo data)
        {
            SceneSTable.Instance.SelfVO.legionId = data.leginId;
            this.armyName = data.name;
            ClientDateBase.Instance().PlayerInfoData.LegionName = data.name;
            this.armyId = data.leginId;
            this.armychief = data.roleName;
            this.armyMember = data.memberNum;
            this.armyLevel = data.lv;
            this.armyRich = data.treasure;
            this.armyExp = data.exp;
            this.armyNotice = data.notice;
            

            this.m_contribution = data.contribute;
            this.m_exploit = data.exploit;
            this.M_Militaryrank = data.position;
            this.donateTimes__Diamond = data.use1Count;
            this.donateTimes__Sliver = data.use2Count;
            this.RedCount = data.redConut;

            // The event dictionary is cleared and refilled; an event id that appears twice in the
            // message makes Add throw.
            this.ArmyEventDateDictionary.Clear();
            for (int i = 0; i < data.@event.Count; i++)
            {
                armyEventData informations = new armyEventData();
                informations.SetInfo(data.@event[i]);
                ArmyEventDateDictionary.Add(informations.EventId, informations);
            }
        }
        #endregion

        #region 更新新军团事件的子数据

        /// <summary>
        /// Adds one event under its EventId. Add throws if that id is already present, so the same
        /// event must not arrive twice.
        /// </summary>
        public void UpdateInfo__WhenGetNewEvent(LegionEventInfo data)
        {
            armyEventData newDate = new armyEventData();
            newDate.SetInfo(data);
            ArmyEventDateDictionary.Add(newDate.EventId, newDate);
        }

        /// <summary>
        /// An id that is not loaded is ignored.
        /// </summary>
        public void UpdateInfo__WhenRemoveNewEvent(int eventID)
        {
            if (ArmyEventDateDictionary.ContainsKey(eventID))
            {
                armyEventDateDictionary.Remove(eventID);
            }
        }

        /// <summary>
        /// Marks a loaded event as awarded and stores the count from the message. An unknown event
        /// id changes nothing.
        /// </summary>
        public void UpdateInfo__WhenAwardEvent(SC_LegionEventHandler data)
        {
            if (ArmyEventDateDictionary.ContainsKey(data.eventId))
            {
                armyEventData date = armyEventDateDictionary[data.eventId];
                date.Award = true;
                date.Count = data.count;
            }
        }

        /// <summary>
        /// Returns true while the player has their own help event (type
        /// Client_Define.UIArmy__armyHelpEvent), and copies
        /// that event's Time into Time__ArmyHelp. Otherwise it sets the counter to 0. Only the
        /// first match found in dictionary order is used.
        /// </summary>
        public bool InHelpColdTime()
        {
            List<armyEventData> List = new List<armyEventData>(armyEventDateDictionary.Values);
            List = List.Where(
                (data) =>
                {
                    return data.Type == Client_Define.UIArmy__armyHelpEvent;
                }
            ).ToList();

            // Exists and Find use the same name test, so Find cannot return null in this branch.
            if (List.Exists((data) => { return data.Playername == ClientDateBase.Instance().PlayerInfoData.PlayerName; }))
            {
                Time__ArmyHelp = List.Find(date => date.Playername == ClientDateBase.Instance().PlayerInfoData.PlayerName).Time;
                return true;
            }
            //撤销冷却退出
            else
            {
                Time__ArmyHelp = 0;
                return false;
            }
        }

        #endregion

        #region  远征: 联盟建筑信息

        //获取远征信息，根据具体建筑
        public void UpdateInfo__WhenGetBulidingList(SC_LegionBuildingInfo data)
        {
            // Drops all buildings and rebuilds them in the message's order. Each ArmyBulidingData
            // gets fresh slots from its SetInfo.
            armyBulidingDateList.Clear();
            for (int i = 0; i < data.info.Count; i++)
            {
                ArmyBulidingData saveDate = new ArmyBulidingData();
                saveDate.SetInfo(data.info[i]);
                armyBulidingDateList.Add(saveDate);
            }
        }

        //获得某个建筑信息进行操作
        public ArmyBulidingData GetBulidingInfo(int bulidingId)
        {
            // Returns the first building with that id, or null when none is loaded, for example
            // before the building list message arrives. Callers must check for null.
            for (int i = 0; i < armyBulidingDateList.Count; i++)
            {
                if (armyBulidingDateList[i].BulidId == bulidingId)
                {
                    return armyBulidingDateList[i];
                }
            }
            return null;
        }

        //判断是否有建筑操作
        public bool JudgeAnyBulidingIsInPosition()
        {
            // True when any slot of any building has a positive Time and carries the player's
            // name, meaning the player holds a slot somewhere. Reset slots (Time -1) and new slots
            // (Time 0) never count.
            for (int i = 0; i < armyBulidingDateList.Count; i++)
            {
                for (int j = 0; j < armyBulidingDateList[i].LegionBuildingInfoPoseList.Count; j++)
                {
                    if (armyBulidingDateList[i].LegionBuildingInfoPoseList[j].Time > 0 && armyBulidingDateList[i].LegionBuildingInfoPoseList[j].Name == ClientDateBase.Instance().PlayerInfoData.PlayerName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //判断军团建筑能否被打开
        public bool JudgeArmyBulidingCanOpen(int bulidType, out int level)
        {
            // Reads the level-1 row for this building from CSV. That row's ArmyLevel is the legion
            // level needed to open the building, and it comes back through level whether or not
            // the check passes. Example: a row with ArmyLevel 3 gives true at legion level 3 or 4
            // and false at level 2, with level set to 3 in every case.
            C_Army_BulidInfo info = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyBuildInfo(bulidType, 1);
            level = info.ArmyLevel;
            if (ArmyLevel >= info.ArmyLevel)
            {
                return true;
            }
            return false;
        }

        //判断建筑能否升级
        public bool JudgeBulidingCanPromote(int bulidingId)
        {
            // The building id is passed as the building type to JudgeArmyBulidingCanOpen. The
            // required level it returns is not used here.
            int level = -1;
            if (JudgeArmyBulidingCanOpen(bulidingId, out level))
            {
                for (int j = 0; j < armyBulidingDateList.Count; j++)
                {
                    if (armyBulidingDateList[j].BulidId == bulidingId)
                    {
                        for (int i = 0; i < armyBulidingDateList[j].LegionBuildingInfoPoseList.Count; i++)
                        {
                            // A slot with Time 0 or less is free, and one free slot is enough.
                            // Example: slots with Time 120, -1 and 45 give true, while 120, 30 and
                            // 45 give false. A building that cannot open yet, or is not loaded,
                            // gives false.
                            if (armyBulidingDateList[j].LegionBuildingInfoPoseList[i].Time <= 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        //重置军团建设槽
        public void UpdateInfo__WhenGetBulidingPosInfo(SC_LegionBuildingHoldPos data)
        {
            // Replaces the first matching building with a new object built from the message, which
            // also refills all three slots from the message's role records. Anything still holding
            // the old object keeps the old data.
            for (int i = 0; i < armyBulidingDateList.Count; i++)
            {
                if (armyBulidingDateList[i].BulidId == data.info.buildingId)
                {
                    ArmyBulidingData newData = new ArmyBulidingData();
                    newData.SetInfo(data.info);
                    armyBulidingDateList[i] = newData;
                    return;
                }
            }            
            // Reached only when no loaded building has the message's id; the list is left
            // unchanged.
            Logger.LogError("[ArmyData] Can't Find SeverDateInfo In ClientDate ---ArmyBuildingPosition Update ");
        }
        /// <summary>
        /// Sets the new level on every building with that id, and always takes the legion treasury
        /// from the message, even when no building matched.
        /// </summary>
        public void UpdateInfo__WhenGetBulidingUpgradeInfo(SC_LegionBuildingUpgrade data)
        {
            for (int i = 0; i < armyBulidingDateList.Count; i++)
            {
                if (armyBulidingDateList[i].BulidId == data.buildingId)
                {
                    armyBulidingDateList[i].UpdateLv(data.buildingLv);
                }
            }
            armyRich = data.treasure;
        }

        //投降或者升级后，重置该点数据
        public void ResetArmyBulidingDate(int bulidingId, int pos)
        {
            // Resets the slot with the given pos on each building with the given id. Other slots
            // keep their occupant and Time.
            for (int i = 0; i < armyBulidingDateList.Count; i++)
            {
                if (bulidingId == armyBulidingDateList[i].BulidId)
                {
                    for (int j = 0; j < armyBulidingDateList[i].LegionBuildingInfoPoseList.Count; j++)
                    {
                        if (armyBulidingDateList[i].LegionBuildingInfoPoseList[j].Pos == pos)
                        { armyBulidingDateList[i].LegionBuildingInfoPoseList[j].ResetInfo(); }
                    }
                }
            }
        }

        #endregion

        #region 更新军团成员信息

        public void UpdateInfo__WhenGetMemberList(SC_LegionMemberInfo data)
        {
            // Clears the members and rebuilds them keyed by RoleId; a role id that appears twice
            // in the message makes Add throw.
            this.MemberDictionnary.Clear();
            for (int i = 0; i < data.info.Count; i++)
            {
                ArmyMemeberData _armyMemberData = new ArmyMemeberData();
                _armyMemberData.SetInfo(data.info[i]);
                MemberDictionnary.Add(_armyMemberData.RoleId, _armyMemberData);
            }

            // Raised after the rebuild, so listeners read a complete dictionary. The kick and
            // join-accept handlers do not raise it.
            this.DispatchEvent(CustomEvent_MemberListChange, null);
        }

        public void UpdateInfo__WhenBeKickOr_ExitArmy()
        {
            // Setting the shared legionId to -1 makes IsInArmy return false. armyId, armychief,
            // the level, the treasury and the personal figures are not cleared and keep their
            // values until the next InitArmyInfo.
            SceneSTable.Instance.SelfVO.legionId = -1;
            this.armyName = string.Empty;
            ClientDateBase.Instance().PlayerInfoData.LegionName = string.Empty;

            // Buildings, events, diplomacy, the legion list, members and applicants are all
            // emptied, so lookups such as GetBulidingInfo return null afterwards.
            armyBulidingDateList.Clear();

            armyEventDateDictionary.Clear(); 
            army__Legion__DiplomacyDictionnary.Clear(); 
            armylistDictionary.Clear(); 
            memberDictionnary.Clear(); 
            wantJoinArmy__MemeberDictionnary.Clear();
        }

        public void UpdateInfo__WhenKickMemeber(SC_LegionKickMember data)
        {
            // Removing an unknown role id does nothing. The count is then taken from the
            // dictionary, so it equals the number of loaded member entries rather than a figure
            // from the server.
            MemberDictionnary.Remove(data.roleId);
            this.armyRich = data.treasure;
            this.armyMember = MemberDictionnary.Count;
        }

        #endregion

        #region 更新军团列表

        public void UpdateInfo__WhenGetArmyList(SC_LegionList data)
        {
            ArmylistDictionary.Clear();

            // Sorts by level ascending, then by member count descending, before insertion. The
            // join-panel search sorts its own result again, so its order does not depend on this
            // one.
            List<LegionInfo> List = data.info.OrderBy(info => info.lv).ThenByDescending(info => info.memberNum).ToList();
       
            for (int i = 0; i < List.Count; i++)
            {
                ArmyLegionData _armyLegionData = new ArmyLegionData();
                _armyLegionData.SetInfo(List[i]);
                ArmylistDictionary.Add(_armyLegionData.LegionId, _armyLegionData);
            }
        }

        #endregion

        #region 更新申请加入的军团信息

        public void UpdateInfo__WhenGetWantJoinArmy__MemberList(SC_LegionApplyList data)
        {
            // Applicants are rebuilt in full each time, keyed by RoleId.
            wantJoinArmy__MemeberDictionnary.Clear();
            for (int i = 0; i < data.info.Count; i++)
            {
                ArmyMemeberData newMemeberData = new ArmyMemeberData();
                newMemeberData.SetInfo(data.info[i]);
                WantJoinArmy__MemeberDictionnary.Add(newMemeberData.RoleId, newMemeberData);
            }
        }

        #endregion

        #region 将军员操作更新

        //转移盟主
        public void UpdateInfo__WhenTransfer_Chief(SC_LegionResult data)
        {
            ArmyMemeberData info = null;

            // Only a role found in the loaded member list can become chief here. Its Name is
            // stored because isLeader compares names.
            if (MemberDictionnary.TryGetValue(data.roleId, out info))
            {
                armychief = info.Name;
            }
        }

        //盟主同意一个人加入（请求采用）
        public void UpdateInfo__WhenJoin_Accept(SC_LegionResult data)
        {
            ArmyMemeberData info = null;
            // The applicant is moved, not copied. The same ArmyMemeberData object goes into the
            // member list with a normal position. If the role is not in the applicant list, no
            // member is moved. If the role is already a member, Add throws.
            if (WantJoinArmy__MemeberDictionnary.TryGetValue(data.roleId, out info))
            {
                info.Position = (int)LegionPosition.Normal; 
                MemberDictionnary.Add(info.RoleId, info);
                WantJoinArmy__MemeberDictionnary.Remove(data.roleId);
            }
            armyMember++;
            // The event carried by the result is added through UpdateInfo__WhenGetNewEvent, which
            // throws if its id is already in the event dictionary.
            UpdateInfo__WhenGetNewEvent(data.@event);

        }

        //盟主拒绝一个人加入（拒绝请求）
        public void UpdateInfo__WhenJoin_Refuse(SC_LegionResult data)
        {
            // Removing a role that is not pending does nothing.
            WantJoinArmy__MemeberDictionnary.Remove(data.roleId);
        }

        public void UpdateInfo__WhenGetLegion_Diplomacy_List(SC_LegionDiplomacyList data)
        {
            // Rebuilds the diplomacy entries, keyed by legion id, from the full list message.
            Army__Legion__DiplomacyDictionnary.Clear();

            for (int i = 0; i < data.info.Count; i++)
            {
                ArmyLegion__DiplomacyData newData = new ArmyLegion__DiplomacyData();
                newData.SetInfo(data.info[i]);
                Army__Legion__DiplomacyDictionnary.Add(newData.LegionID, newData);
            }
        }
        /// <summary>
        /// 若果关系是 -100 就将对应的关系数据从数据仓中删除， 否则进行增加数据操作
        /// </summary>
        public void UpdateInfo__WhenGetLegion_Diplomacy(int legionId, int diplomacyType, int relationType)
        {
            ArmyLegionData legionInfo = null;
            // diplomacyType goes into the legion list entry's Relation, while relationType below
            // goes into the diplomacy dictionary. The two are separate values.
            if (ArmylistDictionary.TryGetValue(legionId, out legionInfo))
            {
                legionInfo.Relation = diplomacyType;
            }

            if (relationType == -100)
            {
                Army__Legion__DiplomacyDictionnary.Remove(legionId);
                return;
            }

            // The name is copied from the legion list entry found above.
            ArmyLegion__DiplomacyData newData = new ArmyLegion__DiplomacyData
            {
                LegionID = legionId,
                RelationType = relationType,
                LegionName = legionInfo.LegionName,
            };
            // An existing entry is replaced by a new object rather than edited, so references to
            // the old entry keep the old relation.
            if (Army__Legion__DiplomacyDictionnary.ContainsKey(legionId))
            {
                Army__Legion__DiplomacyDictionnary[legionId] = newData;
            }
            else
            {
                Army__Legion__DiplomacyDictionnary.Add(legionId, newData);
            }
        }

        //设置关系成功后更新列表数据
        public void UpdateInfo__AfterSetLegion_Diplomacy__ColdTime(int legionId)
        {
            ArmyLegionData legionInfo = null;

            if (ArmylistDictionary.TryGetValue(legionId, out legionInfo))
            {
                // Writes 24 * 3600 = 86400 into the list entry's Time. Only a legion present in
                // the list is updated.
                legionInfo.Time = 24 * 3600;
            }
        }

        //军团捐献回包
        public void UpdateInfo__WhenGetLegion_Donate(SC_LegionDonate data)
        {
            this.m_contribution = data.contribute;
            this.armyExp = data.exp;
            this.m_exploit = data.exploit;
            this.armyLevel = data.lv;
            this.m_militaryrank = data.position;
            this.armyRich = data.treasure;
            this.donateType = data.type;
            // Only type 1 writes the diamond count; any other type writes the silver count.
            // Example: type 2 with useCount 4 sets DonateTimes__Sliver to 4 and leaves
            // DonateTimes__Diamond unchanged.
            if (donateType == 1)
            {
                DonateTimes__Diamond = data.useCount;
            }
            else
            {
                DonateTimes__Sliver = data.useCount;
            }
            // The event is optional in this reply. When present, it is added like any other new
            // event.
            if (data.@event != null)
            {
                UpdateInfo__WhenGetNewEvent(data.@event);
            }
        }

        //军团外交推送
        public void UpdateInfo__WhenGetLegion_Diplomacy_Apply(SC_LegionDiplomacyApply data)
        {
        }
        #endregion
    }
}
