/*
 * Defines the protobuf-net message contracts for the friend feature. FriendInfo carries one
 * player's row, and the other classes wrap one FriendInfo, a list of them, role ids or a search
 * string. The protobuf-net serializer turns each class into bytes and back, matching members by
 * the number in ProtoMember, not by name or declaration order. Scalar members left at their
 * DefaultValue are not written, so a reader cannot tell a zero or empty value from a missing one.
 * Lists are get-only and created empty, so deserializing fills them in place and a list with no
 * entries arrives empty rather than null.
 */
using System;

namespace Msg
{
	/// <summary>
	/// One player in a friend list; type tells friend, blocked or applicant.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FriendInfo")]
	public class FriendInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag 1 is written as a varint. A roleId of 300 goes out as 0x08 0xAC 0x02, three bytes in
		/// all. A roleId of 0 matches DefaultValue, is left out, and still reads back as 0 because
		/// the field starts at 0.
		/// </summary>
		private int _roleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		/// <summary>
		/// Starts as "" to match DefaultValue(""), so an absent tag 2 leaves name as "" rather than
		/// null. A name of "" is skipped on write, and a non-empty one goes out as key 0x12, a
		/// length and the UTF-8 bytes.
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
		/// Tag 3 uses the same length-prefixed string form, with key byte (3 &lt;&lt; 3) | 2 =
		/// 0x1A, so a two-character ASCII leginName costs four bytes.
		/// </summary>
		private string _leginName = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="leginName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string leginName
		{
			get { return _leginName; }
			set { _leginName = value; }
		}
		
		/// <summary>
		/// As with roleId, 0 is never sent, so a receiver cannot tell a leginId of 0 from one the
		/// sender never set.
		/// </summary>
		private int _leginId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="leginId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int leginId
		{
			get { return _leginId; }
			set { _leginId = value; }
		}
		
		/// <summary>
		/// TwosComplement writes a negative int as a ten-byte varint, so a capacity of -1 costs
		/// eleven bytes with its key, while any value from 1 to 127 costs two.
		/// </summary>
		private int _capacity;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int capacity
		{
			get { return _capacity; }
			set { _capacity = value; }
		}
		
		/// <summary>
		/// Only true is written, as key 0x30 followed by 0x01; false equals the default and adds
		/// nothing to the record.
		/// </summary>
		private bool _online = default(bool);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="online", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool online
		{
			get { return _online; }
			set { _online = value; }
		}
		
		private int _iconId;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iconId
		{
			get { return _iconId; }
			set { _iconId = value; }
		}
		
		private int _lv;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		
		/// <summary>
		/// iconId, lv and camp at tags 7 to 9 follow the same varint rules as roleId, and each
		/// costs nothing when 0.
		/// </summary>
		private int _camp;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int camp
		{
			get { return _camp; }
			set { _camp = value; }
		}
		
		/// <summary>
		/// Tag 10 still fits a one-byte key, (10 &lt;&lt; 3) | 0 = 0x50. Tags 16 and up need two
		/// key bytes, so new members numbered past 15 cost one byte more each time they are
		/// written.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Keeps any fields read from the wire whose tags this class does not declare, so writing
		/// the object out again carries them along. It stays null until protobuf-net asks for it
		/// with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Each FriendInfo in the list is written as its own tag-1 record (key 0x0A, then a length and
	/// the nested body), so entries arrive in the order they were added.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_FriendInfo")]
	public class SC_FriendInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Get-only and created empty, so protobuf-net adds decoded entries to this same list.
		/// Merging into an instance that already holds entries appends to them, and a message with
		/// no entries yields an empty list, never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<FriendInfo> _info = new global::System.Collections.Generic.List<FriendInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FriendInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// With roleId 0 the whole message body is zero bytes, which decodes back to roleId 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_RemoveFriend")]
	public class SC_RemoveFriend : global::ProtoBuf.IExtensible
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_BlackListFriend")]
	public class SC_BlackListFriend : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A null info is not written, and a reader then gets info null, so callers check it before
		/// reading fields. A non-null FriendInfo with all defaults still goes out as 0x0A 0x00.
		/// </summary>
		private FriendInfo _info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public FriendInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Shares its only member, a repeated FriendInfo at tag 1, with SC_FriendInfo and
	/// SC_FriendFind. The contract name never goes on the wire, so bytes of any of the three decode
	/// as the others.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_RandomRole")]
	public class SC_RandomRole : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<FriendInfo> _info = new global::System.Collections.Generic.List<FriendInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FriendInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_FriendFind")]
	public class CS_FriendFind : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An empty find string is not sent, leaving a zero-byte body; a non-empty one travels as
		/// key 0x0A, a length and the UTF-8 bytes.
		/// </summary>
		private string _find = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="find", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string find
		{
			get { return _find; }
			set { _find = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_FriendFind")]
	public class SC_FriendFind : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<FriendInfo> _info = new global::System.Collections.Generic.List<FriendInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FriendInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_AddFriendNotfy")]
	public class CS_AddFriendNotfy : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same wire layout as SC_RemoveFriend: one varint role id at tag 1.
		/// </summary>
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_AddFriendNotfy")]
	public class S_AddFriendNotfy : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// S_AddFriendNotfy, S_AddFriendAffirm and SC_BlackListFriend each hold one nullable
		/// FriendInfo at tag 1, so each decodes the others' bytes alike.
		/// </summary>
		private FriendInfo _info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public FriendInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_AddFriendAffirm")]
	public class S_AddFriendAffirm : global::ProtoBuf.IExtensible
	{
		private FriendInfo _info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public FriendInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Answers friend requests: type 0 accepts, 1 refuses.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_AddFriendAffirm")]
	public class CS_AddFriendAffirm : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Repeated ints are written unpacked, one key per value. Ids 5 and 7 become 0x08 0x05 0x08
		/// 0x07, so n ids below 128 cost 2n bytes, and an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _roleId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> roleId
		{
			get { return _roleId; }
		}
		
		/// <summary>
		/// A type of 0 is left out on write and read back as 0, so it needs no bytes.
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
	/// Holds the same two members as CS_AddFriendAffirm but with the tags swapped, type at 1 and
	/// roleId at 2. protobuf-net matches by tag number, so bytes of one read as the other would put
	/// roleId values into type and type into roleId.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_AddFriendAffirm")]
	public class SC_AddFriendAffirm : global::ProtoBuf.IExtensible
	{
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _roleId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> roleId
		{
			get { return _roleId; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
