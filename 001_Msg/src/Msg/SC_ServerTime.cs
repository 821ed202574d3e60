/*
 * Carries one optional long, time, under field 1 of a protobuf-net message.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SC_ServerTime")]
    public class SC_ServerTime : global::ProtoBuf.IExtensible
    {
        private long _time;

        private global::ProtoBuf.IExtension extensionObject;

        public SC_ServerTime()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Because the default is 0, a time of 0 is never written, and an empty message reads back
        /// as time 0. Any other value goes out with its tag as a TwosComplement varint.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long time
        {
            get
            {
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }
    }

}
