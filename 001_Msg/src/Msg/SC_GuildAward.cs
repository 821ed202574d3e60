/*
 * Holds an optional HeroInfo hero (field 1), an optional int heroId (field 3) and a repeated
 * ItemInfo list, item (field 4). Both optional fields are skipped on write while they equal their
 * defaults, so a reader sees the same values it would if the sender never set them. Tag 2 is
 * unused, and anything sent under it lands in extensionObject.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Msg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SC_GuildAward")]
    public class SC_GuildAward : global::ProtoBuf.IExtensible
    {
        private HeroInfo _hero;

        private int _heroId;

        private readonly List<ItemInfo> _item = new List<ItemInfo>();

        private global::ProtoBuf.IExtension extensionObject;

        public SC_GuildAward()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// default(HeroInfo) is the value a new instance already holds in _hero. Leaving hero unset
        /// therefore writes nothing, and after a read it is still that default.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(HeroInfo))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public HeroInfo hero
        {
            get
            {
                return this._hero;
            }
            set
            {
                this._hero = value;
            }
        }

        /// <summary>
        /// A heroId of 0 is never written, so it reads back exactly like a message that carried no
        /// heroId at all.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int heroId
        {
            get
            {
                return this._heroId;
            }
            set
            {
                this._heroId = value;
            }
        }

        [global::ProtoBuf.ProtoMember(4, Name = "item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemInfo> item
        {
            get
            {
                return this._item;
            }
        }
    }

}
