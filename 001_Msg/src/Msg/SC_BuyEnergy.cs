/*
 * Holds a required int, buyCount (field 1), and a repeated IntMap list, currency (field 2). The
 * list is exposed only through a getter, so it is filled by adding items, and it starts empty
 * rather than null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SC_BuyEnergy")]
    public class SC_BuyEnergy : global::ProtoBuf.IExtensible
    {
        private int _buyCount;

        private readonly List<IntMap> _currency = new List<IntMap>();

        private global::ProtoBuf.IExtension extensionObject;

        public SC_BuyEnergy()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Always serialized because it is required: a buyCount of 0 still costs two bytes, one for
        /// the tag and one for the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buyCount
        {
            get
            {
                return this._buyCount;
            }
            set
            {
                this._buyCount = value;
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
