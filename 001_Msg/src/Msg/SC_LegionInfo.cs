/*
 * Protobuf-net message carrying thirteen required integers and strings, a repeated LegionEventInfo
 * list and one optional integer. Each value is tied to the peer's schema by its tag number, not by
 * where it is declared. Required fields are written on every serialize. The list and the optional
 * integer are left out when empty or 0. An extension slot keeps any undeclared fields for a round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionInfo")]
    public class SC_LegionInfo : IExtensible
    {
        private int _leginId;

        /// <summary>
        /// Varint-encoded under tag 1 and always written, even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"leginId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leginId
        {
            get { return _leginId; }
            set { _leginId = value; }
        }

        private string _name;

        /// <summary>
        /// Required strings like this one are always written as length-prefixed UTF-8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _lv;

        /// <summary>
        /// Varint sizes grow with the value: lv 10 takes one byte, exp 1000 takes two, and any
        /// negative value takes ten.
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

        /// <summary>
        /// Tag 15 identifies this list on the wire, not its place between exp and memberNum. It is
        /// readonly and never null, and deserialization appends to it.
        /// </summary>
        private readonly List<LegionEventInfo> _event = new List<LegionEventInfo>();

        [global::ProtoBuf.ProtoMember(15, Name = @"event", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LegionEventInfo> @event
        {
            get { return _event; }
        }

        private int _memberNum;

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"memberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int memberNum
        {
            get { return _memberNum; }
            set { _memberNum = value; }
        }

        private int _treasure;

        /// <summary>
        /// Tag numbers are scoped to each message, so tag 7 here is independent of any other
        /// message that also uses 7.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"treasure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int treasure
        {
            get { return _treasure; }
            set { _treasure = value; }
        }

        private string _roleName;

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }

        private string _notice;

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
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

        private int _use1Count;

        /// <summary>
        /// use1Count and use2Count are separate required integers under tags 13 and 14, each
        /// written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"use1Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int use1Count
        {
            get { return _use1Count; }
            set { _use1Count = value; }
        }

        private int _use2Count;

        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"use2Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int use2Count
        {
            get { return _use2Count; }
            set { _use2Count = value; }
        }

        /// <summary>
        /// The only optional scalar in this message: redConut 0 is not written, and a missing tag
        /// 16 reads back as 0. Every required integer above is sent even at 0.
        /// </summary>
        private int _redConut = default(int);

        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"redConut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int redConut
        {
            get { return _redConut; }
            set { _redConut = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
