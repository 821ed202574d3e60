/*
 * Protobuf-net message carrying one required string, notice, under tag 1, with an extension slot
 * that keeps fields it does not declare.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CS_LegionEditNotice")]
    public class CS_LegionEditNotice : IExtensible
    {
        private string _notice;

        /// <summary>
        /// DataFormat.Default writes the string as length-prefixed UTF-8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
