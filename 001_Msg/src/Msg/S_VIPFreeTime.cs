/*
 * Carries one optional int, vipLv, under field 1 of a protobuf-net message.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "S_VIPFreeTime")]
    public class S_VIPFreeTime : global::ProtoBuf.IExtensible
    {
        private int _vipLv;

        private global::ProtoBuf.IExtension extensionObject;

        public S_VIPFreeTime()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// With a default of 0, a message whose vipLv is 0 serializes to zero bytes, and reading
        /// zero bytes yields vipLv 0. A value of 3 costs two bytes: the tag plus the varint.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vipLv
        {
            get
            {
                return this._vipLv;
            }
            set
            {
                this._vipLv = value;
            }
        }
    }

}
