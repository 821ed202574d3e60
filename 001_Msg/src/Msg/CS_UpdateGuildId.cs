/*
 * Carries one required long, guildId, as field 1 of a protobuf-net message.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CS_UpdateGuildId")]
    public class CS_UpdateGuildId : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Stored as a 64-bit long and sent as a TwosComplement varint. For example, an id of 300
        /// takes two bytes, and any negative id takes ten.
        /// </summary>
        private long _guildId;

        private global::ProtoBuf.IExtension extensionObject;

        public CS_UpdateGuildId()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long guildId
        {
            get
            {
                return this._guildId;
            }
            set
            {
                this._guildId = value;
            }
        }
    }

}
