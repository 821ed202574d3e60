/*
 * Protobuf-net message with one optional integer, buildingId, under tag 1, plus an extension slot
 * for unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CS_LegionBuildingUpgrade")]
    public class CS_LegionBuildingUpgrade : IExtensible
    {
        private int _buildingId = default(int);

        /// <summary>
        /// The field is optional and its DefaultValue is 0, so protobuf-net skips it when
        /// buildingId is 0. A reader that finds no tag 1 leaves it at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
