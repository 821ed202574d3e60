/*
 * Defines the quest and reward messages as protobuf-net contracts. QuestInfo describes the
 * counters of one quest, and the other classes carry a quest id, an award id, or lists of
 * QuestInfo, ItemInfo and IntMap entries. The numbered ProtoMember tags fix the binary layout. A
 * scalar equal to its DefaultValue is left out, and a receiver then keeps the field initializer.
 * List members are read-only and are filled by appending. Every class also keeps an extension
 * store that holds tags it does not declare, so those fields survive a read and rewrite.
 */
using System;

namespace Msg
{
	/// <summary>
	/// Progress of one quest; progress 1000 or more means its guide is done.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="QuestInfo")]
	public class QuestInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A QuestInfo whose five fields are all at their defaults serializes to zero bytes. As a
		/// list entry it is still written as an empty length-prefixed item, so the list keeps its
		/// count.
		/// </summary>
		private int _questId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int questId
		{
			get { return _questId; }
			set { _questId = value; }
		}
		
		/// <summary>
		/// value and completeValue are independent ints. Nothing in this class compares them or
		/// sets complete when one reaches the other, so the sender has to keep them consistent.
		/// </summary>
		private int _value;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		
		private int _completeValue;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="completeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int completeValue
		{
			get { return _completeValue; }
			set { _completeValue = value; }
		}
		
		/// <summary>
		/// Signed varint under tag 4: a progress of 1000 takes two bytes, while any negative value
		/// takes ten.
		/// </summary>
		private int _progress;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int progress
		{
			get { return _progress; }
			set { _progress = value; }
		}
		
		/// <summary>
		/// False is not written; only a true flag puts tag 5 on the wire.
		/// </summary>
		private bool _complete = default(bool);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="complete", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool complete
		{
			get { return _complete; }
			set { _complete = value; }
		}
		/// <summary>
		/// Keeps any tag above 5 that this class does not declare, so it is written back if the
		/// same object is sent on.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries only a quest id. With id 0 the message body is empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_QuestComplete")]
	public class S_QuestComplete : global::ProtoBuf.IExtensible
	{
		private int _questId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int questId
		{
			get { return _questId; }
			set { _questId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// New quests are carried under tag 1. An empty list gives an empty body, which reads back as
	/// an empty list rather than null because the list comes from the initializer.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_TriggerQuest")]
	public class S_TriggerQuest : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<QuestInfo> _newQuest = new global::System.Collections.Generic.List<QuestInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="newQuest", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<QuestInfo> newQuest
		{
			get { return _newQuest; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds only the quest id, under the same tag 1 that SC_QuestAward uses for its quest id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_QuestAward")]
	public class CS_QuestAward : global::ProtoBuf.IExtensible
	{
		private int _questId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int questId
		{
			get { return _questId; }
			set { _questId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_QuestAward")]
	public class SC_QuestAward : global::ProtoBuf.IExtensible
	{
		private int _questId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int questId
		{
			get { return _questId; }
			set { _questId = value; }
		}
		
		/// <summary>
		/// Role experience and level come back as two plain values. This class applies neither of
		/// them to any player state.
		/// </summary>
		private int _roleExp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="roleExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleExp
		{
			get { return _roleExp; }
			set { _roleExp = value; }
		}
		
		private int _roleLv;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="roleLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleLv
		{
			get { return _roleLv; }
			set { _roleLv = value; }
		}
		
		/// <summary>
		/// Tag 4 here but tag 1 in S_TriggerQuest, though both hold QuestInfo lists. A handler
		/// shared between the two must read through the classes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<QuestInfo> _newQuest = new global::System.Collections.Generic.List<QuestInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="newQuest", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<QuestInfo> newQuest
		{
			get { return _newQuest; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// awardId is the only field, and an award id of 0 is not written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_QuestLivenessAward")]
	public class CS_QuestLivenessAward : global::ProtoBuf.IExtensible
	{
		private int _awardId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int awardId
		{
			get { return _awardId; }
			set { _awardId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Same single field and tag as CS_QuestLivenessAward, so the two bodies are byte-for-byte
	/// alike for the same id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_QuestLivenessAward")]
	public class SC_QuestLivenessAward : global::ProtoBuf.IExtensible
	{
		private int _awardId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int awardId
		{
			get { return _awardId; }
			set { _awardId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// questId uses tag 1 as in QuestInfo, but progress is tag 2 here and tag 4 in QuestInfo. A
	/// QuestInfo body read as this message would put its value field into progress, so the two
	/// layouts are not interchangeable.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_QuestClientProgress")]
	public class CS_QuestClientProgress : global::ProtoBuf.IExtensible
	{
		private int _questId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int questId
		{
			get { return _questId; }
			set { _questId = value; }
		}
		
		/// <summary>
		/// A progress of 0 is omitted, so the receiver sees 0 whether it was sent or not.
		/// </summary>
		private int _progress;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int progress
		{
			get { return _progress; }
			set { _progress = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Same layout as S_QuestComplete: one quest id under tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_PushQuestComplete")]
	public class CS_PushQuestComplete : global::ProtoBuf.IExtensible
	{
		private int _questId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int questId
		{
			get { return _questId; }
			set { _questId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// rewardId sits at tag 1, items at tag 2 and currency at tag 3. SC_ActivityTotalRecharge puts
	/// currency at 2 and items at 3, so neither message can be read with the other's layout.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ActivitySeven")]
	public class SC_ActivitySeven : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An id of 0 is omitted, like every other defaulted scalar in these messages.
		/// </summary>
		private int _rewardId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="rewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rewardId
		{
			get { return _rewardId; }
			set { _rewardId = value; }
		}
		
		/// <summary>
		/// Items and currency are separate lists. Either may be empty, and an empty list adds no
		/// bytes.
		/// </summary>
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
	/// One award id under tag 1; the value 0 is never written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_ActivityTotalRecharge")]
	public class CS_ActivityTotalRecharge : global::ProtoBuf.IExtensible
	{
		private int _awardId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int awardId
		{
			get { return _awardId; }
			set { _awardId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_ActivityTotalRecharge")]
	public class SC_ActivityTotalRecharge : global::ProtoBuf.IExtensible
	{
		private int _awardId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int awardId
		{
			get { return _awardId; }
			set { _awardId = value; }
		}
		
		/// <summary>
		/// Both lists append on read, so reading a second message into the same instance adds its
		/// entries to those already present.
		/// </summary>
		private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
		[global::ProtoBuf.ProtoMember(2, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntMap> currency
		{
			get { return _currency; }
		}
		
		/// <summary>
		/// Written after currency because protobuf-net emits fields in tag order. A reader still
		/// accepts them in any order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item
		{
			get { return _item; }
		}
		/// <summary>
		/// Stores any tag above 3 that this class does not declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
