/*
 * Pairs a required int, day (field 1), with two repeated lists: currency of IntMap (field 4) and
 * item of ItemInfo (field 5). No member uses tags 2 or 3, so data that arrives under them is kept
 * in extensionObject rather than dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SC_ActivityLogin")]
    public class SC_ActivityLogin : global::ProtoBuf.IExtensible
    {
        private int _day;

        /// <summary>
        /// The list is readonly and created up front, so it is never null. protobuf-net fills it by
        /// adding to this same instance, and since there is no setter, callers add to it as well.
        /// </summary>
        private readonly List<IntMap> _currency = new List<IntMap>();

        private readonly List<ItemInfo> _item = new List<ItemInfo>();

        private global::ProtoBuf.IExtension extensionObject;

        public SC_ActivityLogin()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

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
