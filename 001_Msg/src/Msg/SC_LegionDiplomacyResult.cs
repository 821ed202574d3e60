/*
 * Protobuf-net message with a single required integer, legionId, under tag 1, and an extension
 * slot that keeps fields it does not declare.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionDiplomacyResult")]
    public class SC_LegionDiplomacyResult : IExtensible
    {
        private int _legionId;

        /// <summary>
        /// Always written, so a legionId of 0 is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"legionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int legionId
        {
            get { return _legionId; }
            set { _legionId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
