/*
 * Protobuf-net message pairing a required integer legionId (tag 1) with a required string
 * legionName (tag 2), plus an extension slot that keeps unknown fields.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionAddNotice")]
    public class SC_LegionAddNotice : IExtensible
    {
        private int _legionId;

        /// <summary>
        /// Both members are required, so each is written on every serialize, even when legionId is
        /// 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"legionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int legionId
        {
            get { return _legionId; }
            set { _legionId = value; }
        }

        private string _legionName;

        /// <summary>
        /// Encoded as a length-prefixed UTF-8 string under tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"legionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string legionName
        {
            get { return _legionName; }
            set { _legionName = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
