/*
 * Declares the protobuf-net messages of a fight: an entry message listing the fighters, per-action
 * and per-round updates, a result and an auto-fight toggle. S_Fight_Enter carries FightObject
 * entries, each with its own list of FightSkill entries. S_Fight_Info and S_Fight_FreshRound both
 * carry an int atkQueue, SyncFightObject entries that have a foId like FightObject, and lists of
 * MessageInfo effects. S_Fight_Balance reuses ItemInfo and IntMap from the common contracts and
 * adds HeroBaseInfo entries. Scalar fields equal to their DefaultValue are left off the wire, and
 * repeated fields are read-only lists that the serializer fills by appending.
 */
using System;

namespace Msg
{
	/// <summary>
	/// Starts a fight: the map, the fighters and the names of both sides. strikeRoleId 0 puts this
	/// client on the red side.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_Fight_Enter")]
	public class S_Fight_Enter : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts as FightMode.PVP, the same value as its DefaultValue, so a PVP fight sends no tag
		/// 1 and the reader still ends up with PVP; changing one without the other would make an
		/// omitted mode decode to a different value.
		/// </summary>
		private FightMode _mode = FightMode.PVP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(FightMode.PVP)]
		public FightMode mode
		{
			get { return _mode; }
			set { _mode = value; }
		}
		
		/// <summary>
		/// mapId is passed on as given; 0 is omitted from the wire and reads back as 0.
		/// </summary>
		private int _mapId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mapId
		{
			get { return _mapId; }
			set { _mapId = value; }
		}
		
		/// <summary>
		/// Because 0 is the default it is never sent, so a message with no tag 3 reads as 0, the
		/// red-side case described above.
		/// </summary>
		private int _strikeRoleId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="strikeRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int strikeRoleId
		{
			get { return _strikeRoleId; }
			set { _strikeRoleId = value; }
		}
		
		/// <summary>
		/// Repeated fields have no setter: the serializer appends each incoming name, so merging a
		/// second message into the same instance extends the list instead of replacing it, and
		/// senders fill it with Add.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _redNameList = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(4, Name="redNameList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> redNameList
		{
			get { return _redNameList; }
		}
		
		private readonly global::System.Collections.Generic.List<string> _blueNameList = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(5, Name="blueNameList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> blueNameList
		{
			get { return _blueNameList; }
		}
		
		/// <summary>
		/// Each FightObject is written as a length-delimited sub-message under tag 6, in list
		/// order; an empty list writes nothing and reads back as an empty list, not null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<FightObject> _fightObjs = new global::System.Collections.Generic.List<FightObject>();
		[global::ProtoBuf.ProtoMember(6, Name="fightObjs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FightObject> fightObjs
		{
			get { return _fightObjs; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One fighter. foId numbers it within the fight, side and index place it on the field; monster
	/// tells a monster row from a hero row.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FightObject")]
	public class FightObject : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A foId of 0 is not written, so a fighter numbered 0 cannot be told apart on the wire
		/// from one whose foId was never set.
		/// </summary>
		private int _foId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="foId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int foId
		{
			get { return _foId; }
			set { _foId = value; }
		}
		
		private int _roleId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		private int _heroId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		/// <summary>
		/// side and index are plain ints with no range check here; 0 is the default and is omitted,
		/// so side 0 and a missing side read back the same.
		/// </summary>
		private int _side;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="side", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int side
		{
			get { return _side; }
			set { _side = value; }
		}
		
		private int _index;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		
		/// <summary>
		/// Each bool is a varint 0 or 1 under DataFormat.Default; false matches DefaultValue and is
		/// skipped, so only true flags take bytes.
		/// </summary>
		private bool _monster = default(bool);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool monster
		{
			get { return _monster; }
			set { _monster = value; }
		}
		
		/// <summary>
		/// hp and maxHp are independent fields; nothing here keeps hp at or below maxHp or at or
		/// above zero, so a reader has to cope with any pair, for example hp 0 with maxHp 1200.
		/// </summary>
		private int _hp;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}
		
		private int _maxHp;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int maxHp
		{
			get { return _maxHp; }
			set { _maxHp = value; }
		}
		
		/// <summary>
		/// slay and ifSlay are separate tags 9 and 10; SyncFightObject repeats ifSlay and ifSkill
		/// but has no slay field.
		/// </summary>
		private bool _slay = default(bool);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="slay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool slay
		{
			get { return _slay; }
			set { _slay = value; }
		}
		
		private bool _ifSlay = default(bool);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="ifSlay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool ifSlay
		{
			get { return _ifSlay; }
			set { _ifSlay = value; }
		}
		
		private bool _ifSkill = default(bool);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="ifSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool ifSkill
		{
			get { return _ifSkill; }
			set { _ifSkill = value; }
		}
		
		/// <summary>
		/// Each entry is a FightSkill sub-message under tag 12, so a fighter with three skills
		/// writes three tag 12 entries in list order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<FightSkill> _skill = new global::System.Collections.Generic.List<FightSkill>();
		[global::ProtoBuf.ProtoMember(12, Name="skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FightSkill> skill
		{
			get { return _skill; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A message holding a single skillId; like the other contracts it keeps any tags it does not
	/// declare in its extension object.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FightSkill")]
	public class FightSkill : global::ProtoBuf.IExtensible
	{
		private int _skillId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillId
		{
			get { return _skillId; }
			set { _skillId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The per-round skill and slay flags of one fighter.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SyncFightObject")]
	public class SyncFightObject : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Only foId, ifSlay and ifSkill travel here, under tags 1 to 3, while FightObject puts
		/// ifSlay and ifSkill at 10 and 11, so bytes of one type read as the other would put values
		/// under the wrong fields.
		/// </summary>
		private int _foId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="foId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int foId
		{
			get { return _foId; }
			set { _foId = value; }
		}
		
		private bool _ifSlay = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="ifSlay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool ifSlay
		{
			get { return _ifSlay; }
			set { _ifSlay = value; }
		}
		
		private bool _ifSkill = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="ifSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool ifSkill
		{
			get { return _ifSkill; }
			set { _ifSkill = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One effect of a fight action. infoType 1 is a hit or buff on targetId, 2 a change on the fighter
	/// itself; value holds the arguments of the effect.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MessageInfo")]
	public class MessageInfo : global::ProtoBuf.IExtensible
	{
		private int _sortId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sortId
		{
			get { return _sortId; }
			set { _sortId = value; }
		}
		
		private int _infoType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="infoType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int infoType
		{
			get { return _infoType; }
			set { _infoType = value; }
		}
		
		/// <summary>
		/// type is a separate int from infoType; both default to 0 and are omitted when 0, so an
		/// entry with infoType 0 writes no tag 2.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private int _targetId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}
		
		private int _buffID;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="buffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buffID
		{
			get { return _buffID; }
			set { _buffID = value; }
		}
		
		/// <summary>
		/// value is a repeated int without IsPacked, so each element gets its own tag 6 key: for
		/// {120, -5}, 120 takes two bytes (one key, one varint) and -5 takes eleven, because
		/// TwosComplement writes a negative int as a ten-byte varint.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _value = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(6, Name="value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> value
		{
			get { return _value; }
		}
		/// <summary>
		/// Like every extensionObject here, it is created only on demand, so a message with no
		/// unknown tags carries no extra object.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One fight action: fighter foId uses skillId on targetFoId (0 for none).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_Fight_Info")]
	public class S_Fight_Info : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// targetFoId 0 is the default and is not written, so an action with no target sends no tag
		/// 2.
		/// </summary>
		private int _foId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="foId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int foId
		{
			get { return _foId; }
			set { _foId = value; }
		}
		
		private int _targetFoId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="targetFoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetFoId
		{
			get { return _targetFoId; }
			set { _targetFoId = value; }
		}
		
		private int _skillId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillId
		{
			get { return _skillId; }
			set { _skillId = value; }
		}
		
		/// <summary>
		/// majorInfo holds the MessageInfo effects of this action; list order is kept on the wire
		/// and on reading.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MessageInfo> _majorInfo = new global::System.Collections.Generic.List<MessageInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="majorInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MessageInfo> majorInfo
		{
			get { return _majorInfo; }
		}
		
		/// <summary>
		/// atkQueue writes one tag 5 entry per element; nothing here checks its values against the
		/// foId of any fighter or for duplicates.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _atkQueue = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(5, Name="atkQueue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> atkQueue
		{
			get { return _atkQueue; }
		}
		
		/// <summary>
		/// This fightObjs list is of SyncFightObject, not FightObject as in S_Fight_Enter, yet both
		/// use tag 6, so the two lists are not interchangeable despite the shared name and tag.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SyncFightObject> _fightObjs = new global::System.Collections.Generic.List<SyncFightObject>();
		[global::ProtoBuf.ProtoMember(6, Name="fightObjs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SyncFightObject> fightObjs
		{
			get { return _fightObjs; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries an atkQueue and a SyncFightObject list like S_Fight_Info, but under tags 2 and 3
	/// instead of 5 and 6, while its MessageInfo list uses tag 4 as majorInfo does; fields cannot
	/// be copied between the two by tag number.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_Fight_FreshRound")]
	public class S_Fight_FreshRound : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// round 0 is not written, so a reader that gets no tag 1 sees round 0.
		/// </summary>
		private int _round;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int round
		{
			get { return _round; }
			set { _round = value; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _atkQueue = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="atkQueue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> atkQueue
		{
			get { return _atkQueue; }
		}
		
		private readonly global::System.Collections.Generic.List<SyncFightObject> _fightObjs = new global::System.Collections.Generic.List<SyncFightObject>();
		[global::ProtoBuf.ProtoMember(3, Name="fightObjs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SyncFightObject> fightObjs
		{
			get { return _fightObjs; }
		}
		
		/// <summary>
		/// info holds MessageInfo entries in the order sent; an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MessageInfo> _info = new global::System.Collections.Generic.List<MessageInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MessageInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Fight result. roleId is the winner; escape ends the fight at once.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_Fight_Balance")]
	public class S_Fight_Balance : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// roleId 0 is the default and is omitted, so a result whose roleId is 0 and one with no
		/// roleId read back the same.
		/// </summary>
		private int _roleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		private bool _escape = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="escape", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool escape
		{
			get { return _escape; }
			set { _escape = value; }
		}
		
		private int _fightSource;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="fightSource", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fightSource
		{
			get { return _fightSource; }
			set { _fightSource = value; }
		}
		
		private int _star;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		
		private int _roleLv;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="roleLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleLv
		{
			get { return _roleLv; }
			set { _roleLv = value; }
		}
		
		/// <summary>
		/// roleLv, roleExp and curRoleExp are independent tags 5 to 7; this class keeps no relation
		/// between them.
		/// </summary>
		private int _roleExp;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="roleExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleExp
		{
			get { return _roleExp; }
			set { _roleExp = value; }
		}
		
		private int _curRoleExp;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="curRoleExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curRoleExp
		{
			get { return _curRoleExp; }
			set { _curRoleExp = value; }
		}
		
		/// <summary>
		/// curHeroExp is a single int for the whole result while heroInfo is a list; this class
		/// does not tie the value to any one hero.
		/// </summary>
		private int _curHeroExp;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="curHeroExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curHeroExp
		{
			get { return _curHeroExp; }
			set { _curHeroExp = value; }
		}
		
		private int _arenaScore;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="arenaScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int arenaScore
		{
			get { return _arenaScore; }
			set { _arenaScore = value; }
		}
		
		/// <summary>
		/// item and dropItem are separate ItemInfo lists under tags 10 and 11; an entry may appear
		/// in both, since nothing here removes duplicates.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(10, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _dropItem = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(11, Name="dropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> dropItem
		{
			get { return _dropItem; }
		}
		
		/// <summary>
		/// Each HeroBaseInfo is read as a length-delimited sub-message under tag 12, in the order
		/// sent.
		/// </summary>
		private readonly global::System.Collections.Generic.List<HeroBaseInfo> _heroInfo = new global::System.Collections.Generic.List<HeroBaseInfo>();
		[global::ProtoBuf.ProtoMember(12, Name="heroInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HeroBaseInfo> heroInfo
		{
			get { return _heroInfo; }
		}
		
		/// <summary>
		/// currency and changeCurrency hold IntMap pairs, one pair per entry; because these are
		/// lists and not dictionaries, several pairs with the same key are all kept.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(13, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		
		private readonly global::System.Collections.Generic.List<IntMap> _changeCurrency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(14, Name="changeCurrency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> changeCurrency
		{
			get { return _changeCurrency; }
		}
		/// <summary>
		/// Unknown tags, such as a tag 15 from a peer whose schema has more fields, are kept here
		/// and written back out if this object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Auto-fight on or off; sent and answered with the same message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_Fight_Auto")]
	public class SC_Fight_Auto : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// false is the default and is not written, so turning auto-fight off sends a message with
		/// no fields at all, which still decodes to state false.
		/// </summary>
		private bool _state = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="state", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool state
		{
			get { return _state; }
			set { _state = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
