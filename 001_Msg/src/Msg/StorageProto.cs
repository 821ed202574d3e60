/*
 * Defines protobuf-net contracts for a string key-value store: a get request with an id and a key
 * list, a get reply with an id and a StringKV list, and a set request that carries StringKV
 * entries. The lists are get-only and filled by appending during decoding. Each class keeps
 * unrecognised fields for re-encoding.
 */
using System;

namespace Msg
{
	/// <summary>
	/// Asks for the values of keys; the reply carries the same id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_KV_Get")]
	public class CS_KV_Get : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An id of 0 is omitted on the wire but reads back as 0, so a zero id still round-trips
		/// and can match a reply whose id is also 0.
		/// </summary>
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		
		/// <summary>
		/// Each key is written as its own tag-2 string, in list order, and read back in that order.
		/// An empty list sends no keys at all.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _key = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(2, Name="key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> key
		{
			get { return _key; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SC_KV_Get")]
	public class SC_KV_Get : global::ProtoBuf.IExtensible
	{
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		
		/// <summary>
		/// Entries are appended as they are decoded. A reply with no values decodes to an empty
		/// list alongside its id.
		/// </summary>
		private readonly global::System.Collections.Generic.List<StringKV> _value = new global::System.Collections.Generic.List<StringKV>();
		[global::ProtoBuf.ProtoMember(2, Name="value", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<StringKV> value
		{
			get { return _value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CS_KV_Set")]
	public class CS_KV_Set : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This list is get-only, so add StringKV entries to it before serializing. A CS_KV_Set
		/// with no entries encodes to zero bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<StringKV> _value = new global::System.Collections.Generic.List<StringKV>();
		[global::ProtoBuf.ProtoMember(1, Name="value", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<StringKV> value
		{
			get { return _value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
