/*
 * Carries one required string, cmd, as field 1 of a protobuf-net message. The class stores the
 * text as given and does not parse it.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GmCmd")]
    public class GmCmd : global::ProtoBuf.IExtensible
    {
        private string _cmd;

        private global::ProtoBuf.IExtension extensionObject;

        public GmCmd()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A string with DataFormat.Default is written by protobuf-net as a length prefix followed
        /// by its UTF-8 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "cmd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cmd
        {
            get
            {
                return this._cmd;
            }
            set
            {
                this._cmd = value;
            }
        }
    }

}
