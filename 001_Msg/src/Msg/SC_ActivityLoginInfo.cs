/*
 * Holds a repeated int list, day, as field 1 of a protobuf-net message. An empty list writes
 * nothing, so a reader cannot tell an empty list from an absent one.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SC_ActivityLoginInfo")]
    public class SC_ActivityLoginInfo : global::ProtoBuf.IExtensible
    {
        private readonly List<int> _day = new List<int>();

        private global::ProtoBuf.IExtension extensionObject;

        public SC_ActivityLoginInfo()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Without IsPacked, each int gets its own tag. Three entries therefore cost three tag
        /// bytes plus their varints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = "day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> day
        {
            get
            {
                return this._day;
            }
        }
    }

}
