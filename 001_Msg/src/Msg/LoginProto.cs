/*
 * Defines the messages used for signing in, the login reply and role naming as protobuf-net
 * contracts, where the numbered ProtoMember tags, not the property or contract names, identify
 * each field in the binary stream. SC_Login nests a PlayerInfo and a SelfInfo, and SelfInfo in
 * turn carries lists of IntMap, HeroInfo, FormationInfo and QuestInfo entries. Scalar fields equal
 * to their DefaultValue are left off the wire, and a receiver then keeps the value set by the
 * field initializer. Every class also keeps an extension store, so tags it does not declare are
 * held instead of dropped.
 */
using System;

namespace Msg
{
	/// <summary>
	/// Account login request from the login screen.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_Login")]
	public class CS_Login : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts as the empty string so it matches the DefaultValue below. protobuf-net skips
		/// writing a field equal to its DefaultValue, and the reader then keeps the initializer.
		/// The two must stay equal, or an empty name would turn into some other value after a round
		/// trip.
		/// </summary>
		private string _username = "";
		/// <summary>
		/// Tag 1 is what the peer matches on. Renumbering it breaks every peer built against the
		/// old number, while renaming the property leaves the bytes unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="username", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string username
		{
			get { return _username; }
			set { _username = value; }
		}
		
		/// <summary>
		/// Written as a length-prefixed UTF-8 string under tag 2, like username. Nothing in this
		/// class checks its length or content.
		/// </summary>
		private string _password = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		
		private int _version;
		/// <summary>
		/// TwosComplement writes a plain varint. A version of 300 takes two bytes after the tag,
		/// and a negative version such as -1 is sign-extended to 64 bits and takes ten. A version
		/// of 0 is not written at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int version
		{
			get { return _version; }
			set { _version = value; }
		}
		/// <summary>
		/// Starts null and is filled only when the reader meets a tag this class does not declare,
		/// or when GetExtensionObject is called with createIfMissing true. Unknown fields kept here
		/// are written back out, so passing on a message that came from a peer with more fields
		/// keeps those fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this. Passing the field by ref lets the library create the store in
		/// place the first time it needs one.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Login request with the store SDK's signed uid and timestamp.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_QuasaRiaLogin")]
	public class CS_QuasaRiaLogin : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An unset uid and an empty one look the same on the wire, because the empty default is
		/// never written.
		/// </summary>
		private string _uid = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		
		/// <summary>
		/// Signed 64-bit varint under tag 2. Zero is the default and is left off the wire, so a
		/// receiver cannot tell a zero time from an omitted one.
		/// </summary>
		private long _time = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		
		/// <summary>
		/// This class neither computes nor checks the value; it carries the string exactly as set.
		/// </summary>
		private string _sign = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sign
		{
			get { return _sign; }
			set { _sign = value; }
		}
		
		private int _version;
		/// <summary>
		/// Version is tag 4 here but tag 3 in CS_Login, so code that reads either request must go
		/// through the class and not a shared tag number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int version
		{
			get { return _version; }
			set { _version = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Login reply: the player's public info, the private state (selfInfo) and the server clock in
	/// seconds since 1970.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_Login")]
	public class SC_Login : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null by default and omitted when null, so a reply without tag 1 leaves info null.
		/// Consumers must check it before reading playerId or any other member.
		/// </summary>
		private PlayerInfo _info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PlayerInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		
		/// <summary>
		/// The same rule as info applies: a missing tag 2 leaves selfInfo null rather than an empty
		/// SelfInfo.
		/// </summary>
		private SelfInfo _selfInfo = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="selfInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SelfInfo selfInfo
		{
			get { return _selfInfo; }
			set { _selfInfo = value; }
		}
		
		/// <summary>
		/// Zero is never written, so a reply that leaves this field out reads back as 0 and not as
		/// an absent value.
		/// </summary>
		private long _serverTime = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long serverTime
		{
			get { return _serverTime; }
			set { _serverTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The public profile of a player, as sent at login and for another player's info card.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PlayerInfo")]
	public class PlayerInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A zero id is not written and reads back as zero. The class has no separate flag to tell
		/// an unset id from id 0.
		/// </summary>
		private int _playerId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		
		private string _playerName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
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
		/// A plain int. Nothing here limits it to particular values, so any check on the camp is up
		/// to whoever reads it.
		/// </summary>
		private int _camp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int camp
		{
			get { return _camp; }
			set { _camp = value; }
		}
		
		/// <summary>
		/// Level and experience are sent as two separate fields, and this class does not derive
		/// either one from the other.
		/// </summary>
		private int _lv;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		
		private int _exp;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		
		private int _capacity;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int capacity
		{
			get { return _capacity; }
			set { _capacity = value; }
		}
		
		/// <summary>
		/// Tag 8 here. SelfInfo carries its own vipLv under tag 18, and the two are filled
		/// independently in the same login reply.
		/// </summary>
		private int _vipLv;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipLv
		{
			get { return _vipLv; }
			set { _vipLv = value; }
		}
		
		/// <summary>
		/// Legion name (tag 9) and legionId (tag 10) arrive as separate fields, so either one may
		/// be present without the other.
		/// </summary>
		private string _legionName = "";
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="legionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string legionName
		{
			get { return _legionName; }
			set { _legionName = value; }
		}
		
		private int _legionId;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="legionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int legionId
		{
			get { return _legionId; }
			set { _legionId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The local player's own state at login. chatIp is "host:port" of the chat server; guildId is the
	/// packed guide progress (guide id * 1000 + step).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SelfInfo")]
	public class SelfInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A string, unlike the numeric ids elsewhere. Empty is the default and is left off the
		/// wire.
		/// </summary>
		private string _serverId = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="serverId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string serverId
		{
			get { return _serverId; }
			set { _serverId = value; }
		}
		
		private bool _fightAuto = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="fightAuto", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool fightAuto
		{
			get { return _fightAuto; }
			set { _fightAuto = value; }
		}
		
		/// <summary>
		/// Signed 64-bit varint. Any splitting of the value into parts is left to the code that
		/// reads it.
		/// </summary>
		private long _guildId = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guildId
		{
			get { return _guildId; }
			set { _guildId = value; }
		}
		
		/// <summary>
		/// x, y and z are three independent varint fields (tags 4 to 6). A zero coordinate is
		/// omitted, so the position 0,0,0 sends no bytes for any of them.
		/// </summary>
		private int _x;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}
		
		private int _y;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}
		
		private int _z;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int z
		{
			get { return _z; }
			set { _z = value; }
		}
		
		private string _chatToken = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="chatToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chatToken
		{
			get { return _chatToken; }
			set { _chatToken = value; }
		}
		
		/// <summary>
		/// Kept as one string. This class does no parsing, so splitting it into parts is up to the
		/// caller.
		/// </summary>
		private string _chatIp = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="chatIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chatIp
		{
			get { return _chatIp; }
			set { _chatIp = value; }
		}
		
		/// <summary>
		/// Repeated fields have no setter. protobuf-net fills the list created here by appending
		/// each element it reads, in wire order. An empty list sends nothing, and reading into an
		/// existing instance adds to the entries already there instead of replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(9, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		
		private readonly global::System.Collections.Generic.List<HeroInfo> _hero = new global::System.Collections.Generic.List<HeroInfo>();
		[global::ProtoBuf.ProtoMember(10, Name="hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HeroInfo> hero
		{
			get { return _hero; }
		}
		
		private readonly global::System.Collections.Generic.List<FormationInfo> _formationInfo = new global::System.Collections.Generic.List<FormationInfo>();
		[global::ProtoBuf.ProtoMember(11, Name="formationInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FormationInfo> formationInfo
		{
			get { return _formationInfo; }
		}
		
		private int _cityId;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cityId
		{
			get { return _cityId; }
			set { _cityId = value; }
		}
		
		private int _partId;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="partId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int partId
		{
			get { return _partId; }
			set { _partId = value; }
		}
		
		/// <summary>
		/// False is the default and is not written; only true puts tag 14 on the wire.
		/// </summary>
		private bool _team = default(bool);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="team", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool team
		{
			get { return _team; }
			set { _team = value; }
		}
		
		/// <summary>
		/// Signed 64-bit varint: a negative value costs ten bytes and a zero costs none.
		/// </summary>
		private long _timeZone = default(long);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="timeZone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long timeZone
		{
			get { return _timeZone; }
			set { _timeZone = value; }
		}
		
		private long _openServerTime = default(long);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="openServerTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long openServerTime
		{
			get { return _openServerTime; }
			set { _openServerTime = value; }
		}
		
		private int _payNum;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="payNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int payNum
		{
			get { return _payNum; }
			set { _payNum = value; }
		}
		
		private int _vipLv;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipLv
		{
			get { return _vipLv; }
			set { _vipLv = value; }
		}
		
		/// <summary>
		/// IsPacked is not set, so each id is written with its own tag 19 rather than as one packed
		/// block. Each key takes two bytes because tag 19 is above 15. Three ids therefore cost
		/// three two-byte keys plus their varints.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _completeAchievementQuest = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(19, Name="completeAchievementQuest", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> completeAchievementQuest
		{
			get { return _completeAchievementQuest; }
		}
		
		/// <summary>
		/// Same encoding under tag 20. These ids are kept apart from the achievement list, and
		/// nothing here stops an id from appearing in both.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _completeGuildeQuest = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(20, Name="completeGuildeQuest", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> completeGuildeQuest
		{
			get { return _completeGuildeQuest; }
		}
		
		/// <summary>
		/// The three QuestInfo lists (tags 21 to 23) are separate. Each entry is read into its own
		/// object and is not shared with the other lists.
		/// </summary>
		private readonly global::System.Collections.Generic.List<QuestInfo> _mainQuest = new global::System.Collections.Generic.List<QuestInfo>();
		[global::ProtoBuf.ProtoMember(21, Name="mainQuest", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<QuestInfo> mainQuest
		{
			get { return _mainQuest; }
		}
		
		private readonly global::System.Collections.Generic.List<QuestInfo> _achievementQuest = new global::System.Collections.Generic.List<QuestInfo>();
		[global::ProtoBuf.ProtoMember(22, Name="achievementQuest", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<QuestInfo> achievementQuest
		{
			get { return _achievementQuest; }
		}
		
		private readonly global::System.Collections.Generic.List<QuestInfo> _guildeQuest = new global::System.Collections.Generic.List<QuestInfo>();
		[global::ProtoBuf.ProtoMember(23, Name="guildeQuest", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<QuestInfo> guildeQuest
		{
			get { return _guildeQuest; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Create-role request: name and camp (1 or 0).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_CreateRole")]
	public class CS_CreateRole : global::ProtoBuf.IExtensible
	{
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		/// <summary>
		/// Because 0 is the default, choosing camp 0 sends no camp field at all. The receiver still
		/// reads 0 from the initializer.
		/// </summary>
		private int _camp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int camp
		{
			get { return _camp; }
			set { _camp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A random player name from the server.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_RandomName")]
	public class SC_RandomName : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Empty is the default, so an empty name sends no field. The reader then sees an empty
		/// string, not null.
		/// </summary>
		private string _playerName = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Rename request carrying one string under tag 1. It has the same layout as SC_RandomName, so
	/// only the contract type, not the bytes, tells the two apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_ReName")]
	public class CS_ReName : global::ProtoBuf.IExtensible
	{
		private string _playerName = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
