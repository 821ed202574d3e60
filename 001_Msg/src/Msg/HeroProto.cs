/*
 * Holds the protobuf-net contracts for heroes, their equipment, skills, runes, formations and
 * tavern recruiting. HeroInfo nests lists of HeroSkillInfo, EquipInfo and IntMap, and EquipInfo in
 * turn nests WashInfo, so one SC_HeroList carries the whole hero tree in a single stream. The
 * other messages carry a hero or equipment id plus changed values, often with item and currency
 * lists beside them. protobuf-net matches each member by its ProtoMember number, writes nested
 * messages as length-prefixed records and skips scalars at their default, so zeros and empty lists
 * add no bytes.
 */
using System;

namespace Msg
{
	/// <summary>
	/// One owned hero. skill holds one entry per skill of the hero in table order; rune maps a slot to
	/// the rune's item id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HeroInfo")]
	public class HeroInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag 1 varint. A heroId of 0 is dropped on write, so it reads the same as an id the
		/// sender never set.
		/// </summary>
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		/// <summary>
		/// Values 1 to 127 cost one byte after the key 0x10, and 0 costs nothing. Larger values
		/// grow a byte per further 7 bits, so quality 200 becomes 0x10 0xC8 0x01.
		/// </summary>
		private int _quality;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		
		/// <summary>
		/// lv and exp travel as two independent varints at tags 3 and 4; nothing in this class ties
		/// exp to a range for a given lv.
		/// </summary>
		private int _lv;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		
		/// <summary>
		/// exp is a signed 32-bit int sent as a varint, so an exp of 1000 costs key 0x20 plus 0xE8
		/// 0x07, three bytes.
		/// </summary>
		private int _exp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		
		/// <summary>
		/// HeroSkillInfo carries only lv and no skill id, so an entry's position in this list is
		/// all that links it to a skill. Readers get the entries in the order the sender added
		/// them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<HeroSkillInfo> _skill = new global::System.Collections.Generic.List<HeroSkillInfo>();
		[global::ProtoBuf.ProtoMember(5, Name="skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HeroSkillInfo> skill
		{
			get { return _skill; }
		}
		
		/// <summary>
		/// Each EquipInfo is a tag-6 record with key 0x32. One whose members are all defaults still
		/// goes out as 0x32 0x00, so it keeps its place in the list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EquipInfo> _equip = new global::System.Collections.Generic.List<EquipInfo>();
		[global::ProtoBuf.ProtoMember(6, Name="equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipInfo> equip
		{
			get { return _equip; }
		}
		
		/// <summary>
		/// Rune entries use key 0x3A. Like the other lists, this one is filled in place on read and
		/// is empty, not null, when no tag-7 records arrive.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _rune = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(7, Name="rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> rune
		{
			get { return _rune; }
		}
		/// <summary>
		/// Holds fields with tags this class does not declare, so data added by a newer peer is
		/// carried through when the object is written again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this to read or lazily create that holder; with createIfMissing false
		/// and no unknown fields read, it returns null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The level of one hero skill.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HeroSkillInfo")]
	public class HeroSkillInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A skill at lv 0 has an empty body, so inside HeroInfo its record is just 0x2A 0x00, and
		/// the entry still counts toward the list length.
		/// </summary>
		private int _lv;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A hero's level and experience after a fight or sweep.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HeroBaseInfo")]
	public class HeroBaseInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// heroId, lv and exp sit at tags 1 to 3 here, while HeroInfo puts lv at 3 and exp at 4, so
		/// HeroInfo bytes read as this class would put quality into lv and lv into exp. The layout
		/// matches the first three tags of SC_HeroExp, so a HeroBaseInfo body also decodes as an
		/// SC_HeroExp with an empty item list.
		/// </summary>
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		private int _lv;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		
		private int _exp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One equipment slot of a hero: equipId is the server id, equipDataId the table row.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="EquipInfo")]
	public class EquipInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// equipId and equipDataId are both varints at tags 1 and 2, so a reader that swaps them
		/// still decodes without error; only the tag number keeps them apart.
		/// </summary>
		private int _equipId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		
		/// <summary>
		/// equipDataId uses key 0x10 and, like equipId, is omitted when 0.
		/// </summary>
		private int _equipDataId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="equipDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipDataId
		{
			get { return _equipDataId; }
			set { _equipDataId = value; }
		}
		
		/// <summary>
		/// lv 0 is not sent, so an equipment record at lv 0 with no other values set has an empty
		/// body.
		/// </summary>
		private int _lv;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		
		/// <summary>
		/// Only true goes out, as 0x20 0x01; a false open adds nothing to the record.
		/// </summary>
		private bool _open = default(bool);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="open", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool open
		{
			get { return _open; }
			set { _open = value; }
		}
		
		/// <summary>
		/// WashInfo records sit at tag 5 (key 0x2A) in the order added; an equipment with no washes
		/// sends no tag-5 bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<WashInfo> _wash = new global::System.Collections.Generic.List<WashInfo>();
		[global::ProtoBuf.ProtoMember(5, Name="wash", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WashInfo> wash
		{
			get { return _wash; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One refined (washed) property of an equipment; attr is the property id and value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="WashInfo")]
	public class WashInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// washId is the only scalar identifying a WashInfo, and 0 is omitted on write.
		/// </summary>
		private int _washId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="washId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int washId
		{
			get { return _washId; }
			set { _washId = value; }
		}
		
		private bool _lock = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="lock", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool @lock
		{
			get { return _lock; }
			set { _lock = value; }
		}
		
		/// <summary>
		/// Starts null and stays null unless tag 3 is read. A null attr is not written, so readers
		/// of wash entries check it before use.
		/// </summary>
		private IntMap _attr = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public IntMap attr
		{
			get { return _attr; }
			set { _attr = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries the whole roster at tag 1, and each hero brings its full nested skill, equip and
	/// rune lists. An empty roster is a zero-length message and decodes to an empty hero list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_HeroList")]
	public class SC_HeroList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net reuses this get-only list and adds decoded heroes to it. Merging a second
		/// SC_HeroList into the same instance therefore appends, which can duplicate heroes already
		/// present.
		/// </summary>
		private readonly global::System.Collections.Generic.List<HeroInfo> _hero = new global::System.Collections.Generic.List<HeroInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HeroInfo> hero
		{
			get { return _hero; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One varint hero id at tag 1, the same layout as CS_EquipAllUpgrade and CS_DecomposeHero, so
	/// their bodies are interchangeable on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_HeroQuality")]
	public class CS_HeroQuality : global::ProtoBuf.IExtensible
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_HeroQuality")]
	public class SC_HeroQuality : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// heroId at tag 1 matches CS_HeroQuality, so a request body decodes as this class with
		/// quality 0 and empty lists.
		/// </summary>
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		private int _quality;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		
		/// <summary>
		/// item at tag 3 and currency at tag 4 are separate repeated records; either may be empty,
		/// and an empty one adds no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(4, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Puts a rune (itemId) into slot pos; itemId -1 takes it off, and pos -1 with it takes off all.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_HeroRuneInlay")]
	public class CS_HeroRuneInlay : global::ProtoBuf.IExtensible
	{
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		/// <summary>
		/// With TwosComplement a -1 is a ten-byte varint, so a request with itemId and pos both -1
		/// spends 22 bytes on those two fields.
		/// </summary>
		private int _itemId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		
		/// <summary>
		/// pos sits at tag 3 (key 0x18). pos 0 is left out entirely, so to the reader it looks the
		/// same as an unset pos.
		/// </summary>
		private int _pos;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_HeroRuneInlay")]
	public class SC_HeroRuneInlay : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tags 1 to 3 repeat CS_HeroRuneInlay's members with the same types, and item is added at
		/// tag 4, so a request body also decodes as this class with an empty item list.
		/// </summary>
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		private int _itemId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		
		private int _pos;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		
		/// <summary>
		/// Item records use key 0x22; when none are sent the list is empty, not null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Tags here are heroId 1 and equipId 2, the reverse of CS_EquipUpgradeQuality and
	/// CS_EquipWash, which put equipId at 1. A body decoded by the wrong one of these classes lands
	/// each id in the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_HeroEquipOpen")]
	public class CS_HeroEquipOpen : global::ProtoBuf.IExtensible
	{
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		private int _equipId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Feeds itemNum of an experience item to a hero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_HeroExp")]
	public class CS_HeroExp : global::ProtoBuf.IExtensible
	{
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		/// <summary>
		/// itemId at tag 2 and itemNum at tag 3 are independent varints, each left out when 0.
		/// </summary>
		private int _itemId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		
		/// <summary>
		/// itemNum 0 is not written, so a request that leaves itemNum at 0 looks on the wire like
		/// one that never set it; itemNum 1 costs two bytes, 0x18 0x01.
		/// </summary>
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_HeroExp")]
	public class SC_HeroExp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Uses the same tags 1 to 3 as HeroBaseInfo (heroId, lv and exp) and adds item at tag 4.
		/// </summary>
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		private int _lv;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		
		private int _exp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Strengthens an equipment num times; diamond pays with diamonds.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_EquipUpgrade")]
	public class CS_EquipUpgrade : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Only true is sent, as 0x08 0x01; with diamond false the field adds no bytes.
		/// </summary>
		private bool _diamond = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		
		private int _equipId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		
		/// <summary>
		/// num is a varint at tag 3. 0 is not sent, and a negative num would cost ten bytes plus
		/// its key.
		/// </summary>
		private int _num;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		
		/// <summary>
		/// heroId sits at tag 4 here, after diamond, equipId and num, while every other class in
		/// this file with a single heroId puts it at tag 1 or 2.
		/// </summary>
		private int _heroId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_EquipUpgrade")]
	public class SC_EquipUpgrade : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Returns the new lv of one equipment as a bare varint at tag 3, rather than a whole
		/// EquipInfo as SC_EquipUpgradeQuality does.
		/// </summary>
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		/// <summary>
		/// equipId is at tag 2 both here and in CS_EquipUpgrade, but heroId moves from 4 to 1, so
		/// request and reply bodies do not line up field for field.
		/// </summary>
		private int _equipId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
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
		/// currency holds IntMap records at tag 4; an empty list adds no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(4, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_EquipUpgradeQuality")]
	public class CS_EquipUpgradeQuality : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// equipId 1 and heroId 2 match the first two tags of CS_EquipWash, so this body also
		/// decodes as a CS_EquipWash with an empty changeLock.
		/// </summary>
		private int _equipId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		
		private int _heroId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_EquipUpgradeQuality")]
	public class SC_EquipUpgradeQuality : global::ProtoBuf.IExtensible
	{
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		/// <summary>
		/// Holds a whole EquipInfo, washes included, nested at tag 2. It stays null if the sender
		/// left it unset, so readers check it first.
		/// </summary>
		private EquipInfo _equip = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public EquipInfo equip
		{
			get { return _equip; }
			set { _equip = value; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(4, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_EquipAllUpgrade")]
	public class CS_EquipAllUpgrade : global::ProtoBuf.IExtensible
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_EquipAllUpgrade")]
	public class SC_EquipAllUpgrade : global::ProtoBuf.IExtensible
	{
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		/// <summary>
		/// Each EquipInfo is its own tag-2 record (key 0x12) and carries its wash list too; if no
		/// records are read, the list is empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EquipInfo> _equip = new global::System.Collections.Generic.List<EquipInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipInfo> equip
		{
			get { return _equip; }
		}
		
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
	/// Refines an equipment; changeLock lists the properties whose lock state changed.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_EquipWash")]
	public class CS_EquipWash : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// equipId uses key 0x08 and heroId, at tag 2, uses key 0x10; a value of 0 in either is
		/// left out.
		/// </summary>
		private int _equipId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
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
		/// Repeated ints are written unpacked, one key per value: entries 3 and 130 become 0x18
		/// 0x03 0x18 0x82 0x01, and an empty changeLock writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _changeLock = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name="changeLock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> changeLock
		{
			get { return _changeLock; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_EquipWash")]
	public class SC_EquipWash : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Carries no equipId or heroId of its own. wash is at tag 1, item at 2 and currency at 3,
		/// and each is empty when nothing of it arrives.
		/// </summary>
		private readonly global::System.Collections.Generic.List<WashInfo> _wash = new global::System.Collections.Generic.List<WashInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="wash", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WashInfo> wash
		{
			get { return _wash; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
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
	/// Holds only a currency list at tag 1; an empty list makes a zero-byte message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_GemHeroUpgrade")]
	public class SC_GemHeroUpgrade : global::ProtoBuf.IExtensible
	{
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_GemInlay")]
	public class SC_GemInlay : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds only an item list at tag 1, with key 0x0A per record.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_SkillUpgrade")]
	public class CS_SkillUpgrade : global::ProtoBuf.IExtensible
	{
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		/// <summary>
		/// skillIndex 0 is not sent and reads back as 0, so a request for index 0 carries only
		/// heroId's bytes.
		/// </summary>
		private int _skillIndex;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="skillIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillIndex
		{
			get { return _skillIndex; }
			set { _skillIndex = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_SkillUpgrade")]
	public class SC_SkillUpgrade : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// skillLv is at tag 1; a value of 0 is omitted and reads as 0.
		/// </summary>
		private int _skillLv;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="skillLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillLv
		{
			get { return _skillLv; }
			set { _skillLv = value; }
		}
		
		/// <summary>
		/// Here currency is tag 2 and item is tag 3, while SC_HeroQuality uses item 3 and currency
		/// 4. Each class numbers its own members, so the same name can sit at different tags.
		/// </summary>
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
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_DecomposeHero")]
	public class CS_DecomposeHero : global::ProtoBuf.IExtensible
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_DecomposeHero")]
	public class SC_DecomposeHero : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// heroId at tag 1 matches CS_DecomposeHero, so the request body decodes as this class with
		/// both lists empty.
		/// </summary>
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		/// <summary>
		/// item and newItem are both ItemInfo lists, at tags 2 and 3. Only the tag number separates
		/// them on the wire, so renumbering either mixes them up.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _newItem = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="newItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> newItem
		{
			get { return _newItem; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A team formation: formationType 1 is the main team, 3 the secret field team; each entry maps a
	/// slot to a hero id (-1 for empty).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FormationInfo")]
	public class FormationInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// formationType 0 is not written and reads as 0, the same as an unset type.
		/// </summary>
		private int _formationType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="formationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int formationType
		{
			get { return _formationType; }
			set { _formationType = value; }
		}
		
		/// <summary>
		/// Each IntMap is its own tag-2 record (key 0x12), kept in the order added; the list is
		/// filled in place on read.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _formation = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(2, Name="formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> formation
		{
			get { return _formation; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_FormationList")]
	public class SC_FormationList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds every formation in one message; each FormationInfo is a tag-1 record with its own
		/// formation list inside.
		/// </summary>
		private readonly global::System.Collections.Generic.List<FormationInfo> _info = new global::System.Collections.Generic.List<FormationInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FormationInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Recruits in the tavern of a camp, once or ten times.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_TavernExtract")]
	public class CS_TavernExtract : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// camp 0 is not sent, so the body is empty when camp is 0 and isTen is false.
		/// </summary>
		private int _camp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int camp
		{
			get { return _camp; }
			set { _camp = value; }
		}
		
		/// <summary>
		/// false is not written, so a single draw sends only camp; true adds 0x10 0x01.
		/// </summary>
		private bool _isTen = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="isTen", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isTen
		{
			get { return _isTen; }
			set { _isTen = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Recruit result. posType gives, per draw, whether it gave a new hero (from hero) or an item (from
	/// dropItem, with heroId of the hero already owned).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_TavernExtract")]
	public class SC_TavernExtract : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// humCount, orcCount and freeTime sit at tags 1 to 3 exactly as in SC_TavernInfo, so an
		/// SC_TavernInfo body also decodes as this class with every list empty.
		/// </summary>
		private int _humCount;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="humCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int humCount
		{
			get { return _humCount; }
			set { _humCount = value; }
		}
		
		/// <summary>
		/// orcCount follows the same rules as humCount: 0 is omitted, and larger values grow one
		/// byte per 7 bits.
		/// </summary>
		private int _orcCount;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="orcCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int orcCount
		{
			get { return _orcCount; }
			set { _orcCount = value; }
		}
		
		/// <summary>
		/// freeTime is a plain varint. 0 is not sent, and a negative value would cost ten bytes.
		/// </summary>
		private int _freeTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="freeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int freeTime
		{
			get { return _freeTime; }
			set { _freeTime = value; }
		}
		
		/// <summary>
		/// Heroes at tag 4 are full HeroInfo records with nested skill, equip and rune lists.
		/// </summary>
		private readonly global::System.Collections.Generic.List<HeroInfo> _hero = new global::System.Collections.Generic.List<HeroInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HeroInfo> hero
		{
			get { return _hero; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(5, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		
		/// <summary>
		/// item at tag 5 and dropItem at tag 6 are both ItemInfo lists; only the tag tells which
		/// list a record lands in.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _dropItem = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(6, Name="dropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> dropItem
		{
			get { return _dropItem; }
		}
		
		/// <summary>
		/// Repeated ints are written unpacked with key 0x38 per value, so n ids below 128 cost 2n
		/// bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _heroId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(7, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> heroId
		{
			get { return _heroId; }
		}
		
		/// <summary>
		/// posType records use key 0x42. Like every list here, it is empty, not null, when none
		/// arrive.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _posType = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(8, Name="posType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> posType
		{
			get { return _posType; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_TavernInfo")]
	public class SC_TavernInfo : global::ProtoBuf.IExtensible
	{
		private int _humCount;
		/// <summary>
		/// humCount uses key 0x08, so a count of 10 is two bytes, 0x08 0x0A.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="humCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int humCount
		{
			get { return _humCount; }
			set { _humCount = value; }
		}
		
		private int _orcCount;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="orcCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int orcCount
		{
			get { return _orcCount; }
			set { _orcCount = value; }
		}
		
		private int _freeTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="freeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int freeTime
		{
			get { return _freeTime; }
			set { _freeTime = value; }
		}
		/// <summary>
		/// Holds undeclared tags, as every class in this file does, so unknown fields from a newer
		/// sender are written back out with the object.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
