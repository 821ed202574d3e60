/*
 * Protobuf-net message carrying one required string, name, under tag 2, with an extension slot
 * that keeps unrecognised fields.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CS_LegionCreate")]
    public class CS_LegionCreate : IExtensible
    {
        private string _name;

        /// <summary>
        /// The tag number, not the property name, identifies this field on the wire, so it has to
        /// match the peer's schema.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
