/*
 * Protobuf-net message holding a repeated list of LegionMemberInfo entries under tag 1, with an
 * extension slot for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionApplyList")]
    public class SC_LegionApplyList : IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the list is never null. Deserialization appends into
        /// it, and an empty list writes nothing.
        /// </summary>
        private readonly List<LegionMemberInfo> _info = new List<LegionMemberInfo>();

        [global::ProtoBuf.ProtoMember(1, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LegionMemberInfo> info
        {
            get { return _info; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
