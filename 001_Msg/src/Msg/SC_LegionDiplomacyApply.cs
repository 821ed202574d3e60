/*
 * Protobuf-net message with two required varint integers, legionId (tag 1) and type (tag 2). An
 * extension slot carries undeclared fields through a round trip.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionDiplomacyApply")]
    public class SC_LegionDiplomacyApply : IExtensible
    {
        private int _legionId;

        /// <summary>
        /// Required, so it is written on every serialize, even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"legionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int legionId
        {
            get { return _legionId; }
            set { _legionId = value; }
        }

        private int _type;

        /// <summary>
        /// Tag 2 is what the wire format matches on, not the name type.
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
