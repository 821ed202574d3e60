/*
 * Holds two ItemInfo lists, item (field 1) and dropItem (field 3), an IntMap list, currency (field
 * 2), and an optional int, roleLv (field 4). The members are declared out of tag order, but
 * protobuf-net writes them by tag, so the wire order is item, currency, dropItem, roleLv.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "S_RoleLevel")]
    public class S_RoleLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// item and dropItem share the ItemInfo type, and only their tags, 1 and 3, keep them apart
        /// on the wire.
        /// </summary>
        private readonly List<ItemInfo> _dropItem = new List<ItemInfo>();

        private readonly List<ItemInfo> _item = new List<ItemInfo>();

        private readonly List<IntMap> _currency = new List<IntMap>();

        private int _roleLv;

        private global::ProtoBuf.IExtension extensionObject;

        public S_RoleLevel()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Like the other lists here, dropItem is getter-only and starts empty. An empty list
        /// writes no bytes at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = "dropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemInfo> dropItem
        {
            get
            {
                return this._dropItem;
            }
        }

        [global::ProtoBuf.ProtoMember(1, Name = "item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemInfo> item
        {
            get
            {
                return this._item;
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

        /// <summary>
        /// A roleLv of 0 is never written, so a reader gets 0 both when the level was 0 and when it
        /// was left out.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "roleLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleLv
        {
            get
            {
                return this._roleLv;
            }
            set
            {
                this._roleLv = value;
            }
        }
    }

}
