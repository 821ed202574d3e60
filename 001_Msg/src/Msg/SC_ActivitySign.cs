/*
 * Has the same wire shape as SC_ActivityLogin: a required int day under field 1, then repeated
 * currency (IntMap, field 4) and item (ItemInfo, field 5), with tags 2 and 3 unused. As a result,
 * bytes written from one class parse cleanly as the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SC_ActivitySign")]
    public class SC_ActivitySign : global::ProtoBuf.IExtensible
    {
        private int _day;

        private readonly List<IntMap> _currency = new List<IntMap>();

        private readonly List<ItemInfo> _item = new List<ItemInfo>();

        private global::ProtoBuf.IExtension extensionObject;

        public SC_ActivitySign()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Required, so day is written even at 0. Unlike CS_ActivitySign.day, it has no -1 default,
        /// so its starting value is 0.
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

        [global::ProtoBuf.ProtoMember(4, Name = "currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IntMap> currency
        {
            get
            {
                return this._currency;
            }
        }

        [global::ProtoBuf.ProtoMember(5, Name = "item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemInfo> item
        {
            get
            {
                return this._item;
            }
        }
    }

}
