/*
 * Shares field 1, a required int type, with CS_RoleResurgence, and adds a repeated IntMap list,
 * currency, as field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
 

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SC_RoleResurgence")]
    public class SC_RoleResurgence : global::ProtoBuf.IExtensible
    {
        private int _type;

        /// <summary>
        /// The list is readonly and non-null from construction. An empty currency list puts no
        /// bytes on the wire, so only type is sure to be present.
        /// </summary>
        private readonly List<IntMap> _currency = new List<IntMap>();

        private global::ProtoBuf.IExtension extensionObject;

        public SC_RoleResurgence()
        {
        }

        /// <summary>
        /// With createIfMissing false, this returns null until some unknown field has been read
        /// into the message.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [global::ProtoBuf.ProtoMember(2, Name = "currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IntMap> currency
        {
            get
            {
                return this._currency;
            }
        }
    }

}
