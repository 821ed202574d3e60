/*
 * Protobuf-net message that holds a single integer, leginId. Its extension object keeps any wire
 * fields it does not declare, so they survive a round trip.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CS_LegionApply")]
    public class CS_LegionApply : IExtensible
    {
        private int _leginId;

        /// <summary>
        /// IsRequired makes tag 1 be written every time, even when leginId is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"leginId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leginId
        {
            get { return _leginId; }
            set { _leginId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
