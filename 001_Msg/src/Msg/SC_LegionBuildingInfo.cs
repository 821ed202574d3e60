/*
 * Protobuf-net message carrying a repeated list of LegionBuildingInfo entries under tag 1, plus an
 * extension slot that keeps undeclared fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionBuildingInfo")]
    public class SC_LegionBuildingInfo : IExtensible
    {
        private readonly List<LegionBuildingInfo> _info = new List<LegionBuildingInfo>();

        /// <summary>
        /// The property has only a getter, so callers fill the existing list rather than replacing
        /// it. Each element is written as its own tag-1 entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LegionBuildingInfo> info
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
