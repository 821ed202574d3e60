/*
 * Carries one FormationInfo under field 1 of a protobuf-net message and adds nothing to the object
 * it wraps.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CS_SetFormation")]
    public class CS_SetFormation : global::ProtoBuf.IExtensible
    {
        private FormationInfo _info;

        private global::ProtoBuf.IExtension extensionObject;

        public CS_SetFormation()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The getter returns the stored reference itself, so edits made to the returned
        /// FormationInfo show up in this message without a call to the setter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FormationInfo info
        {
            get
            {
                return this._info;
            }
            set
            {
                this._info = value;
            }
        }
    }
}
