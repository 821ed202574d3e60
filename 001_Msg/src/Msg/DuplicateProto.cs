/*
 * Defines protobuf-net message contracts for the Duplicate messages (sections made of nodes, star
 * counts, boxes, award picks and batch runs) and for a turn-based fight (ready, slay, strike, npc,
 * compare, turn setup and skill message). Each class only holds data. protobuf-net matches members
 * by the number in ProtoMember, not by declaration order or C# name, so those numbers are the wire
 * contract and must match the peer. Optional scalars carry a DefaultValue, so a zero, false or
 * default value is left off the wire and reads back as that same default. Repeated members are
 * getter-only lists that the serializer fills in place. SectionInfo, NodeInfo and BatchNode travel
 * embedded inside the response messages, and every class keeps an extension object so that fields
 * it does not declare survive a read and rewrite.
 */
using System;
using System.Xml.Serialization;

namespace Msg
{
	/// <summary>
	/// Picks the card at pos (1-based) of the settlement cards of node nodeId.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_DuplicateExtractAward")]
	public class CS_DuplicateExtractAward : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// _nodeId backs tag 1. Because IsRequired is false and DefaultValue is 0, a nodeId of 0 is
		/// not written, so the receiver cannot tell an explicit 0 from an absent field.
		/// </summary>
		private int _nodeId;
		/// <summary>
		/// TwosComplement writes a plain varint. A value of 300 takes two bytes, but any negative
		/// value such as -1 is sign-extended to 64 bits and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}
		
		/// <summary>
		/// pos is tag 2 and follows the same omit-when-zero rule as nodeId. A request with nodeId 0
		/// and pos 0 therefore serializes to no bytes at all.
		/// </summary>
		private int _pos;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare, so a message
		/// that is read and written again keeps them. It stays null until protobuf-net asks for it
		/// with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit IExtensible implementation. Extensible.GetExtensionObject creates
		/// the store through the ref only when createIfMissing is true; otherwise it returns
		/// whatever is there, possibly null. The same pattern closes every class below.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Echoes the request's nodeId and pos under the same tags 1 and 2. It adds a single ItemInfo
	/// in tag 3 and a repeated ItemInfo list in tag 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_DuplicateExtractAward")]
	public class SC_DuplicateExtractAward : global::ProtoBuf.IExtensible
	{
			
		private int _nodeId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}
			
		private int _pos;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		
		/// <summary>
		/// Declared before dropItem but numbered 4, so dropItem (tag 3) precedes it on the wire.
		/// The list is readonly and has no setter: deserialization appends to this instance, so
		/// reading into an already filled object adds entries rather than replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
			
		/// <summary>
		/// A single embedded message, unlike the list of the same name in SC_DuplicateBoxAward.
		/// With DefaultValue null, a null dropItem is simply not written and reads back as null, so
		/// callers must check it before use.
		/// </summary>
		private ItemInfo _dropItem;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="dropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ItemInfo dropItem
		{
			get { return _dropItem; }
			set { _dropItem = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries a list of SectionInfo in tag 1 and one starNum in tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_DuplicateInfo")]
	public class SC_DuplicateInfo : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<SectionInfo> _info = new global::System.Collections.Generic.List<SectionInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SectionInfo> info
		{
			get { return _info; }
		}
			
		/// <summary>
		/// This starNum sits beside the per-section SectionInfo.starNum. Nothing in these classes
		/// ties the two together, so any relation between them is kept only by the code that fills
		/// them.
		/// </summary>
		private int _starNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="starNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int starNum
		{
			get { return _starNum; }
			set { _starNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Names both a section and a node as tags 1 and 2. CS_BatchNode uses the same pair and adds
	/// count as tag 3.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_DuplicateFight")]
	public class CS_DuplicateFight : global::ProtoBuf.IExtensible
	{
			
		private int _sectionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sectionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sectionId
		{
			get { return _sectionId; }
			set { _sectionId = value; }
		}
			
		private int _nodeId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds only nodeId, under tag 2 rather than 1. Field 1 is not declared here, so a field 1
	/// arriving from a peer lands in the extension object instead of a property.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_DuplicateComplete")]
	public class S_DuplicateComplete : global::ProtoBuf.IExtensible
	{
			
		private int _nodeId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries just a node id. Its nodeId is tag 1, as in SC_DuplicateNodeBox.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_DuplicateNodeBox")]
	public class CS_DuplicateNodeBox : global::ProtoBuf.IExtensible
	{
			
		private int _nodeId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// newItem (tag 2) and item (tag 3) are both ItemInfo lists and can only be told apart by tag.
	/// Swapping the numbers would silently swap their contents at the receiver.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_DuplicateNodeBox")]
	public class SC_DuplicateNodeBox : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<ItemInfo> _newItem = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="newItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> newItem
		{
			get { return _newItem; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
			
		/// <summary>
		/// Declared last yet numbered tag 1, so it is written before both lists.
		/// </summary>
		private int _nodeId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Names a box by boxId rather than a node. A boxId of 0 leaves the message empty on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_DuplicateBoxAward")]
	public class CS_DuplicateBoxAward : global::ProtoBuf.IExtensible
	{
			
		private int _boxId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="boxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int boxId
		{
			get { return _boxId; }
			set { _boxId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_DuplicateBoxAward")]
	public class SC_DuplicateBoxAward : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This property precedes its backing field, which is declared further down. Field
		/// initializers run at construction wherever they appear, so the getter never returns null.
		/// Here dropItem is a repeated list under tag 2, while SC_DuplicateExtractAward uses the
		/// same name for a single message under tag 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="dropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> dropItem
		{
			get { return _dropItem; }
		}
		
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
			
		private int _boxId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="boxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int boxId
		{
			get { return _boxId; }
			set { _boxId = value; }
		}
		/// <summary>
		/// Backing list for dropItem. Being readonly, it can be filled but never replaced.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _dropItem = new global::System.Collections.Generic.List<ItemInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Adds count as tag 3 to the section and node pair of CS_DuplicateFight. Like the ids, a count
	/// of 0 is not sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_BatchNode")]
	public class CS_BatchNode : global::ProtoBuf.IExtensible
	{
			
		private int _sectionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sectionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sectionId
		{
			get { return _sectionId; }
			set { _sectionId = value; }
		}
			
		private int _nodeId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}
			
		private int _count;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries BatchNode entries in tag 1, currency in tag 2, items in tag 3, an echoed nodeId and
	/// count, a hero list, and role and hero experience values, filling tags 1 to 10.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_BatchNode")]
	public class SC_BatchNode : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Repeated IntMap messages in tag 2. Each entry is written as its own length-delimited
		/// field, and an empty list writes nothing.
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
			
		/// <summary>
		/// nodeId and count are tags 4 and 5 here, not 2 and 3 as in CS_BatchNode. The two classes
		/// cannot be read as each other even though their member names overlap.
		/// </summary>
		private int _nodeId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}
			
		private int _count;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		
		/// <summary>
		/// info is tag 1 though declared near the end, so it is written first. Nothing in this
		/// class checks its length against count.
		/// </summary>
		private readonly global::System.Collections.Generic.List<BatchNode> _info = new global::System.Collections.Generic.List<BatchNode>();
		[global::ProtoBuf.ProtoMember(1, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BatchNode> info
		{
			get { return _info; }
		}
		
		private readonly global::System.Collections.Generic.List<HeroBaseInfo> _heroInfo = new global::System.Collections.Generic.List<HeroBaseInfo>();
		[global::ProtoBuf.ProtoMember(6, Name="heroInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HeroBaseInfo> heroInfo
		{
			get { return _heroInfo; }
		}
			
		/// <summary>
		/// roleExp, roleLv, curRoleExp and curHeroExp (tags 7 to 10) are four separate optional
		/// ints. Each is omitted when 0, so a level of 0 and a missing level read back the same.
		/// </summary>
		private int _roleExp;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="roleExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleExp
		{
			get { return _roleExp; }
			set { _roleExp = value; }
		}
			
		private int _roleLv;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="roleLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleLv
		{
			get { return _roleLv; }
			set { _roleLv = value; }
		}
			
		private int _curRoleExp;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="curRoleExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curRoleExp
		{
			get { return _curRoleExp; }
			set { _curRoleExp = value; }
		}
			
		private int _curHeroExp;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="curHeroExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curHeroExp
		{
			get { return _curHeroExp; }
			set { _curHeroExp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One entry of SC_BatchNode.info with its own roleExp, coin, heroExp and drop list. Its
	/// roleExp is tag 1 here but tag 7 in SC_BatchNode, since tag numbers are scoped to each
	/// message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="BatchNode")]
	public class BatchNode : global::ProtoBuf.IExtensible
	{
			
		private int _roleExp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="roleExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleExp
		{
			get { return _roleExp; }
			set { _roleExp = value; }
		}
			
		private int _coin;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int coin
		{
			get { return _coin; }
			set { _coin = value; }
		}
		
		/// <summary>
		/// Items sit in tag 3, between the coin and heroExp scalars. A repeated field has no
		/// DefaultValue; an empty list simply writes no entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _dropItem = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="dropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> dropItem
		{
			get { return _dropItem; }
		}
			
		private int _heroExp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="heroExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroExp
		{
			get { return _heroExp; }
			set { _heroExp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Embedded in SC_DuplicateInfo.info. It carries a section id, its NodeInfo list, a repeated
	/// int box list and a star total.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SectionInfo")]
	public class SectionInfo : global::ProtoBuf.IExtensible
	{
			
		private int _sectionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sectionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sectionId
		{
			get { return _sectionId; }
			set { _sectionId = value; }
		}
		
		private readonly global::System.Collections.Generic.List<NodeInfo> _node = new global::System.Collections.Generic.List<NodeInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="node", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<NodeInfo> node
		{
			get { return _node; }
		}
		
		/// <summary>
		/// box is a list of ints here, whereas NodeInfo.box is a single bool. It is not marked
		/// IsPacked, so each value goes out with its own key: the key for tag 3 as a varint is (3
		/// &lt;&lt; 3) | 0 = 24, one byte, so three entries cost three key bytes plus their values.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _box = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name="box", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> box
		{
			get { return _box; }
		}
			
		private int _starNum;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="starNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int starNum
		{
			get { return _starNum; }
			set { _starNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One node's state inside SectionInfo.node. It mixes int scalars (nodeId, star, count), two
	/// bools and two repeated lists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="NodeInfo")]
	public class NodeInfo : global::ProtoBuf.IExtensible
	{
			
		private int _nodeId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}
			
		private int _star;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
			
		/// <summary>
		/// box and ifAward (tags 3 and 7) are optional bools defaulting to false, so only true is
		/// written. A false flag and an absent flag look the same to the reader.
		/// </summary>
		private bool _box = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="box", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool box
		{
			get { return _box; }
			set { _box = value; }
		}
			
		private int _count;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		
		/// <summary>
		/// pos here is a repeated int, while CS_DuplicateExtractAward.pos is a single int. This
		/// list can hold several values for one node.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _pos = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(5, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> pos
		{
			get { return _pos; }
		}
		
		/// <summary>
		/// item is a list of strings, unlike the ItemInfo lists elsewhere in this file. Each entry
		/// is written as its own length-prefixed field under tag 6.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _item = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(6, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> item
		{
			get { return _item; }
		}
			
		private bool _ifAward = default(bool);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="ifAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool ifAward
		{
			get { return _ifAward; }
			set { _ifAward = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Repeated roleId ints in tag 1. An empty list produces an empty message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_Fight_Ready")]
	public class S_Fight_Ready : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<int> _roleId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> roleId
		{
			get { return _roleId; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Both fields are IsRequired true with no DefaultValue, so foId and slay are written on every
	/// serialization, even as 0 or false.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_Fight_Slay")]
	public class CS_Fight_Slay : global::ProtoBuf.IExtensible
	{
		private int _foId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="foId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int foId
		{
			get { return _foId; }
			set { _foId = value; }
		}
		private bool _slay;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="slay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool slay
		{
			get { return _slay; }
			set { _slay = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Same members, tags and formats as CS_Fight_Slay, so the bytes of one deserialize as the
	/// other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_Fight_Slay")]
	public class SC_Fight_Slay : global::ProtoBuf.IExtensible
	{
		private int _foId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="foId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int foId
		{
			get { return _foId; }
			set { _foId = value; }
		}
		private bool _slay;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="slay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool slay
		{
			get { return _slay; }
			set { _slay = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A single required roleId in tag 1, written even when it is 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_Fight_Strike")]
	public class CS_Fight_Strike : global::ProtoBuf.IExtensible
	{
		private int _roleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// fightId is optional, so a fightId of 0 produces an empty message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_Fight_Npc")]
	public class CS_Fight_Npc : global::ProtoBuf.IExtensible
	{
		private int _fightId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="fightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fightId
		{
			get { return _fightId; }
			set { _fightId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds only targetRoleId in tag 1. S_Fight_Compare uses tag 1 for reqRoleId and adds a name
	/// in tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_Fight_Compare")]
	public class CS_Fight_Compare : global::ProtoBuf.IExtensible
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_Fight_Compare")]
	public class S_Fight_Compare : global::ProtoBuf.IExtensible
	{
		private int _reqRoleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="reqRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int reqRoleId
		{
			get { return _reqRoleId; }
			set { _reqRoleId = value; }
		}
		/// <summary>
		/// Starts as an empty string rather than null, and DefaultValue matches that initializer.
		/// An unchanged name is therefore omitted on write.
		/// </summary>
		private string _reqRoleName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="reqRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reqRoleName
		{
			get { return _reqRoleName; }
			set { _reqRoleName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Four required scalars in tags 1 to 4 and an optional list in tag 11. Tags 5 to 10 are not
	/// declared here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_Fight_SetTurn")]
	public class S_Fight_SetTurn : global::ProtoBuf.IExtensible
	{
		private int _currentIndex;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="currentIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int currentIndex
		{
			get { return _currentIndex; }
			set { _currentIndex = value; }
		}
		
		private int _foId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="foId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int foId
		{
			get { return _foId; }
			set { _foId = value; }
		}
		
		/// <summary>
		/// Tag 11 still fits a one-byte key: (11 &lt;&lt; 3) | 0 = 88, below 128, and tag 16 is the
		/// first that needs two bytes. The list is not packed, so three queued ids cost three keys
		/// plus three varints.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _atkQueue = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(11, Name="atkQueue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> atkQueue
		{
			get { return _atkQueue; }
		}
		
		/// <summary>
		/// selfMp and enemyMp are required, so both go out on every write. A negative value takes
		/// ten bytes each under TwosComplement.
		/// </summary>
		private int _selfMp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="selfMp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int selfMp
		{
			get { return _selfMp; }
			set { _selfMp = value; }
		}
		
		private int _enemyMp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="enemyMp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int enemyMp
		{
			get { return _enemyMp; }
			set { _enemyMp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// foId and skillId are both required and always written, so even a skillId of 0 appears on the
	/// wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_Fight_Message")]
	public class CS_Fight_Message : global::ProtoBuf.IExtensible
	{
		private int _foId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="foId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int foId
		{
			get { return _foId; }
			set { _foId = value; }
		}
		
		private int _skillId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillId
		{
			get { return _skillId; }
			set { _skillId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
