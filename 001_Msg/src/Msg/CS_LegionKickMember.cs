/*
 * Protobuf-net message holding one required integer, roleId, under tag 1, with an extension slot
 * that keeps undeclared wire fields for re-serialization.
 */
using System;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CS_LegionKickMember")]
    public class CS_LegionKickMember : IExtensible
    {
        private int _roleId;

        /// <summary>
        /// Written on every serialize, including when roleId is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
