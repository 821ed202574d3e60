/*
 * Three small protobuf-net contracts used inside other messages: an int pair, a bag entry and a
 * string pair. Each property maps to a numbered wire tag, and a value equal to its DefaultValue is
 * left off the wire, so a reader falls back on the field initializer. Each class keeps tags it
 * does not declare in an extension object, so they are written back out if the message is
 * serialized again.
 */
using System;

namespace Msg
{
	/// <summary>
	/// A key/value pair of ints. Carries currency (currency type -> amount), rune slots (slot -> item),
	/// formation slots (slot -> hero id) and recruit positions.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="IntMap")]
	public class IntMap : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag 1 with TwosComplement is a plain varint: a key of 0 is not written at all, a small
		/// positive key such as 7 takes one byte, but a negative key such as -1 takes ten bytes.
		/// </summary>
		private int _key;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int key
		{
			get { return _key; }
			set { _key = value; }
		}
		
		private int _value;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		/// <summary>
		/// Stays null until the serializer or a caller asks with createIfMissing true; it then
		/// holds the bytes of any tags this class does not declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One bag entry: itemDataId is the item table row, itemId the server instance id, itemNum the
	/// count now held.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ItemInfo")]
	public class ItemInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tags 1 to 3 identify these fields on the wire; renaming a property does not change the
		/// wire form, but renumbering a tag breaks reading by the other side.
		/// </summary>
		private int _itemDataId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="itemDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemDataId
		{
			get { return _itemDataId; }
			set { _itemDataId = value; }
		}
		
		private int _itemId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		
		private int _itemNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemNum
		{
			get { return _itemNum; }
			set { _itemNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One entry of the remote key/value store (CS_KV_Set, SC_KV_Get).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="StringKV")]
	public class StringKV : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Initialised to the empty string to match DefaultValue(""): an empty key is never
		/// written, and a reader that gets no tag 1 keeps this initializer, so key is empty rather
		/// than null after a round trip.
		/// </summary>
		private string _key = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}
		
		private string _value = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="value", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string value
		{
			get { return _value; }
			set { _value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
