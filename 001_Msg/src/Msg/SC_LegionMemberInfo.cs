/*
 * Protobuf-net message holding a repeated list of LegionMemberInfo entries under tag 1, plus an
 * extension slot for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionMemberInfo")]
    public class SC_LegionMemberInfo : IExtensible
    {
        private readonly List<LegionMemberInfo> _info = new List<LegionMemberInfo>();

        /// <summary>
        /// Only a getter: callers add to the existing list, and deserialization appends to it
        /// rather than replacing it.
        /// </summary>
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
