/*
 * Protobuf-net message carrying a repeated list of LegionDiplomacyInfo entries under tag 1, plus
 * an extension slot for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionDiplomacyList")]
    public class SC_LegionDiplomacyList : IExtensible
    {
        /// <summary>
        /// Allocated once and exposed without a setter, so it is never null. An empty list puts
        /// nothing on the wire.
        /// </summary>
        private readonly List<LegionDiplomacyInfo> _info = new List<LegionDiplomacyInfo>();

        [global::ProtoBuf.ProtoMember(1, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LegionDiplomacyInfo> info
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
