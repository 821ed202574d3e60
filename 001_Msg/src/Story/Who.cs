/*
 * Describes a story participant as a protobuf-net message. Field 1, name, is required, field 2,
 * prefab, defaults to empty, and field 3, create, defaults to true. Each DefaultValue attribute
 * matches its field initialiser, so an unset optional field keeps the same value whether the
 * object was built in code or deserialised. The IExtensible member keeps unrecognised fields in
 * extensionObject.
 */
using System;
using UnityEngine;
using ProtoBuf;
using System.ComponentModel;

namespace Story
{
  [Serializable, ProtoContract(Name = @"Who")]
  public class Who : global::ProtoBuf.IExtensible
  {
    public Who() { }

    private string _name;
    [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _prefab = string.Empty;
    [DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name = @"prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string prefab
    {
      get { return _prefab; }
      set { _prefab = value; }
    }
    private bool _create = true;
    [DefaultValue(true)]
    [ProtoMember(3, IsRequired = false, Name = @"create", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool create
    {
      get { return _create; }
      set { _create = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
