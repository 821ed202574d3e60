/*
 * Protobuf-net message with three optional integers, buildingId (tag 1), buildingLv (tag 2) and
 * treasure (tag 5), and an extension slot for unknown fields. Each defaults to 0 and is left off
 * the wire when it equals 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_LegionBuildingUpgrade")]
    public class SC_LegionBuildingUpgrade : IExtensible
    {
        private int _buildingId = default(int);

        /// <summary>
        /// A reader that sees no tag 1 keeps buildingId at its initial 0, so absent and zero read
        /// back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        private int _buildingLv = default(int);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"buildingLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buildingLv
        {
            get { return _buildingLv; }
            set { _buildingLv = value; }
        }

        private int _treasure = default(int);

        /// <summary>
        /// Tag numbers need not be consecutive; tag 5 is what identifies treasure. Renumbering it
        /// would stop a peer that reads tag 5 as treasure from matching it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"treasure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int treasure
        {
            get { return _treasure; }
            set { _treasure = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
