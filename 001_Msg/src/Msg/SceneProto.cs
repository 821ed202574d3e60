/*
 * Defines the protobuf-net wire contracts for scene traffic: a player position record, an NPC
 * record, a monster record with no fields, and messages for scene loading, transfer and figure
 * changes. Each class binds its properties to fixed tag numbers. A field missing from the wire
 * leaves its property at its initializer. Fields whose tags the class does not declare are kept in
 * a lazily created extension object, so a decoded message that is encoded again still carries
 * them. The classes hold no shared state and need no call order.
 */
using System;

namespace Msg
{
	/// <summary>
	/// A player seen in the scene: id, name, figure and position.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PosInfo")]
	public class PosInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag 1, not the property name, identifies this field on the wire. Renaming the property
		/// leaves the encoding unchanged, but renumbering it makes the peer read the value into
		/// another field or drop it. With IsRequired false and DefaultValue 0, a zero roleId is not
		/// written, and a reader that finds no tag 1 keeps the 0 from the initializer.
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
		/// The "" initializer must agree with DefaultValue(""). An empty name is omitted when
		/// written, so a reader only gets "" back because the field already starts as "".
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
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
		/// Coordinates are TwosComplement varints, so their size grows with magnitude and any
		/// negative value takes ten bytes. Example: x = 0 is omitted, x = 5 costs a key byte plus
		/// one, and x = -5 costs a key byte plus ten.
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
		
		/// <summary>
		/// FIGHT is both the initializer and the DefaultValue, so a FIGHT state is never written
		/// and a missing tag 7 reads back as FIGHT. Changing one without the other would make an
		/// omitted FIGHT decode as a different state.
		/// </summary>
		private SceneRoleState _state = SceneRoleState.FIGHT;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(SceneRoleState.FIGHT)]
		public SceneRoleState state
		{
			get { return _state; }
			set { _state = value; }
		}
		/// <summary>
		/// Holds any fields read from the wire with tags this class does not declare. It stays null
		/// until protobuf-net calls GetExtensionObject with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Follows the same pattern as PosInfo. An NpcInfo with npcId 0 and an empty npcName encodes to
	/// zero bytes and decodes back to the same values.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="NpcInfo")]
	public class NpcInfo : global::ProtoBuf.IExtensible
	{
		private int _npcId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int npcId
		{
			get { return _npcId; }
			set { _npcId = value; }
		}
		
		private string _npcName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="npcName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string npcName
		{
			get { return _npcName; }
			set { _npcName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Declares no fields of its own, so every field in an incoming MonsterInfo goes into the
	/// extension object and is written out again when the object is encoded.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MonsterInfo")]
	public class MonsterInfo : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Tells the server that the scene of this area has finished loading.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_Scene_Loaded")]
	public class CS_Scene_Loaded : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An areaId of 0 is not written, so on the receiving side a 0 cannot be told apart from a
		/// message that never set the field.
		/// </summary>
		private int _areaId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="areaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int areaId
		{
			get { return _areaId; }
			set { _areaId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_Scene_Transfer")]
	public class CS_Scene_Transfer : global::ProtoBuf.IExtensible
	{
		private int _transferId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="transferId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int transferId
		{
			get { return _transferId; }
			set { _transferId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_Scene_Transfer")]
	public class SC_Scene_Transfer : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both fields are omitted at 0. A message that sets only sceneId still decodes, with part
		/// reading back as 0.
		/// </summary>
		private int _part;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int part
		{
			get { return _part; }
			set { _part = value; }
		}
		
		private int _sceneId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sceneId
		{
			get { return _sceneId; }
			set { _sceneId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Sets the hero shown as the player's figure in the scene.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_Scene_SetFigure")]
	public class CS_Scene_SetFigure : global::ProtoBuf.IExtensible
	{
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
