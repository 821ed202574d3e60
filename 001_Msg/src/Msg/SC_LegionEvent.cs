/*
 * Protobuf-net message with a required LegionEventInfo (tag 1), a repeated IntMap list (tag 2) and
 * an extension slot for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionEvent")]
    public class SC_LegionEvent : IExtensible
    {
        private LegionEventInfo _event;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"event", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LegionEventInfo @event
        {
            get { return _event; }
            set { _event = value; }
        }

        /// <summary>
        /// Never null; each entry is written as its own tag-2 item, and incoming items are
        /// appended.
        /// </summary>
        private readonly List<IntMap> _currency = new List<IntMap>();

        [global::ProtoBuf.ProtoMember(2, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IntMap> currency
        {
            get { return _currency; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
