/*
 * Declares protobuf-net contracts for teams. A team record is built from parallel per-member lists
 * plus nested formations, and it travels inside update and list messages that carry several
 * records with a type code, and inside a request that wraps a single record. Alongside these are a
 * notice with a type and role id and several small messages that send only a type, a team id or a
 * target id. Scalars are optional varints omitted at zero, lists are get-only and filled by
 * appending, and each class keeps unrecognised fields for re-encoding.
 */
using System;

namespace Msg
{
	/// <summary>
	/// A team. The member lists run in parallel: entry i of each list belongs to the same member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TeamInfo")]
	public class TeamInfo : global::ProtoBuf.IExtensible
	{
		private int _teamId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		
		/// <summary>
		/// Holds a role id, not a list index. To find the captain's icon or name, search roleId for
		/// this value and use the matching index.
		/// </summary>
		private int _captainRoleId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="captainRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int captainRoleId
		{
			get { return _captainRoleId; }
			set { _captainRoleId = value; }
		}
		
		private int _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// These repeated ints have no IsPacked option, so each entry is written with its own tag-4
		/// key. Any negative value costs ten bytes under TwosComplement.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _icon = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(4, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> icon
		{
			get { return _icon; }
		}
		
		private readonly global::System.Collections.Generic.List<string> _name = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(5, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> name
		{
			get { return _name; }
		}
		
		/// <summary>
		/// Nothing in this class keeps the member lists the same length, because each list is
		/// encoded and decoded on its own. A TeamInfo therefore has to get one entry in every
		/// member list for each member, in the same order. With two members, icon, name, roleId,
		/// formation, lv, capacity and legionName each hold two entries, and index 1 in each is the
		/// second member.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _roleId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(6, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> roleId
		{
			get { return _roleId; }
		}
		
		/// <summary>
		/// Holds nested TeamFormation messages, one per member, at the same index as roleId. Each
		/// formation is itself a pair of parallel lists.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TeamFormation> _formation = new global::System.Collections.Generic.List<TeamFormation>();
		[global::ProtoBuf.ProtoMember(7, Name="formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TeamFormation> formation
		{
			get { return _formation; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _lv = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(8, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> lv
		{
			get { return _lv; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _capacity = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(9, Name="capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> capacity
		{
			get { return _capacity; }
		}
		
		/// <summary>
		/// Tag 10 still fits in a one-byte key, as do all tags up to 15. An empty string entry
		/// still takes its slot, so indexes stay aligned with the other lists.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _legionName = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(10, Name="legionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> legionName
		{
			get { return _legionName; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The heroes of one team member, with the quality of each.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TeamFormation")]
	public class TeamFormation : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// heroId and quality run in parallel: quality[i] belongs to heroId[i], so both lists must
		/// grow together. Example: three heroes with only two qualities leaves the third hero
		/// without one.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _heroId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> heroId
		{
			get { return _heroId; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _quality = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> quality
		{
			get { return _quality; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Type 0 replaces the member list, 1 adds to it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_TeamInfo")]
	public class S_TeamInfo : global::ProtoBuf.IExtensible
	{
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// Records are decoded in wire order. An update with no records writes only its type, and
		/// writes nothing at all when type is 0.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TeamInfo> _info = new global::System.Collections.Generic.List<TeamInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TeamInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_TeamList")]
	public class SC_TeamList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Has the same tags and field types as S_TeamInfo, so the bytes of one decode as the
		/// other. Only the class the receiver picks tells them apart.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private readonly global::System.Collections.Generic.List<TeamInfo> _info = new global::System.Collections.Generic.List<TeamInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TeamInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_TeamInfoNotify")]
	public class S_TeamInfoNotify : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both fields are omitted at 0, so a notify with type 0 and roleId 0 is an empty message
		/// that decodes to zeros.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private int _roleId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Type 0 is an invitation, any other an application to the player's team.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_TeamREQ")]
	public class S_TeamREQ : global::ProtoBuf.IExtensible
	{
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// Null by default and not written when null. A decoded S_TeamREQ without tag 2 keeps info
		/// null, so readers must check it before using the team's lists.
		/// </summary>
		private TeamInfo _info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TeamInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// S_ChangeTeamType, CS_TeamList, CS_CreateTeam and CS_ChangeTeamType each carry only an int
	/// type under tag 1, so their encodings match byte for byte. Which message a payload is has to
	/// come from outside the payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_ChangeTeamType")]
	public class S_ChangeTeamType : global::ProtoBuf.IExtensible
	{
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Type 0 is omitted, so asking with type 0 sends an empty message that still decodes with type
	/// 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_TeamList")]
	public class CS_TeamList : global::ProtoBuf.IExtensible
	{
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_CreateTeam")]
	public class CS_CreateTeam : global::ProtoBuf.IExtensible
	{
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_ChangeTeamType")]
	public class CS_ChangeTeamType : global::ProtoBuf.IExtensible
	{
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_TeamApply")]
	public class CS_TeamApply : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A teamId of 0 is omitted, so an application with teamId 0 sends an empty message.
		/// </summary>
		private int _teamId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_TeamChange")]
	public class CS_TeamChange : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Has the same single targetId field under tag 1 as CS_TeamInvite, so the two encode
		/// identically for the same target.
		/// </summary>
		private int _targetId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_TeamInvite")]
	public class CS_TeamInvite : global::ProtoBuf.IExtensible
	{
		private int _targetId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_TeamDispose")]
	public class CS_TeamDispose : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// type, confirm and targetId are independent optional fields, each skipped at its default.
		/// So type 0 with confirm false and targetId 0 encodes to zero bytes.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// A bool is written as a one-byte varint only when true. False is omitted and reads back
		/// as false through the default(bool) initializer.
		/// </summary>
		private bool _confirm = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="confirm", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool confirm
		{
			get { return _confirm; }
			set { _confirm = value; }
		}
		
		/// <summary>
		/// Written after confirm in tag order. Example: confirm true with targetId 7 encodes as two
		/// bytes for confirm followed by two bytes for targetId.
		/// </summary>
		private int _targetId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
