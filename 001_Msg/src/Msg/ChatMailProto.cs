/*
 * Declares protobuf-net message contracts for chat login, sending and receiving chat lines, mail
 * lists and mail state, mail attachment claims, and batches of notices. Single chat lines and
 * mails are flat objects. Batches are either lists of those objects or, in S_ChatMsg, one list per
 * field, where the lists are tied together by position. String fields start as "" and bool and
 * number fields start at their defaults, and none of these is written while it still holds its
 * default. List properties are get-only, so reading a message fills the lists in place.
 */
using System;

namespace Msg
{
	/// <summary>
	/// Logs the chat connection in with the chat token of SC_LOGIN.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_ChatLogin")]
	public class CS_ChatLogin : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An empty token equals the declared default and is not written, so a reader gets "" both
		/// when the field was empty and when it was missing.
		/// </summary>
		private string _token = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="token", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// Stores fields that carry tags this class does not declare, so that they survive a read
		/// followed by a write; it stays null until first needed.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A chat line. For voice msg holds the uploaded file url and voiceLength its length.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_ChatSend")]
	public class CS_ChatSend : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// channelId, heroId, vipLv and targetId are all plain varints that are skipped when 0. A
		/// line with no target set therefore carries no tag 8 at all.
		/// </summary>
		private int _channelId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="channelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int channelId
		{
			get { return _channelId; }
			set { _channelId = value; }
		}
		
		/// <summary>
		/// Strings are written as a tag, then a byte-length varint, then UTF-8 bytes. For example,
		/// "hi" on tag 2 becomes 12 02 68 69.
		/// </summary>
		private string _msg = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string msg
		{
			get { return _msg; }
			set { _msg = value; }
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
		/// A false isVoice is not written, so an ordinary text line carries no tag 4, and a reader
		/// left with the default treats it as text.
		/// </summary>
		private bool _isVoice = default(bool);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="isVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isVoice
		{
			get { return _isVoice; }
			set { _isVoice = value; }
		}
		
		private string _nickName = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nickName
		{
			get { return _nickName; }
			set { _nickName = value; }
		}
		
		private int _vipLv;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipLv
		{
			get { return _vipLv; }
			set { _vipLv = value; }
		}
		
		/// <summary>
		/// A long written as TwosComplement takes one to ten bytes as a varint, growing with the
		/// size of the value; a negative time always costs ten.
		/// </summary>
		private long _time = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		
		private int _targetId;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}
		
		/// <summary>
		/// voiceLength stays 0 and off the wire unless it is set, as it would be for a text line.
		/// </summary>
		private int _voiceLength;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="voiceLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int voiceLength
		{
			get { return _voiceLength; }
			set { _voiceLength = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A batch of chat lines of one channel, as parallel lists indexed like roleId.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_ChatMsg")]
	public class S_ChatMsg : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// One channelId covers the whole batch; every entry in the lists below belongs to it.
		/// </summary>
		private int _channelId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="channelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int channelId
		{
			get { return _channelId; }
			set { _channelId = value; }
		}
		
		/// <summary>
		/// These lists are not packed, so each element gets its own tag. For example, roleId [7,
		/// 300] encodes as 10 07 10 AC 02, with 300 split into the varint bytes AC 02.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _roleId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> roleId
		{
			get { return _roleId; }
		}
		
		/// <summary>
		/// Nothing in this class keeps msg, heroId, isVoice, nickName, vipLv, time and voiceLength
		/// the same length as roleId. Code that reads entry i should check each list's Count before
		/// indexing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _msg = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(3, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> msg
		{
			get { return _msg; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _heroId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(4, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> heroId
		{
			get { return _heroId; }
		}
		
		/// <summary>
		/// Elements of a repeated field are written even when they are false, unlike the single
		/// isVoice in CS_ChatSend. This is what lets position i still line up across the lists.
		/// </summary>
		private readonly global::System.Collections.Generic.List<bool> _isVoice = new global::System.Collections.Generic.List<bool>();
		[global::ProtoBuf.ProtoMember(5, Name="isVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<bool> isVoice
		{
			get { return _isVoice; }
		}
		
		private readonly global::System.Collections.Generic.List<string> _nickName = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(6, Name="nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> nickName
		{
			get { return _nickName; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _vipLv = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(7, Name="vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> vipLv
		{
			get { return _vipLv; }
		}
		
		/// <summary>
		/// Each time element is its own tag-8 varint of up to ten bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _time = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(8, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> time
		{
			get { return _time; }
		}
		
		/// <summary>
		/// voiceLength is the ninth parallel list; a text line still needs a value here, typically
		/// 0, to keep the later entries aligned.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _voiceLength = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(9, Name="voiceLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> voiceLength
		{
			get { return _voiceLength; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One mail. items, title and info are '|'-separated lists; mailType picks the mail table row.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MailInfo")]
	public class MailInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A mailId of 0 is the default and is not written, so a reader cannot tell a mail with id
		/// 0 from one whose id was left out.
		/// </summary>
		private int _mailId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mailId
		{
			get { return _mailId; }
			set { _mailId = value; }
		}
		
		/// <summary>
		/// An empty items string is the default and is skipped. A reader that splits it must cope
		/// with "", which yields a single empty piece rather than no pieces.
		/// </summary>
		private string _items = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string items
		{
			get { return _items; }
			set { _items = value; }
		}
		
		/// <summary>
		/// open and award are separate bools on tags 3 and 6; either one left false is simply
		/// absent from the wire.
		/// </summary>
		private bool _open = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="open", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool open
		{
			get { return _open; }
			set { _open = value; }
		}
		
		/// <summary>
		/// createTime is a long varint and is skipped when 0.
		/// </summary>
		private long _createTime = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long createTime
		{
			get { return _createTime; }
			set { _createTime = value; }
		}
		
		/// <summary>
		/// A mailType of 0 is not written and reads back as 0.
		/// </summary>
		private int _mailType;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="mailType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mailType
		{
			get { return _mailType; }
			set { _mailType = value; }
		}
		
		private bool _award = default(bool);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool award
		{
			get { return _award; }
			set { _award = value; }
		}
		
		/// <summary>
		/// title and info are on tags 7 and 8, and either one is skipped when it equals "".
		/// </summary>
		private string _title = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		
		private string _info = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string info
		{
			get { return _info; }
			set { _info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_MailInfo")]
	public class SC_MailInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each MailInfo is one tag-1 entry; an empty mailbox sends no field.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MailInfo> _mail = new global::System.Collections.Generic.List<MailInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MailInfo> mail
		{
			get { return _mail; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_MailInfo")]
	public class S_MailInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds a single mail rather than a list, and a null mail is not written. A reader that
		/// gets an empty payload is left with mail == null, so it must check before dereferencing.
		/// </summary>
		private MailInfo _mail = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MailInfo mail
		{
			get { return _mail; }
			set { _mail = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_MailState")]
	public class CS_MailState : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// mailId goes out as a varint under tag 1; 0 is skipped.
		/// </summary>
		private int _mailId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mailId
		{
			get { return _mailId; }
			set { _mailId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// mailId -1 means every mail.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_MailState")]
	public class SC_MailState : global::ProtoBuf.IExtensible
	{
		private int _mailId;
		/// <summary>
		/// Because this is TwosComplement, a mailId of -1 is written as ten bytes (nine FF bytes
		/// followed by 01) instead of one. Only 0 is the skipped default, so -1 is always sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mailId
		{
			get { return _mailId; }
			set { _mailId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_MailGetItem")]
	public class SC_MailGetItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// mailId, currency and item use tags 1, 2 and 3, and the two lists stay empty when the
		/// claim carries nothing.
		/// </summary>
		private int _mailId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mailId
		{
			get { return _mailId; }
			set { _mailId = value; }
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
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One scrolling notice; params is a '|'-separated list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="NoticeInfo")]
	public class NoticeInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// roleName and the three ints below are each skipped at their defaults of "" and 0.
		/// </summary>
		private string _roleName = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		
		private int _roleId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		/// <summary>
		/// type and subType are separate varints on tags 3 and 4, and a 0 in either one is not
		/// written.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private int _subType;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int subType
		{
			get { return _subType; }
			set { _subType = value; }
		}
		
		/// <summary>
		/// The @ is needed only because params is a C# keyword; the property name is params and the
		/// wire Name stays "params" under tag 5. An empty string is not written.
		/// </summary>
		private string _params = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="params", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string @params
		{
			get { return _params; }
			set { _params = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S_NoticeInfo")]
	public class S_NoticeInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each NoticeInfo goes out as its own tag-1 entry, and reading a message appends to this
		/// list in arrival order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<NoticeInfo> _infos = new global::System.Collections.Generic.List<NoticeInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<NoticeInfo> infos
		{
			get { return _infos; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
