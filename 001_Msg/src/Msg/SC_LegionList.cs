/*
 * Protobuf-net message carrying a repeated list of LegionInfo entries under tag 1, with an
 * extension slot that keeps undeclared fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionList")]
    public class SC_LegionList : IExtensible
    {
        /// <summary>
        /// Never null; entries read from the wire are appended, and an empty list writes nothing.
        /// </summary>
        private readonly List<LegionInfo> _info = new List<LegionInfo>();

        [global::ProtoBuf.ProtoMember(1, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LegionInfo> info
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
