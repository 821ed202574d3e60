/*
 * Protobuf-net message holding a repeated list of IntMap entries under tag 4, along with an
 * extension slot that keeps unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionCreate")]
    public class SC_LegionCreate : IExtensible
    {
        /// <summary>
        /// Never null; on deserialize, incoming entries are appended to this list.
        /// </summary>
        private readonly List<IntMap> _currency = new List<IntMap>();

        [global::ProtoBuf.ProtoMember(4, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
