/*
 * Protobuf-net message holding an optional eventId (tag 1), repeated IntMap and ItemInfo lists
 * (tags 2 and 3) and an optional count (tag 4). An extension slot carries unknown fields through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionEventHandler")]
    public class SC_LegionEventHandler : IExtensible
    {
        private int _eventId = default(int);

        /// <summary>
        /// Optional with a default of 0, so an eventId of 0 is not written, and an absent tag reads
        /// back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int eventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }

        private readonly List<IntMap> _currency = new List<IntMap>();

        [global::ProtoBuf.ProtoMember(2, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IntMap> currency
        {
            get { return _currency; }
        }

        /// <summary>
        /// Getter-only and never null. Deserialization appends ItemInfo entries, and an empty list
        /// puts no tag 3 on the wire.
        /// </summary>
        private readonly List<ItemInfo> _item = new List<ItemInfo>();

        [global::ProtoBuf.ProtoMember(3, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemInfo> item
        {
            get { return _item; }
        }

        private int _count = default(int);

        /// <summary>
        /// Same optional rule as eventId: count 0 is omitted, while count 2 is written under tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
