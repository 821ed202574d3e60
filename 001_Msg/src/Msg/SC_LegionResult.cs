/*
 * Protobuf-net message with a required roleId (tag 1), an optional LegionMemberInfo (tag 2) and an
 * optional LegionEventInfo (tag 3), plus an extension slot for unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionResult")]
    public class SC_LegionResult : IExtensible
    {
        private int _roleId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// Defaults to null, and when null, tag 2 is left out. A reader that finds no tag 2 leaves
        /// info null, so consumers have to allow for a missing member record.
        /// </summary>
        private LegionMemberInfo _info = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public LegionMemberInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        private LegionEventInfo _event = null;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"event", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public LegionEventInfo @event
        {
            get { return _event; }
            set { _event = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
