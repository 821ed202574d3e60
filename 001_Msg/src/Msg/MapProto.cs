/*
 * Declares protobuf-net message contracts for moving on a map, role state, player lookup, scene
 * monsters, the secret-prefixed messages, the ShinTower info and award, and the shop item request.
 * Each class holds a private backing field per member and a property whose ProtoMember tag sets
 * its field number on the wire. Each class also has an IExtension slot that keeps any fields the
 * class does not declare. Optional members pair a DefaultValue attribute with a matching field
 * initializer, so a value equal to the default is left off the wire and a missing field reads back
 * as that same default. Repeated members are read-only lists that the serializer fills by
 * appending, and classes nest each other, for example SecretHeroInfo inside S_SecretEnter and
 * SecretFormationInfo.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    /// <summary>
    /// Tags here start at 4, so fields 1 to 3 sent by the other side end up in extensionObject and
    /// are written back out if this object is serialized again. The 4 to 12 tag layout matches
    /// S_Zone_Moving field for field, so bytes of either type can be read as the other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MoveInfo")]
    public class MoveInfo : IExtensible
    {
        /// <summary>
        /// This field is declared ahead of x but is written under tag 7 through the roleId
        /// property; the order of declarations has no effect on the wire, only tag numbers do.
        /// </summary>
        private int _roleId;
        private int _x;

        /// <summary>
        /// TwosComplement writes the int as a plain varint. A coordinate of 300 takes two value
        /// bytes, but any negative coordinate takes ten, because it is sign-extended to 64 bits.
        /// Because the DefaultValue is 0, a coordinate of exactly 0 is not written at all.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;

        [ProtoMember(5, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private int _z;

        [ProtoMember(6, IsRequired = false, Name = @"z", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int z
        {
            get { return _z; }
            set { _z = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// The -1 initializer and DefaultValue(-1) must stay equal. Serialization skips icon when
        /// it is -1, and deserialization does not assign absent fields, so the initializer alone
        /// makes a missing icon read back as -1. Without it, an icon of -1 would be skipped by the
        /// sender and arrive as 0. An icon of 0 differs from the default and is always written.
        /// </summary>
        private int _icon = -1;

        [ProtoMember(8, IsRequired = false, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue((int)-1)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// The empty-string initializer matches DefaultValue(""), so an empty name costs no bytes
        /// and a message without tag 9 reads back as "" rather than null.
        /// </summary>
        private string _name = "";

        [ProtoMember(9, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// x1, y1 and z1 form a second coordinate triple under tags 10 to 12. Each one is skipped
        /// when it is 0, so a sender that never sets them adds no bytes.
        /// </summary>
        private int _x1;

        [ProtoMember(10, IsRequired = false, Name = @"x1", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int x1
        {
            get { return _x1; }
            set { _x1 = value; }
        }

        private int _y1;

        [ProtoMember(11, IsRequired = false, Name = @"y1", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int y1
        {
            get { return _y1; }
            set { _y1 = value; }
        }

        private int _z1;

        [ProtoMember(12, IsRequired = false, Name = @"z1", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int z1
        {
            get { return _z1; }
            set { _z1 = value; }
        }

        /// <summary>
        /// Holds fields read from the wire whose tag matches no property of this class. It stays
        /// null until something asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls while reading and writing.
        /// Extensible.GetExtensionObject creates the store in the ref field only when
        /// createIfMissing is true, and may otherwise return null. Every class below repeats this
        /// same pattern.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Uses the same member names as MoveInfo but tags 1 to 4, so the two types are not
    /// wire-compatible. MoveInfo bytes with x = 10 parsed as MovedInfo give roleId = 10, because x
    /// travels under tag 4. The MovedInfo x, y and z stay 0, and the MoveInfo fields under tags 5
    /// and up go to the extension store.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MovedInfo")]
    public class MovedInfo : IExtensible
    {
        private int _roleId;
        private int _x;

        /// <summary>
        /// x, y and z take tags 1 to 3 here, and roleId is last at tag 4, the reverse of MoveInfo,
        /// where roleId follows the coordinates at tag 7.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;

        [ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private int _z;

        [ProtoMember(3, IsRequired = false, Name = @"z", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int z
        {
            get { return _z; }
            set { _z = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The x, y, z and roleId members are IsRequired with no DefaultValue, so all four are written
    /// on every serialization, even when they are 0. The remaining members follow the same optional
    /// rules as MoveInfo under the same tags.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S_Zone_Moving")]
    public class S_Zone_Moving : IExtensible
    {
        private int _roleId;
        private int _x;

        /// <summary>
        /// A required int still costs bytes when it is 0. Here that is key byte 0x20, which is tag
        /// 4 shifted left three bits with varint wire type 0, followed by value byte 0x00.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;

        [ProtoMember(5, IsRequired = true, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private int _z;

        [ProtoMember(6, IsRequired = true, Name = @"z", DataFormat = DataFormat.TwosComplement)]
        public int z
        {
            get { return _z; }
            set { _z = value; }
        }

        [ProtoMember(7, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// This is the same -1 pairing as MoveInfo.icon, so the initializer and the DefaultValue
        /// must change together or a -1 icon will not round-trip.
        /// </summary>
        private int _icon = -1;

        [ProtoMember(8, IsRequired = false, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue((int)-1)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private string _name = "";

        [ProtoMember(9, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _x1;

        [ProtoMember(10, IsRequired = false, Name = @"x1", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int x1
        {
            get { return _x1; }
            set { _x1 = value; }
        }

        private int _y1;

        [ProtoMember(11, IsRequired = false, Name = @"y1", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int y1
        {
            get { return _y1; }
            set { _y1 = value; }
        }

        private int _z1;

        [ProtoMember(12, IsRequired = false, Name = @"z1", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int z1
        {
            get { return _z1; }
            set { _z1 = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Both members are required, so every serialized role state carries roleId under tag 1 and
    /// state under tag 2, even when either is zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S_Role_State")]
    public class S_Role_State : IExtensible
    {
        private int _roleId;

        [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private SceneRoleState _state;

        [ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        public SceneRoleState state
        {
            get { return _state; }
            set { _state = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The only member is required, so a request for roleId 0 still writes the two bytes 0x08 0x00.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CS_GetPlayerInfo")]
    public class CS_GetPlayerInfo : IExtensible
    {
        private int _roleId;

        [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The nested PlayerInfo is written as a length-prefixed sub-message under tag 1. The field has
    /// no initializer, so a newly constructed reply has a null info until it is assigned.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SC_GetPlayerInfo")]
    public class SC_GetPlayerInfo : IExtensible
    {
        private global::Msg.PlayerInfo _info;

        [ProtoMember(1, IsRequired = true, Name = @"info", DataFormat = DataFormat.Default)]
        public global::Msg.PlayerInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares a single repeated member at tag 3. Tags 1 and 2 are unused here, so if they arrive
    /// they go to the extension store.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SC_Scene_Monster")]
    public class SC_Scene_Monster : IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so the serializer adds each decoded
        /// MonsterInfo through the getter. Merging bytes into an instance that already has entries
        /// appends to them. An empty list writes nothing, and because the member is not packed,
        /// each element is written separately with its own tag and length prefix.
        /// </summary>
        private readonly List<MonsterInfo> _monsterInfo = new List<MonsterInfo>();

        [ProtoMember(3, Name = @"monsterInfo", DataFormat = DataFormat.Default)]
        public List<MonsterInfo> monsterInfo
        {
            get { return _monsterInfo; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// secretId is optional with a default of 0, so a request for secretId 0 serializes to zero
    /// bytes and still reads back as 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CS_SecretEnter")]
    public class CS_SecretEnter : IExtensible
    {
        private int _secretId;

        [ProtoMember(1, IsRequired = false, Name = @"secretId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int secretId
        {
            get { return _secretId; }
            set { _secretId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Combines a scene id and a position with three repeated lists and three scalar counters. Tag
    /// 7 is not used, so a field 7 from the other side lands in the extension store.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S_SecretEnter")]
    public class S_SecretEnter : IExtensible
    {
        private int _sceneId;

        [ProtoMember(1, IsRequired = false, Name = @"sceneId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int sceneId
        {
            get { return _sceneId; }
            set { _sceneId = value; }
        }

        private int _x;

        [ProtoMember(2, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;

        [ProtoMember(3, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private int _z;

        [ProtoMember(4, IsRequired = false, Name = @"z", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int z
        {
            get { return _z; }
            set { _z = value; }
        }

        /// <summary>
        /// This read-only list is filled by appending during deserialization, like the other
        /// repeated members. Its entries share the ItemInfo type with SC_ShinTowerAward.item.
        /// </summary>
        private readonly List<global::Msg.ItemInfo> _item = new List<global::Msg.ItemInfo>();

        [ProtoMember(5, Name = @"item", DataFormat = DataFormat.Default)]
        public List<global::Msg.ItemInfo> item
        {
            get { return _item; }
        }

        private readonly List<int> _event = new List<int>();

        [ProtoMember(6, Name = @"event", DataFormat = DataFormat.TwosComplement)]
        public List<int> @event
        {
            get { return _event; }
        }

        /// <summary>
        /// This is the -1 pairing again: only -1 is treated as absent, so a part of 0 is a real
        /// value that gets written and read back as 0.
        /// </summary>
        private int _part = -1;

        [ProtoMember(8, IsRequired = false, Name = @"part", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue((int)-1)]
        public int part
        {
            get { return _part; }
            set { _part = value; }
        }

        private int _secretId;

        [ProtoMember(9, IsRequired = false, Name = @"secretId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int secretId
        {
            get { return _secretId; }
            set { _secretId = value; }
        }

        /// <summary>
        /// secretUseCount, like secretId, is skipped when it is 0, so a receiver cannot tell a 0
        /// sent on purpose from a missing field.
        /// </summary>
        private int _secretUseCount;

        [ProtoMember(10, IsRequired = false, Name = @"secretUseCount", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int secretUseCount
        {
            get { return _secretUseCount; }
            set { _secretUseCount = value; }
        }

        /// <summary>
        /// Entries use the same SecretHeroInfo type as SecretFormationInfo.heroInfo, and each one
        /// is written as its own length-prefixed sub-message under tag 11.
        /// </summary>
        private readonly List<global::Msg.SecretHeroInfo> _heroInfo = new List<global::Msg.SecretHeroInfo>();

        [ProtoMember(11, Name = @"heroInfo", DataFormat = DataFormat.Default)]
        public List<global::Msg.SecretHeroInfo> heroInfo
        {
            get { return _heroInfo; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CS_SecretEventInfo")]
    public class CS_SecretEventInfo : IExtensible
    {
        private int _eventId;

        [ProtoMember(1, IsRequired = false, Name = @"eventId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int eventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// monsterHp uses tag 5 and eventId uses tag 7, and tags 1 to 4 and 6 are unused here.
    /// protobuf-net writes members in tag order, so the monsterHp entries come before eventId in
    /// the output.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SC_SecretEventInfo")]
    public class SC_SecretEventInfo : IExtensible
    {
        private readonly List<IntMap> _monsterHp = new List<IntMap>();

        [ProtoMember(5, Name = @"monsterHp", DataFormat = DataFormat.Default)]
        public List<IntMap> monsterHp
        {
            get { return _monsterHp; }
        }

        private int _eventId;

        [ProtoMember(7, IsRequired = false, Name = @"eventId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int eventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// CS_SecretEventInfo, CS_SecretHandlerEvent, S_SecretRemoveEvent and CS_SecretEnter share one
    /// layout: a single optional int at tag 1 with a default of 0. Their bytes are therefore
    /// interchangeable, and only the type the receiver picks tells them apart.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CS_SecretHandlerEvent")]
    public class CS_SecretHandlerEvent : IExtensible
    {
        private int _eventId;

        [ProtoMember(1, IsRequired = false, Name = @"eventId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int eventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"S_SecretRemoveEvent")]
    public class S_SecretRemoveEvent : IExtensible
    {
        private int _eventId;

        [ProtoMember(1, IsRequired = false, Name = @"eventId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int eventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// This is the same single optional int at tag 1, so a leave for roleId 0 is an empty message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S_SecretLeave")]
    public class S_SecretLeave : IExtensible
    {
        private int _roleId;

        [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"S_SecretFormationInfo")]
    public class S_SecretFormationInfo : IExtensible
    {
        /// <summary>
        /// Holds one length-prefixed SecretFormationInfo per entry under tag 1. An empty list makes
        /// the whole message zero bytes long.
        /// </summary>
        private readonly List<global::Msg.SecretFormationInfo> _info = new List<global::Msg.SecretFormationInfo>();

        [ProtoMember(1, Name = @"info", DataFormat = DataFormat.Default)]
        public List<global::Msg.SecretFormationInfo> info
        {
            get { return _info; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// DefaultValue(null) means a null info is left off the wire. Reading bytes without field 1
    /// leaves info null, so code that reads it has to check for null first.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S_SecretFormationChange")]
    public class S_SecretFormationChange : IExtensible
    {
        private global::Msg.SecretFormationInfo _info;

        [ProtoMember(1, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public global::Msg.SecretFormationInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Tag 5 is skipped between heroMaxHp and capacity. heroHp and heroMaxHp are independent ints,
    /// and nothing here keeps heroHp within heroMaxHp.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SecretHeroInfo")]
    public class SecretHeroInfo : IExtensible
    {
        private int _pos;

        [ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private int _heroId;

        [ProtoMember(2, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }

        private int _heroHp;

        [ProtoMember(3, IsRequired = false, Name = @"heroHp", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int heroHp
        {
            get { return _heroHp; }
            set { _heroHp = value; }
        }

        private int _heroMaxHp;

        [ProtoMember(4, IsRequired = false, Name = @"heroMaxHp", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int heroMaxHp
        {
            get { return _heroMaxHp; }
            set { _heroMaxHp = value; }
        }

        private int _capacity;

        [ProtoMember(6, IsRequired = false, Name = @"capacity", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int capacity
        {
            get { return _capacity; }
            set { _capacity = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SecretFormationInfo")]
    public class SecretFormationInfo : IExtensible
    {
        private int _roleId;

        [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private int _pos;

        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private readonly List<global::Msg.SecretHeroInfo> _heroInfo = new List<global::Msg.SecretHeroInfo>();

        [ProtoMember(3, Name = @"heroInfo", DataFormat = DataFormat.Default)]
        public List<global::Msg.SecretHeroInfo> heroInfo
        {
            get { return _heroInfo; }
        }

        /// <summary>
        /// A false demise matches the default and is skipped, while true is written as the varint 1
        /// under tag 4.
        /// </summary>
        private bool _demise;

        [ProtoMember(4, IsRequired = false, Name = @"demise", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((bool)false)]
        public bool demise
        {
            get { return _demise; }
            set { _demise = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SC_ShinTowerInfo")]
    public class SC_ShinTowerInfo : IExtensible
    {
        /// <summary>
        /// The initializer and DefaultValue are both 1. A count of 1 is not written, and an absent
        /// field reads back as 1, so a count of 0 must be written explicitly and costs two bytes.
        /// </summary>
        private int _shinTowerCount = 1;

        [ProtoMember(1, IsRequired = false, Name = @"shinTowerCount", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue((int)1)]
        public int shinTowerCount
        {
            get { return _shinTowerCount; }
            set { _shinTowerCount = value; }
        }

        private string _roleName = "";

        [ProtoMember(2, IsRequired = false, Name = @"roleName", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }

        private int _capacity;

        [ProtoMember(3, IsRequired = false, Name = @"capacity", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int capacity
        {
            get { return _capacity; }
            set { _capacity = value; }
        }

        /// <summary>
        /// award behaves like demise: false is skipped and reads back as false, and only true adds
        /// bytes.
        /// </summary>
        private bool _award;

        [ProtoMember(4, IsRequired = false, Name = @"award", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((bool)false)]
        public bool award
        {
            get { return _award; }
            set { _award = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares two repeated lists under tags 1 and 2. An award with no items and no currency
    /// serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SC_ShinTowerAward")]
    public class SC_ShinTowerAward : IExtensible
    {
        private readonly List<global::Msg.ItemInfo> _item = new List<global::Msg.ItemInfo>();

        [ProtoMember(1, Name = @"item", DataFormat = DataFormat.Default)]
        public List<global::Msg.ItemInfo> item
        {
            get { return _item; }
        }

        private readonly List<IntMap> _currency = new List<IntMap>();

        [ProtoMember(2, Name = @"currency", DataFormat = DataFormat.Default)]
        public List<IntMap> currency
        {
            get { return _currency; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// shopId is required, so even shopId 0 is written as the two bytes 0x08 0x00. The key byte
    /// 0x08 is field 1 with varint wire type 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CS_ShopItems")]
    public class CS_ShopItems : IExtensible
    {
        private int _shopId;

        [ProtoMember(1, IsRequired = true, Name = @"shopId", DataFormat = DataFormat.TwosComplement)]
        public int shopId
        {
            get { return _shopId; }
            set { _shopId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
