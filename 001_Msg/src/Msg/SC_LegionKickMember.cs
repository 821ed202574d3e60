/*
 * Protobuf-net message with two required integers, roleId under tag 1 and treasure under tag 7,
 * plus an extension slot for unknown fields.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionKickMember")]
    public class SC_LegionKickMember : IExtensible
    {
        private int _roleId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private int _treasure;

        /// <summary>
        /// Tag 7 is what the wire uses for treasure. Tags only need to be unique within this
        /// message, and any tag up to 15 still fits in a one-byte key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"treasure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int treasure
        {
            get { return _treasure; }
            set { _treasure = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
