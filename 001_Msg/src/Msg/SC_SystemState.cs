/*
 * Holds one flat protobuf-net message of ints, bools and int lists spread over tags 2 to 32, with
 * no logic beyond getters and setters. Tags 2 to 8 are required and always written. payAward,
 * remindInfo, livenessAward and openServerLogin are repeated int lists under tags 9, 10, 17 and
 * 24. Every other member is optional, with a default of 0 or false, and is skipped when it holds
 * that default. No member uses tag 1 or 29, so either, if received, lands in extensionObject. The
 * class checks no relation between its counters.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SC_SystemState")]
    public class SC_SystemState : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The backing fields start at 0 or false and change only through their properties. The
        /// lists are created at their declarations and never replaced.
        /// </summary>
        private int _vipDayGiftLevel;

        private int _curVipDiamondNum;

        private int _moneyTreeFreeNum;

        private int _moneyTreePayNum;

        private int _vipGiftLevel;

        private int _dayPayNum;

        private int _weekPayNum;

        private int _energyPayNum;

        private int _arenaCount;

        private int _arenaPayCount;

        private int _arenaRankCount;

        private int _arenaPayRankCount;

        private int _shinTowerTier;

        /// <summary>
        /// Readonly and created at construction, like every list here, so a getter never returns
        /// null. Merging a second message into the same object appends to the list rather than
        /// replacing it.
        /// </summary>
        private readonly List<int> _livenessAward = new List<int>();

        private int _liveness;

        private int _monthDate;

        private bool _monthAward;

        private bool _lifelong;

        private bool _lifelongAward;

        private int _secretUseCount;

        private readonly List<int> _openServerLogin = new List<int>();

        private int _signDay;

        private int _orcCount;

        private int _humCount;

        private int _freeTime;

        private int _sectionMaxId;

        private bool _ifSign;

        private int _nodeId;

        /// <summary>
        /// Holds fields this contract has no member for, such as tag 1 or 29, so they survive a
        /// read followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The constructor does no work; every starting value comes from the field initializers.
        /// </summary>
        public SC_SystemState()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tags 2 to 8 are required, so all seven are written even at 0. An otherwise empty message
        /// is therefore at least 14 bytes: one header byte and one zero byte for each field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "vipDayGiftLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vipDayGiftLevel
        {
            get
            {
                return this._vipDayGiftLevel;
            }
            set
            {
                this._vipDayGiftLevel = value;
            }
        }

        /// <summary>
        /// An Int32 with TwosComplement: a negative value is sign-extended to ten bytes on the
        /// wire, while 0 to 127 fits in one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "curVipDiamondNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curVipDiamondNum
        {
            get
            {
                return this._curVipDiamondNum;
            }
            set
            {
                this._curVipDiamondNum = value;
            }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "moneyTreeFreeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int moneyTreeFreeNum
        {
            get
            {
                return this._moneyTreeFreeNum;
            }
            set
            {
                this._moneyTreeFreeNum = value;
            }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "moneyTreePayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int moneyTreePayNum
        {
            get
            {
                return this._moneyTreePayNum;
            }
            set
            {
                this._moneyTreePayNum = value;
            }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "vipGiftLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vipGiftLevel
        {
            get
            {
                return this._vipGiftLevel;
            }
            set
            {
                this._vipGiftLevel = value;
            }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "dayPayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dayPayNum
        {
            get
            {
                return this._dayPayNum;
            }
            set
            {
                this._dayPayNum = value;
            }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "weekPayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weekPayNum
        {
            get
            {
                return this._weekPayNum;
            }
            set
            {
                this._weekPayNum = value;
            }
        }

        /// <summary>
        /// Declared beside its property rather than with the other fields. Placement has no effect
        /// on the wire, where protobuf-net orders members by tag.
        /// </summary>
        private readonly List<int> _payAward = new List<int>();

        /// <summary>
        /// Not packed, so each entry carries its own one-byte header. Five entries under tag 9 cost
        /// five headers plus their varints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name = "payAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> payAward
        {
            get
            {
                return this._payAward;
            }
        }

        private readonly List<int> _remindInfo = new List<int>();

        /// <summary>
        /// An empty remindInfo writes nothing, so a reader cannot tell an empty list from one that
        /// was never sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name = "remindInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> remindInfo
        {
            get
            {
                return this._remindInfo;
            }
        }

        /// <summary>
        /// From here on, each scalar is optional with a default of 0 or false. protobuf-net skips
        /// it on write while it equals that default, and a reader that finds no value keeps the
        /// initializer's 0 or false. The order of the two attributes varies between members and has
        /// no effect.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "energyPayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int energyPayNum
        {
            get
            {
                return this._energyPayNum;
            }
            set
            {
                this._energyPayNum = value;
            }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = "arenaCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int arenaCount
        {
            get
            {
                return this._arenaCount;
            }
            set
            {
                this._arenaCount = value;
            }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = "arenaPayCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int arenaPayCount
        {
            get
            {
                return this._arenaPayCount;
            }
            set
            {
                this._arenaPayCount = value;
            }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = "arenaRankCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int arenaRankCount
        {
            get
            {
                return this._arenaRankCount;
            }
            set
            {
                this._arenaRankCount = value;
            }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = "arenaPayRankCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int arenaPayRankCount
        {
            get
            {
                return this._arenaPayRankCount;
            }
            set
            {
                this._arenaPayRankCount = value;
            }
        }

        /// <summary>
        /// Tag 16 is the first here whose header needs two bytes, since 16 shifted left by three is
        /// 128. A nonzero value up to 127 therefore costs three bytes in all.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = "shinTowerTier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shinTowerTier
        {
            get
            {
                return this._shinTowerTier;
            }
            set
            {
                this._shinTowerTier = value;
            }
        }

        /// <summary>
        /// livenessAward and liveness sit at tags 17 and 18 here but at 15 and 16 in
        /// SC_LivenessInfo, so the two messages' bytes for these members are not interchangeable.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, Name = "livenessAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> livenessAward
        {
            get
            {
                return this._livenessAward;
            }
        }

        /// <summary>
        /// Still a plain int varint: a liveness of 300 is written as a two-byte header and a
        /// two-byte value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = "liveness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int liveness
        {
            get
            {
                return this._liveness;
            }
            set
            {
                this._liveness = value;
            }
        }

        /// <summary>
        /// monthDate holds whatever int the sender wrote; the class does no date handling.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = "monthDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int monthDate
        {
            get
            {
                return this._monthDate;
            }
            set
            {
                this._monthDate = value;
            }
        }

        /// <summary>
        /// A bool goes out as a one-byte varint. True is written as header plus 1, three bytes at
        /// tag 20, while false is skipped entirely as the default.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = "monthAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool monthAward
        {
            get
            {
                return this._monthAward;
            }
            set
            {
                this._monthAward = value;
            }
        }

        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = "lifelong", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool lifelong
        {
            get
            {
                return this._lifelong;
            }
            set
            {
                this._lifelong = value;
            }
        }

        /// <summary>
        /// lifelong and lifelongAward are independent fields, and the class lets lifelongAward be
        /// true while lifelong is false.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = "lifelongAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool lifelongAward
        {
            get
            {
                return this._lifelongAward;
            }
            set
            {
                this._lifelongAward = value;
            }
        }

        /// <summary>
        /// Optional like its neighbours, so a count of 0 and an absent count read back the same.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = "secretUseCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int secretUseCount
        {
            get
            {
                return this._secretUseCount;
            }
            set
            {
                this._secretUseCount = value;
            }
        }

        /// <summary>
        /// openServerLogin at tag 24 follows the same rules as the other int lists: unpacked, never
        /// null, and empty when nothing was sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, Name = "openServerLogin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> openServerLogin
        {
            get
            {
                return this._openServerLogin;
            }
        }

        /// <summary>
        /// signDay and ifSign (tag 31) are separate members. A reader receives whichever the sender
        /// set and gets 0 or false for the rest.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = "signDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int signDay
        {
            get
            {
                return this._signDay;
            }
            set
            {
                this._signDay = value;
            }
        }

        /// <summary>
        /// orcCount and humCount, at tags 26 and 27, are two separate ints under the same optional
        /// rules, and neither is derived from the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = "orcCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int orcCount
        {
            get
            {
                return this._orcCount;
            }
            set
            {
                this._orcCount = value;
            }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = "humCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int humCount
        {
            get
            {
                return this._humCount;
            }
            set
            {
                this._humCount = value;
            }
        }

        /// <summary>
        /// Declared as int, so it holds at most 2,147,483,647 in whatever unit it is counted.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = "freeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int freeTime
        {
            get
            {
                return this._freeTime;
            }
            set
            {
                this._freeTime = value;
            }
        }

        /// <summary>
        /// Tag 30 follows 28 with nothing at 29. A tag-29 value from a sender is kept as unknown
        /// data rather than mapped to any property.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = "sectionMaxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sectionMaxId
        {
            get
            {
                return this._sectionMaxId;
            }
            set
            {
                this._sectionMaxId = value;
            }
        }

        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = "ifSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ifSign
        {
            get
            {
                return this._ifSign;
            }
            set
            {
                this._ifSign = value;
            }
        }

        /// <summary>
        /// Tag 32 is the highest here, and its header, 256, still fits in two varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = "nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nodeId
        {
            get
            {
                return this._nodeId;
            }
            set
            {
                this._nodeId = value;
            }
        }
    }

}
