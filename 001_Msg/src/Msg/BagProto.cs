/*
 * Declares protobuf-net message contracts for bag contents, item use and compounding, gem upgrade,
 * gem resolve and gem draws. They carry data only: the serializer finds each field through its
 * ProtoMember tag number and writes that tag, never the C# name. Scalar fields stay off the wire
 * while they hold their default. List properties are get-only over readonly lists, so reading a
 * message appends into the list that already exists. Every class keeps an extension object, so
 * fields with tags it does not declare can outlive a read followed by a write.
 */
using System;

namespace Msg
{
	/// <summary>
	/// The whole bag.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ItemPack")]
	public class SC_ItemPack : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A repeated field writes one tag-1 entry per element, and an empty list writes nothing at
		/// all. A reader therefore cannot tell an empty bag from a message that left the field out;
		/// both arrive as an empty list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		/// <summary>
		/// Holds the bytes of any fields whose tags this class does not declare. It stays null
		/// until the serializer first needs to store or read such a field.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// With createIfMissing false this can return null when no unknown field was ever seen;
		/// with true it creates the store in place through the ref field.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_ItemUse")]
	public class CS_ItemUse : global::ProtoBuf.IExtensible
	{
		private int _itemId;
		/// <summary>
		/// TwosComplement writes a plain varint, so small positive ids stay short. For example,
		/// itemId 5 and itemNum 3 encode as the bytes 08 05 10 03, while a negative value always
		/// takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		
		private int _itemNum;
		/// <summary>
		/// Tag 2 follows the same rule: an itemNum of 0 never reaches the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Reply to CS_ItemUse: the changed bag entries, the new currency totals and the items dropped.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ItemUse")]
	public class SC_ItemUse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The three lists use tags 1, 2 and 3. item and dropItem share an element type, so only
		/// the tag number tells them apart; renumbering either one would make a peer built against
		/// these tags read the lists swapped.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
		/// <summary>
		/// Each IntMap is written as one tag-2 entry. An empty list sends nothing, so a reply with
		/// no currency change carries no field 2.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(2, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _dropItem = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="dropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> dropItem
		{
			get { return _dropItem; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The wire carries tag numbers and types but no names, so this message encodes exactly like
	/// CS_ItemUse. For example, itemId 5 and num 3 give the same bytes 08 05 10 03.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_ItemCompound")]
	public class CS_ItemCompound : global::ProtoBuf.IExtensible
	{
		private int _itemId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		
		private int _num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Reply to CS_ItemCompound. hero is set when the compound makes a hero; newItem lists what was
	/// made.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ItemCompound")]
	public class SC_ItemCompound : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The DefaultValue of null means a null hero is not written and an absent field reads back
		/// as null. A null check is therefore the only way to tell whether a hero was sent.
		/// </summary>
		private HeroInfo _hero = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public HeroInfo hero
		{
			get { return _hero; }
			set { _hero = value; }
		}
		
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		/// <summary>
		/// Here currency uses tag 2, while SC_GemUpgrade puts currency on tag 1. Tags are set per
		/// message and cannot be carried over from one class to another.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
		/// <summary>
		/// newItem is a separate tag from item, so the same entry may appear in both lists without
		/// either list overwriting the other.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _newItem = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="newItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> newItem
		{
			get { return _newItem; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Here currency is tag 1 and item is tag 2, the reverse of SC_GemResolve. Bytes meant for one
	/// of these two classes would land in the wrong lists if read as the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_GemUpgrade")]
	public class SC_GemUpgrade : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(1, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_GemResolve")]
	public class SC_GemResolve : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// item is tag 1 and currency is tag 2 here, the mirror of SC_GemUpgrade.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(2, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_GemThomas")]
	public class CS_GemThomas : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A type of 0 is the default and is not written, so 0 can only be told from "not set" by
		/// agreeing that absent means 0.
		/// </summary>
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
	/// Gem draw result: dropItem is what was drawn, thomasNum the next reel position.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_GemThomas")]
	public class SC_GemThomas : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// thomasNum sits on tag 1, the same as in SC_GemThomasInfo. A SC_GemThomasInfo payload
		/// therefore reads as a SC_GemThomas whose three lists are empty.
		/// </summary>
		private int _thomasNum;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="thomasNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int thomasNum
		{
			get { return _thomasNum; }
			set { _thomasNum = value; }
		}
		
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(2, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
		/// <summary>
		/// dropItem is tag 4 here but tag 3 in SC_ItemUse, so the two are not wire-compatible even
		/// though the property names match.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _dropItem = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="dropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> dropItem
		{
			get { return _dropItem; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_GemThomasInfo")]
	public class SC_GemThomasInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A thomasNum of 0 is not written, so a reader given an empty payload still gets 0.
		/// </summary>
		private int _thomasNum;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="thomasNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int thomasNum
		{
			get { return _thomasNum; }
			set { _thomasNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
