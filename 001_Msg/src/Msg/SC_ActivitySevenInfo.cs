/*
 * Holds two repeated fields: rewardId, a list of ints under field 1, and conditionCurValue, a list
 * of IntMap under field 2. The lists are separate on the wire, and nothing in the class links an
 * entry in one to an entry in the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SC_ActivitySevenInfo")]
    public class SC_ActivitySevenInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is getter-only and never null. Merging a message into an object that already
        /// holds entries appends to them rather than replacing them.
        /// </summary>
        private readonly List<int> _rewardId = new List<int>();

        private readonly List<IntMap> _conditionCurValue = new List<IntMap>();

        private global::ProtoBuf.IExtension extensionObject;

        public SC_ActivitySevenInfo()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }


        [global::ProtoBuf.ProtoMember(1, Name = "rewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> rewardId
        {
            get
            {
                return this._rewardId;
            }
        }

        [global::ProtoBuf.ProtoMember(2, Name = "conditionCurValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IntMap> conditionCurValue
        {
            get
            {
                return this._conditionCurValue;
            }
        }
    }

}
