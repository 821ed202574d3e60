/*
 * Protobuf-net message with two optional integers, dataEventId (tag 1) and dataEventNum (tag 2),
 * plus an extension slot for unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CS_LegionEvent")]
    public class CS_LegionEvent : IExtensible
    {
        private int _dataEventId = default(int);

        /// <summary>
        /// With DefaultValue 0 and IsRequired false, a zero is not written at all, so a receiver
        /// cannot tell 0 from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dataEventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dataEventId
        {
            get { return _dataEventId; }
            set { _dataEventId = value; }
        }

        private int _dataEventNum = default(int);

        /// <summary>
        /// The same rule applies here: dataEventNum 3 is sent, while dataEventNum 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dataEventNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dataEventNum
        {
            get { return _dataEventNum; }
            set { _dataEventNum = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
