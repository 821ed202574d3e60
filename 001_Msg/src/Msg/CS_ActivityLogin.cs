/*
 * Carries a single int, day, as field 1 of a protobuf-net message. The serializer reads and writes
 * it through the day property, and any fields the class does not recognise are kept in
 * extensionObject.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CS_ActivityLogin")]
    public class CS_ActivityLogin : global::ProtoBuf.IExtensible
    {
        private int _day;

        private global::ProtoBuf.IExtension extensionObject;

        public CS_ActivityLogin()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Because day is required, it is written even when it is 0, as one tag byte followed by
        /// one zero varint byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int day
        {
            get
            {
                return this._day;
            }
            set
            {
                this._day = value;
            }
        }
    }

}
