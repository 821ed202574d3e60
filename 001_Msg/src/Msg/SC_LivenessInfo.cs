/*
 * Uses tags that start at 10: a repeated IntMap list livenessList (field 10), a repeated int list
 * livenessAward (field 15) and an optional int liveness (field 16). Values arriving under any
 * other tag are held in extensionObject.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SC_LivenessInfo")]
    public class SC_LivenessInfo : global::ProtoBuf.IExtensible
    {
        private readonly List<IntMap> _livenessList = new List<IntMap>();

        private readonly List<int> _livenessAward = new List<int>();

        private int _liveness;

        private global::ProtoBuf.IExtension extensionObject;

        public SC_LivenessInfo()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(10, Name = "livenessList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IntMap> livenessList
        {
            get
            {
                return this._livenessList;
            }
        }

        /// <summary>
        /// The list is not packed, so every award int is written with its own header byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name = "livenessAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> livenessAward
        {
            get
            {
                return this._livenessAward;
            }
        }

        /// <summary>
        /// Tags 1 to 15 fit a one-byte field header, but 16 shifted left by three is 128, which
        /// needs two. A liveness of 5 therefore costs three bytes, and a liveness of 0 costs none
        /// because it is the default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = "liveness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int liveness
        {
            get
            {
                return this._liveness;
            }
            set
            {
                this._liveness = value;
            }
        }
    }

}
