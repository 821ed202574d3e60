/*
 * Protobuf-net message carrying eight required integers, an optional LegionEventInfo and a
 * repeated IntMap list, plus an extension slot for unknown fields. Tag numbers run 1 to 5, then 10
 * to 12, then 15 and 16. Only these numbers, not declaration order or names, decide how fields
 * match on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionDonate")]
    public class SC_LegionDonate : IExtensible
    {
        private int _type;

        /// <summary>
        /// Every member from tag 1 to tag 12 is required, so all eight are written on each
        /// serialize, even when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _useCount;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"useCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int useCount
        {
            get { return _useCount; }
            set { _useCount = value; }
        }

        private int _lv;

        /// <summary>
        /// Varint-encoded: for example, lv 5 takes one byte and exp 200 takes two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        private int _exp;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private int _treasure;

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"treasure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int treasure
        {
            get { return _treasure; }
            set { _treasure = value; }
        }

        private int _contribute;

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int contribute
        {
            get { return _contribute; }
            set { _contribute = value; }
        }

        private int _position;

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        private int _exploit;

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"exploit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exploit
        {
            get { return _exploit; }
            set { _exploit = value; }
        }

        private LegionEventInfo _event = null;

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"event", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public LegionEventInfo @event
        {
            get { return _event; }
            set { _event = value; }
        }

        /// <summary>
        /// Readonly and preallocated, so currency is never null. Deserialization appends entries,
        /// and an empty list writes nothing.
        /// </summary>
        private readonly List<IntMap> _currency = new List<IntMap>();

        [global::ProtoBuf.ProtoMember(16, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
