/*
 * Defines the protobuf-net message contracts of the Msg namespace for rankings and the arena. Each
 * class maps its properties to numbered fields with ProtoMember, and the wire carries those
 * numbers, not the property names. Some messages wrap a list or a single value of another message:
 * RankInfo fills the info lists of SC_RankInfo and SC_ArenaOpponent, ArenaBoxInfo fills
 * SC_ArenaBoxInfo and is the single info of SC_arenaBoxGet, and ArenaBattleLogInfo fills
 * SC_ArenaBattleLog. Every class also holds an extension store through IExtensible, so fields it
 * does not know about can be kept when a message is read.
 */
using System;

namespace Msg
{
	/// <summary>
	/// The contract Name is the message name protobuf-net uses for this type; the properties, not
	/// this attribute, decide what is written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_RankInfo")]
	public class CS_RankInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backing field of rankId. Field 1 as a varint: rankId = 5 is written as the key byte 0x08
		/// ((1 &lt;&lt; 3) | 0) followed by 0x05.
		/// </summary>
		private int _rankId;
		/// <summary>
		/// TwosComplement writes a plain varint, so small positive ids take one or two bytes, but a
		/// negative value always takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="rankId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rankId
		{
			get { return _rankId; }
			set { _rankId = value; }
		}
		/// <summary>
		/// Stays null until protobuf-net or a caller asks for the extension store with
		/// createIfMissing set.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so it is reached only through an IExtensible
		/// reference; Extensible.GetExtensionObject creates the store in this field only when
		/// createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One ranking list, with the player's own ranking and value in it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_RankInfo")]
	public class SC_RankInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same field number 1 as in the request above, but the numbering is per message, so the
		/// two rankId fields share nothing on the wire.
		/// </summary>
		private int _rankId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="rankId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rankId
		{
			get { return _rankId; }
			set { _rankId = value; }
		}
		
		/// <summary>
		/// With DefaultValue 0 and IsRequired false, a ranking of 0 is not written at all; the
		/// reader then keeps the initial 0, so "absent" and "0" read back alike.
		/// </summary>
		private int _ranking;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}
		
		private int _value;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		
		/// <summary>
		/// Repeated field 4 with no setter: protobuf-net reads each incoming entry as a new
		/// RankInfo and adds it to this existing list, so the list is never null and starts empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RankInfo> _info = new global::System.Collections.Generic.List<RankInfo>();
		/// <summary>
		/// DataFormat.Default for a message type writes each entry as its own length-delimited
		/// field 4, one key per entry, in list order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RankInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One entry of a ranking list. For robots identityName is a language key.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RankInfo")]
	public class RankInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Strings start as "" and DefaultValue is also "", so an omitted field reads back as ""
		/// and not null; the two must stay equal, or an empty name would be skipped when writing
		/// yet read back as the initializer.
		/// </summary>
		private string _identityName = "";
		/// <summary>
		/// Key byte for field 1 as a length-delimited string is (1 &lt;&lt; 3) | 2 = 0x0A, followed
		/// by the UTF-8 byte length and the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="identityName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string identityName
		{
			get { return _identityName; }
			set { _identityName = value; }
		}
		
		private int _camp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int camp
		{
			get { return _camp; }
			set { _camp = value; }
		}
		
		private int _ranking;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}
		
		private int _capacity;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int capacity
		{
			get { return _capacity; }
			set { _capacity = value; }
		}
		
		/// <summary>
		/// The list is read-only and filled in place; a caller that changes it before serializing
		/// changes what is sent.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _heroId = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// Not packed: each hero id is written as a separate field 5 varint, so three ids cost
		/// three key bytes plus their values.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> heroId
		{
			get { return _heroId; }
		}
		
		private int _lv;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		
		private int _value;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		
		/// <summary>
		/// A bool is sent as a varint 0 or 1; false equals the DefaultValue and is not written, so
		/// only robot entries carry this field.
		/// </summary>
		private bool _robot = default(bool);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="robot", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool robot
		{
			get { return _robot; }
			set { _robot = value; }
		}
		
		/// <summary>
		/// Field 9, written like heroId as one varint entry per element.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _quality = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(9, Name="quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> quality
		{
			get { return _quality; }
		}
		
		/// <summary>
		/// Field 10 takes the key byte (10 &lt;&lt; 3) | 0 = 0x50; every field number here is at
		/// most 15, so each key fits in one byte.
		/// </summary>
		private int _identityId;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="identityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int identityId
		{
			get { return _identityId; }
			set { _identityId = value; }
		}
		
		private int _arenaLoseCount;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="arenaLoseCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int arenaLoseCount
		{
			get { return _arenaLoseCount; }
			set { _arenaLoseCount = value; }
		}
		
		private int _arenaWinCount;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="arenaWinCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int arenaWinCount
		{
			get { return _arenaWinCount; }
			set { _arenaWinCount = value; }
		}
		
		/// <summary>
		/// Field 13 as a string uses the key byte (13 &lt;&lt; 3) | 2 = 0x6A.
		/// </summary>
		private string _serverName = "";
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="serverName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string serverName
		{
			get { return _serverName; }
			set { _serverName = value; }
		}
		
		private int _legionId;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="legionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int legionId
		{
			get { return _legionId; }
			set { _legionId = value; }
		}
		
		/// <summary>
		/// Field 15 is the highest number in this file and still has a one-byte key, (15 &lt;&lt;
		/// 3) | 2 = 0x7A; a new field 16 or above would need two key bytes.
		/// </summary>
		private string _legionName = "";
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="legionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string legionName
		{
			get { return _legionName; }
			set { _legionName = value; }
		}
		/// <summary>
		/// Unknown fields met while reading a RankInfo land in this store instead of being dropped.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A single arenaCount in field 1; when it is 0 the message body is empty on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ArenaLocalInfo")]
	public class SC_ArenaLocalInfo : global::ProtoBuf.IExtensible
	{
		private int _arenaCount;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="arenaCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int arenaCount
		{
			get { return _arenaCount; }
			set { _arenaCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds only a list of RankInfo, the same entry type as in SC_RankInfo, so one reader for
	/// RankInfo serves both messages.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ArenaOpponent")]
	public class SC_ArenaOpponent : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts empty and is appended to while reading; an empty list writes nothing, so a
		/// message with no entries is zero bytes long.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RankInfo> _info = new global::System.Collections.Generic.List<RankInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RankInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A list of ArenaBattleLogInfo entries in field 1, read in the order they arrive.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ArenaBattleLog")]
	public class SC_ArenaBattleLog : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<ArenaBattleLogInfo> _info = new global::System.Collections.Generic.List<ArenaBattleLogInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ArenaBattleLogInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One arena battle-log entry. For robots name is a language key.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ArenaBattleLogInfo")]
	public class ArenaBattleLogInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same "" initializer and DefaultValue as the other strings, so name is never null after
		/// reading.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		private int _camp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int camp
		{
			get { return _camp; }
			set { _camp = value; }
		}
		
		private int _capacity;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int capacity
		{
			get { return _capacity; }
			set { _capacity = value; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _heroId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(4, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> heroId
		{
			get { return _heroId; }
		}
		
		private int _lv;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		
		private int _score;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _quality = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(7, Name="quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> quality
		{
			get { return _quality; }
		}
		
		private int _roleId;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		/// <summary>
		/// A long with TwosComplement is a 64-bit varint; values above int range still fit, and a
		/// negative value takes ten bytes.
		/// </summary>
		private long _createTime = default(long);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long createTime
		{
			get { return _createTime; }
			set { _createTime = value; }
		}
		
		/// <summary>
		/// Field 10, a bool written only when true.
		/// </summary>
		private bool _robot = default(bool);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="robot", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool robot
		{
			get { return _robot; }
			set { _robot = value; }
		}
		
		/// <summary>
		/// Field 11; like robot, false is the default and is left off the wire, so readers see
		/// false for any entry that does not set it.
		/// </summary>
		private bool _self = default(bool);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="self", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool self
		{
			get { return _self; }
			set { _self = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A single roleId in field 1; a roleId of 0 is not written and the message is then empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_EnterArenafight")]
	public class CS_EnterArenafight : global::ProtoBuf.IExtensible
	{
		private int _roleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Field 1 is a list of IntMap entries and field 2 a single count; the two numbers keep them
	/// apart on the wire whatever order they are read in.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ArenaPayCount")]
	public class SC_ArenaPayCount : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Filled in place like the other repeated fields; IntMap is its own message type, written
		/// as one length-delimited entry each.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(1, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		
		private int _arenaCount;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="arenaCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int arenaCount
		{
			get { return _arenaCount; }
			set { _arenaCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The ladder record of the player.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ArenaInfo")]
	public class SC_ArenaInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// All four fields of this message are ints with default 0, so only the nonzero ones are
		/// written.
		/// </summary>
		private int _arenaCount;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="arenaCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int arenaCount
		{
			get { return _arenaCount; }
			set { _arenaCount = value; }
		}
		
		private int _arenaIntegral;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="arenaIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int arenaIntegral
		{
			get { return _arenaIntegral; }
			set { _arenaIntegral = value; }
		}
		
		private int _arenaWinCount;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="arenaWinCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int arenaWinCount
		{
			get { return _arenaWinCount; }
			set { _arenaWinCount = value; }
		}
		
		private int _arenaLoseCount;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="arenaLoseCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int arenaLoseCount
		{
			get { return _arenaLoseCount; }
			set { _arenaLoseCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Four int fields numbered 1 to 4; each is left off the wire when it is 0, so a box with only
	/// boxId set costs two bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ArenaBoxInfo")]
	public class ArenaBoxInfo : global::ProtoBuf.IExtensible
	{
		private int _boxId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="boxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int boxId
		{
			get { return _boxId; }
			set { _boxId = value; }
		}
		
		private int _completeValue;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="completeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int completeValue
		{
			get { return _completeValue; }
			set { _completeValue = value; }
		}
		
		private int _time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		
		private int _value;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The list form of ArenaBoxInfo; the same entry type is sent alone in SC_arenaBoxGet.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ArenaBoxInfo")]
	public class SC_ArenaBoxInfo : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<ArenaBoxInfo> _info = new global::System.Collections.Generic.List<ArenaBoxInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ArenaBoxInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Two int fields; with both at 0 nothing is written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_arenaBoxGet")]
	public class CS_arenaBoxGet : global::ProtoBuf.IExtensible
	{
		private int _boxId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="boxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int boxId
		{
			get { return _boxId; }
			set { _boxId = value; }
		}
		
		/// <summary>
		/// Field 2, independent of boxId; either may be sent without the other.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A single ArenaBoxInfo plus three lists, each in its own field number 1 to 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_arenaBoxGet")]
	public class SC_arenaBoxGet : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A message-typed field with DefaultValue null: it is written only when set, and after
		/// reading it stays null if the field was absent, so readers must check it before use.
		/// </summary>
		private ArenaBoxInfo _info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ArenaBoxInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		
		/// <summary>
		/// Field 2 of IntMap entries, filled in place and empty when none arrive.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(2, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		
		/// <summary>
		/// item and dropItem share the ItemInfo type but use fields 3 and 4, so their entries never
		/// mix when read.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _dropItem = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="dropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> dropItem
		{
			get { return _dropItem; }
		}
		/// <summary>
		/// As in each class here, unknown fields read into this message are held here rather than
		/// lost.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
