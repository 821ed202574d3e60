/*
 * Matches CS_SetFormation field for field: one required FormationInfo under field 1, so either
 * class can parse the other's bytes.
 */
using System;
using ProtoBuf;

namespace Msg
{
    //设置阵型
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SC_SetFormation")]
    public class SC_SetFormation : global::ProtoBuf.IExtensible
    {
        private FormationInfo _info;

        private global::ProtoBuf.IExtension extensionObject;

        public SC_SetFormation()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The getter returns the stored reference, so edits to the returned FormationInfo change
        /// this message directly. The setter is needed only to swap in another object.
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
