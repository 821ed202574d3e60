/*
 * Holds one repeated IntMap list, info, under field 1 of a protobuf-net message, with each entry
 * written under its own field header.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "S_RemindInfo")]
    public class S_RemindInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list exists from construction and has no setter, so it is never null; a reader
        /// simply sees it empty when no entries came.
        /// </summary>
        private readonly List<IntMap> _info = new List<IntMap>();

        private global::ProtoBuf.IExtension extensionObject;

        public S_RemindInfo()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, Name = "info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IntMap> info
        {
            get
            {
                return this._info;
            }
        }
    }

}
