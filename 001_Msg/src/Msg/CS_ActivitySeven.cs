/*
 * Carries one required int, rewardId, as field 1 of a protobuf-net message. The class only stores
 * the id and checks no range on it.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CS_ActivitySeven")]
    public class CS_ActivitySeven : global::ProtoBuf.IExtensible
    {
        private int _rewardId;

        private global::ProtoBuf.IExtension extensionObject;

        public CS_ActivitySeven()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// TwosComplement is plain varint coding, so a small positive rewardId costs one byte on
        /// the wire and any negative one costs ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "rewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rewardId
        {
            get
            {
                return this._rewardId;
            }
            set
            {
                this._rewardId = value;
            }
        }
    }

}
