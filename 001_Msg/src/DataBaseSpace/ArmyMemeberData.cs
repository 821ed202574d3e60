/*
 * Two data records copied from server messages. ArmyMemeberData is filled from a LegionMemberInfo
 * and armyEventData from a LegionEventInfo, each through its SetInfo. Other code reads them
 * through properties. Only Position, Count and Award also have setters, so they can be changed
 * locally, and the next SetInfo overwrites such changes along with every other field.
 */
namespace DataBaseSpace
{
    using Msg;

    /// <summary>
    /// One guild member, or one player applying to join (same record in both lists).
    /// </summary>
    public class ArmyMemeberData
    {
        /// <summary>
        /// Written only by SetInfo. Before that call each field keeps its default: 0 for the
        /// numbers and null for name.
        /// </summary>
        private int roleId;
        private string name;
        private int level;
        private int heroId;
        private int vipLevel;
        private int capacity;
        //职务，军团职务表的 id
        private int position;
        private int contribute;
        /// <summary>
        /// Copied from data.ladderScore; the field and its property keep this spelling.
        /// </summary>
        private int ladderSorce;

        public int RoleId
        {
            get { return this.roleId; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public int Level
        {
            get { return this.level; }
        }

        public int HeroId
        {
            get { return this.heroId; }
        }

        public int VipLevel
        {
            get { return this.vipLevel; }
        }

        public int Capacity
        {
            get { return this.capacity; }
        }

        /// <summary>
        /// This is the only writable property of the member record. A value set here lasts only
        /// until the next SetInfo copies data.position over it.
        /// </summary>
        public int Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        public int Contribute
        {
            get { return this.contribute; }
        }

        public int LadderSorce
        {
            get { return this.ladderSorce; }
        }

        /// <summary>
        /// Copies all nine fields, reading lv, vipLv and ladderScore into level, vipLevel and
        /// ladderSorce. No earlier value survives. A null data throws NullReferenceException on the
        /// first read.
        /// </summary>
        public void SetInfo(LegionMemberInfo data)
        {
            this.roleId = data.roleId;
            this.name = data.name;
            this.level = data.lv;
            this.heroId = data.heroId;
            this.vipLevel = data.vipLv;
            this.capacity = data.capacity;
            this.position = data.position;
            this.contribute = data.contribute;
            this.ladderSorce = data.ladderScore;
        }
    }

    /// <summary>
    /// One guild event (Type: Client_Define.UIArmy__army*Event, 1 help request, 2 red packet,
    /// 3 donate, 4 kill, 5 member).
    /// </summary>
    public class armyEventData
    {
        private int eventId;
        private int type;
        private string playername;
        /// <summary>
        /// Stored as sent. Nothing in this class counts it down, so it holds the remaining seconds
        /// as of the moment SetInfo ran.
        /// </summary>
        private int time;
        private int count;
        private bool award;
        private int dataEventId;

        public int EventId
        {
            get { return this.eventId; }
        }

        public int Type
        {
            get { return this.type; }
        }

        public string Playername
        {
            get { return this.playername; }
        }

        //剩余时间（秒）
        public int Time
        {
            get { return this.time; }
        }

        //还需的数量
        public int Count
        {
            get { return this.count; }
            set { this.count = value; }
        }

        //是否已领取/点赞
        public bool Award
        {
            get { return this.award; }
            set { this.award = value; }
        }

        //求助的条目 id（军团求助表）
        public int DataEventId
        {
            get { return this.dataEventId; }
        }

        /// <summary>
        /// Copies all seven fields, reading roleName into playername. Changes made through the
        /// Count or Award setters are replaced by the next call.
        /// </summary>
        public void SetInfo(LegionEventInfo data)
        {
            this.eventId = data.eventId;
            this.type = data.type;
            this.playername = data.roleName;
            this.time = data.time;
            this.count = data.count;
            this.award = data.award;
            this.dataEventId = data.dataEventId;
        }
    }
}
