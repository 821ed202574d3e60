/*
 * Protobuf-net message with one required integer, legionId, under tag 1, and an extension slot for
 * fields this class does not declare.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CS_LegionDiplomacyResult")]
    public class CS_LegionDiplomacyResult : IExtensible
    {
        private int _legionId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"legionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int legionId
        {
            get { return _legionId; }
            set { _legionId = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Hands the stored extension object to protobuf-net, which creates it when createIfMissing
        /// is true and none exists yet.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
