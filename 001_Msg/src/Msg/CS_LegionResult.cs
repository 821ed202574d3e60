/*
 * Protobuf-net message holding a single required roleId under tag 1, and an extension slot so
 * unrecognised fields round-trip.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CS_LegionResult")]
    public class CS_LegionResult : IExtensible
    {
        private int _roleId;

        /// <summary>
        /// Varint-encoded: ids from 0 to 127 take one byte, ids up to 16383 take two, and negative
        /// ones take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
