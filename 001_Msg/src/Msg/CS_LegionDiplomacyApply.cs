/*
 * Protobuf-net message pairing two required integers, legionId under tag 1 and type under tag 2,
 * both varint-encoded. An extension slot keeps unknown fields for a round trip.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CS_LegionDiplomacyApply")]
    public class CS_LegionDiplomacyApply : IExtensible
    {
        private int _legionId;

        /// <summary>
        /// TwosComplement is plain varint, so a negative legionId takes ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"legionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int legionId
        {
            get { return _legionId; }
            set { _legionId = value; }
        }

        private int _type;

        /// <summary>
        /// Always written, even when type is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
