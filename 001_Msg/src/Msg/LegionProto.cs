/*
 * Defines protobuf-net message contracts for legion data: listings, members, events, diplomacy
 * entries, buildings with their occupied slots, and requests and replies around holding a building
 * slot and inviting a role. The classes carry no logic; each public property wraps a private field
 * and is tied by ProtoMember to a fixed tag number, which is what goes on the wire, so tags must
 * never be renumbered or reused. LegionBuildingInfo holds a list of LegionBuildingInfoPos, and
 * SC_LegionBuildingHoldPos wraps one LegionBuildingInfo. Every class keeps an extension object so
 * unknown fields survive a read and rewrite.
 */
using System;

namespace Msg
{
	/// <summary>
	/// One legion in the legion list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LegionInfo")]
	public class LegionInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag 1, written as a plain varint because of TwosComplement: 300 becomes bytes 0xAC 0x02
		/// after the key byte 0x08 ((1 &lt;&lt; 3) | 0), while any negative value takes ten bytes.
		/// With IsRequired false and DefaultValue 0, a zero is left out of the stream entirely.
		/// </summary>
		private int _legionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="legionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int legionId
		{
			get { return _legionId; }
			set { _legionId = value; }
		}
		
		/// <summary>
		/// The "" initializer matches DefaultValue(""), so an empty name is not written and a
		/// message lacking tag 2 reads back as "" rather than null.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		/// <summary>
		/// Tag 3, written as a length-prefixed UTF-8 string; same empty-string default rule as
		/// name.
		/// </summary>
		private string _roleName = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		
		/// <summary>
		/// Tag 4. Zero is both the default and the omitted value, so a receiver cannot tell a real
		/// 0 from a missing field.
		/// </summary>
		private int _lv;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		
		private int _camp;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int camp
		{
			get { return _camp; }
			set { _camp = value; }
		}
		
		/// <summary>
		/// Tag 6. Any count check against other values is left to the caller.
		/// </summary>
		private int _memberNum;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="memberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int memberNum
		{
			get { return _memberNum; }
			set { _memberNum = value; }
		}
		
		private int _treasure;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="treasure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int treasure
		{
			get { return _treasure; }
			set { _treasure = value; }
		}
		
		private int _relation;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="relation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int relation
		{
			get { return _relation; }
			set { _relation = value; }
		}
		
		/// <summary>
		/// Tag 9. Only the integer is carried; the code sets no unit or epoch for it.
		/// </summary>
		private int _time;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare, so a message read with newer tags
		/// keeps them and writes them back out.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, hidden from the public surface; protobuf-net calls it
		/// and creates the store on demand only when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Tag numbers are scoped to each message, so lv is tag 3 here but tag 4 in LegionInfo; copying
	/// values between the two types must go by property, not by tag.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LegionMemberInfo")]
	public class LegionMemberInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag 1; 0 is the default and is omitted when written.
		/// </summary>
		private int _roleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		private int _lv;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		
		/// <summary>
		/// Tag 4, an int id; its meaning and range are not checked here.
		/// </summary>
		private int _heroId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		private int _vipLv;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipLv
		{
			get { return _vipLv; }
			set { _vipLv = value; }
		}
		
		/// <summary>
		/// Tag 6. As an int it is limited to the signed 32-bit range; a larger value must be
		/// clamped by the sender before assignment.
		/// </summary>
		private int _capacity;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int capacity
		{
			get { return _capacity; }
			set { _capacity = value; }
		}
		
		/// <summary>
		/// Tag 7; the int is passed through unvalidated.
		/// </summary>
		private int _position;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}
		
		private int _contribute;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int contribute
		{
			get { return _contribute; }
			set { _contribute = value; }
		}
		
		/// <summary>
		/// Tag 9, the last member; a new field must take tag 10 or above.
		/// </summary>
		private int _ladderScore;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="ladderScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ladderScore
		{
			get { return _ladderScore; }
			set { _ladderScore = value; }
		}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Each event row pairs its own eventId (tag 1) with a separate dataEventId (tag 7); the two
	/// are independent fields and nothing here links them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LegionEventInfo")]
	public class LegionEventInfo : global::ProtoBuf.IExtensible
	{
		private int _eventId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int eventId
		{
			get { return _eventId; }
			set { _eventId = value; }
		}
		
		/// <summary>
		/// Tag 2; the set of valid values is not defined by this class.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private string _roleName = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		
		private int _time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		
		/// <summary>
		/// Tag 5, default 0 and omitted when 0.
		/// </summary>
		private int _count;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		
		/// <summary>
		/// Tag 6. A bool is encoded as a varint 0 or 1; false equals the declared default and is
		/// therefore never written, so absent and false read the same.
		/// </summary>
		private bool _award;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool award
		{
			get { return _award; }
			set { _award = value; }
		}
		
		/// <summary>
		/// Tag 7; same zero-omission rule as the other int fields.
		/// </summary>
		private int _dataEventId;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="dataEventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dataEventId
		{
			get { return _dataEventId; }
			set { _dataEventId = value; }
		}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Three-field record: id (tag 1), name (tag 2) and type (tag 3).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LegionDiplomacyInfo")]
	public class LegionDiplomacyInfo : global::ProtoBuf.IExtensible
	{
		private int _legionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="legionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int legionId
		{
			get { return _legionId; }
			set { _legionId = value; }
		}
		
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		/// <summary>
		/// Tag 3; no value range is enforced here.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// A legion building with the members working in it (role, by slot).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LegionBuildingInfo")]
	public class LegionBuildingInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag 1. The same name appears as tag 1 of CS_LegionBuildingHoldPos, which lets a caller
		/// match a request to a building entry by value.
		/// </summary>
		private int _buildingId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buildingId
		{
			get { return _buildingId; }
			set { _buildingId = value; }
		}
		
		private int _buildingLv;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="buildingLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buildingLv
		{
			get { return _buildingLv; }
			set { _buildingLv = value; }
		}
		
		/// <summary>
		/// Tag 3; an int with default 0, omitted when 0.
		/// </summary>
		private int _buildingUseCount;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="buildingUseCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buildingUseCount
		{
			get { return _buildingUseCount; }
			set { _buildingUseCount = value; }
		}
		
		/// <summary>
		/// Repeated field on tag 4: each element is written as its own length-delimited entry with
		/// key byte 0x22 ((4 &lt;&lt; 3) | 2), and an empty list writes nothing. The list is
		/// readonly with no setter, so protobuf-net adds decoded items into this instance;
		/// deserializing into an object that already has items appends rather than replaces, so
		/// clear it first when reusing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<LegionBuildingInfoPos> _role = new global::System.Collections.Generic.List<LegionBuildingInfoPos>();
		[global::ProtoBuf.ProtoMember(4, Name="role", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<LegionBuildingInfoPos> role
		{
			get { return _role; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One entry of LegionBuildingInfo.role: a slot number with the hero, time and name held there.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LegionBuildingInfoPos")]
	public class LegionBuildingInfoPos : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag 1. Slot 0 is also the default and is not written, so a reader sees it as a missing
		/// field that still reads back as 0.
		/// </summary>
		private int _pos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		
		private int _heroId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		/// <summary>
		/// Tag 3; integer only, no unit defined here.
		/// </summary>
		private int _time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		
		/// <summary>
		/// Tag 4, defaulting to "" like the other string fields.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries a building id and a slot number using the same field names as
	/// LegionBuildingInfo.buildingId and LegionBuildingInfoPos.pos.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_LegionBuildingHoldPos")]
	public class CS_LegionBuildingHoldPos : global::ProtoBuf.IExtensible
	{
		private int _buildingId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buildingId
		{
			get { return _buildingId; }
			set { _buildingId = value; }
		}
		
		/// <summary>
		/// Tag 2. With both fields at 0 the message serializes to zero bytes, which still decodes
		/// to a valid instance.
		/// </summary>
		private int _pos;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_LegionBuildingHoldPos")]
	public class SC_LegionBuildingHoldPos : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts null and DefaultValue(null) matches, so when tag 1 is absent the property stays
		/// null and readers must check it before use. When present, the nested LegionBuildingInfo,
		/// including its role list, is decoded as a length-delimited sub-message.
		/// </summary>
		private LegionBuildingInfo _info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public LegionBuildingInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		/// <summary>
		/// Unknown-tag store, as in the other messages.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Single-field message; an unset targetRoleId is sent as an empty payload and reads back as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_LegionInvite")]
	public class CS_LegionInvite : global::ProtoBuf.IExtensible
	{
		private int _targetRoleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="targetRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetRoleId
		{
			get { return _targetRoleId; }
			set { _targetRoleId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds the legion id together with two display strings; each string defaults to "" so missing
	/// text never arrives as null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_LegionInvite")]
	public class S_LegionInvite : global::ProtoBuf.IExtensible
	{
		private int _legionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="legionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int legionId
		{
			get { return _legionId; }
			set { _legionId = value; }
		}
		
		/// <summary>
		/// Tag 2; a length-prefixed string, omitted when empty.
		/// </summary>
		private string _roleName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		
		/// <summary>
		/// Tag 3. The name travels alongside legionId, so a receiver can show it without a separate
		/// lookup by id.
		/// </summary>
		private string _legionName = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="legionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string legionName
		{
			get { return _legionName; }
			set { _legionName = value; }
		}
		/// <summary>
		/// Keeps unrecognised tags of this message for round-tripping, created lazily through
		/// Extensible.GetExtensionObject.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
