/*
 * Carries one optional int, day, as field 1 of a protobuf-net message. For this field, -1 rather
 * than 0 stands for an absent value.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CS_ActivitySign")]
    public class CS_ActivitySign : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This -1 initializer must match the DefaultValue below. protobuf-net skips writing a
        /// value equal to the default, and a reader that finds no field 1 keeps the initializer's
        /// -1, so a day of -1 round-trips as absence.
        /// </summary>
        private int _day = -1;

        private global::ProtoBuf.IExtension extensionObject;

        public CS_ActivitySign()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(-1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
