/*
 * Carries a single required int, type, under field 1 of a protobuf-net message. The property
 * stores and returns the value without changing it.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CS_RoleResurgence")]
    public class CS_RoleResurgence : global::ProtoBuf.IExtensible
    {
        private int _type;

        private global::ProtoBuf.IExtension extensionObject;

        public CS_RoleResurgence()
        {
        }

        /// <summary>
        /// Gives protobuf-net a lazily created store for fields this contract does not know, so
        /// extra data from a sender survives a read followed by a write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
    }
}
