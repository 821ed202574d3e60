/*
 * Declares the protobuf-net contracts for shop traffic: a buy request, a buy result with item and
 * currency lists, a shop listing that nests ShopItemInfo entries, a message holding only a
 * currency list, a paid-purchase result, a pay award and a string-carrying client payment message.
 * Scalar fields are optional varints that are left out when they equal their default. Repeated
 * fields are read-only lists that the serializer fills by appending, so a decoded message has an
 * empty list rather than null when no entries arrive. Several messages reuse the same IntMap list
 * shape for currency. Each class keeps unrecognised fields for re-encoding.
 */
using System;

namespace Msg
{
	/// <summary>
	/// Three optional varints written in tag order. A num of 0 is omitted and arrives as 0, and a
	/// negative num costs ten bytes under TwosComplement.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_ShopBuy")]
	public class CS_ShopBuy : global::ProtoBuf.IExtensible
	{
		private int _shopId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="shopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int shopId
		{
			get { return _shopId; }
			set { _shopId = value; }
		}
		
		private int _shopItemId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="shopItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int shopItemId
		{
			get { return _shopItemId; }
			set { _shopItemId = value; }
		}
		
		private int _num;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ShopBuy")]
	public class SC_ShopBuy : global::ProtoBuf.IExtensible
	{
		private int _shopId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="shopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int shopId
		{
			get { return _shopId; }
			set { _shopId = value; }
		}
		
		/// <summary>
		/// This list is readonly and get-only, so callers add ItemInfo entries to it instead of
		/// assigning a new list. protobuf-net appends each decoded tag-2 entry, so deserializing
		/// into an instance that already has entries adds to them rather than replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
		/// <summary>
		/// Encoded as repeated nested messages under tag 3. An empty list writes nothing and
		/// decodes as an empty list, not null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(3, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The goods of one shop; num -1 means unlimited.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ShopItems")]
	public class SC_ShopItems : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Fields are written in tag order and each zero scalar is skipped. Example: shopId 2 with
		/// freeRefreshNum 0 writes shopId, skips freeRefreshNum, then writes time if nonzero and
		/// each itemInfo entry.
		/// </summary>
		private int _shopId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="shopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int shopId
		{
			get { return _shopId; }
			set { _shopId = value; }
		}
		
		private int _freeRefreshNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="freeRefreshNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int freeRefreshNum
		{
			get { return _freeRefreshNum; }
			set { _freeRefreshNum = value; }
		}
		
		private int _time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		
		/// <summary>
		/// Each entry is a nested message under tag 4. List order is the order on the wire and is
		/// kept on read.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ShopItemInfo> _itemInfo = new global::System.Collections.Generic.List<ShopItemInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="itemInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ShopItemInfo> itemInfo
		{
			get { return _itemInfo; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShopItemInfo")]
	public class ShopItemInfo : global::ProtoBuf.IExtensible
	{
		private int _shopItemId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="shopItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int shopItemId
		{
			get { return _shopItemId; }
			set { _shopItemId = value; }
		}
		
		/// <summary>
		/// Under TwosComplement a num of -1 encodes as a ten-byte varint, so such an entry costs a
		/// key byte plus ten, while num = 3 costs two bytes. A num of 0 is omitted and reads back
		/// as 0, which keeps it distinct from -1.
		/// </summary>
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_AreaPayCount")]
	public class SC_AreaPayCount : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This list is the only field, so a message with no entries encodes to zero bytes and
		/// still decodes to an empty list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(1, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Reply to a paid purchase.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ShopPayBuy")]
	public class SC_ShopPayBuy : global::ProtoBuf.IExtensible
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
		/// payNum, vipLv and monthDate are independent optional varints. A reply that sets only
		/// payNum = 60 writes two bytes for it (key plus value) and leaves the other fields at 0 on
		/// read.
		/// </summary>
		private int _payNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="payNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int payNum
		{
			get { return _payNum; }
			set { _payNum = value; }
		}
		
		private int _vipLv;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipLv
		{
			get { return _vipLv; }
			set { _vipLv = value; }
		}
		
		private int _monthDate;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="monthDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int monthDate
		{
			get { return _monthDate; }
			set { _monthDate = value; }
		}
		
		/// <summary>
		/// Has the same IntMap list shape as SC_ShopBuy.currency but sits under tag 5. Tag numbers
		/// are scoped to each class, so the different number has no effect across messages.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(5, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ShopPayAward")]
	public class SC_ShopPayAward : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An itemId of 0 is omitted. A message carrying only currency entries still decodes with
		/// itemId 0.
		/// </summary>
		private int _itemId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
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
	
	/// <summary>
	/// Carries the transaction id (item) for the queued store purchase.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ClientShopPayBuy")]
	public class SC_ClientShopPayBuy : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An empty item string is not written. A reader that gets no tag 1 keeps the ""
		/// initializer, so receivers see "" rather than null when the value is missing.
		/// </summary>
		private string _item = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string item
		{
			get { return _item; }
			set { _item = value; }
		}
		/// <summary>
		/// Each class in this file repeats this field-and-method pair. It keeps unknown fields per
		/// instance, so copying properties into a new object does not carry them over.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
