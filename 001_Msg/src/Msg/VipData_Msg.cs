/*
 * Defines protobuf-net message contracts that carry VIP-related values as plain data: counters and
 * times as 32-bit integers, currency entries as IntMap, and granted items as ItemInfo. Each class
 * keeps backing fields behind properties tagged with ProtoMember numbers. Those numbers identify
 * each field on the wire, not the property order or names, so both sides agree only while they
 * stay unchanged. Collections are created in their field initializers and have no setters, so
 * protobuf-net fills them in place while decoding, and they are empty rather than null when the
 * field is absent. Every class keeps an extension object for fields the contract does not declare.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;

namespace Msg
{
    #region VipMsg

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_VipMoneyTree")]
    public partial class SC_VipMoneyTree : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Parameterless constructor that protobuf-net uses to create the instance before it
        /// assigns the decoded fields.
        /// </summary>
        public SC_VipMoneyTree() { }

        private int _freeNum;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is 0. TwosComplement encodes
        /// it as a plain varint, so a negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"freeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int freeNum
        {
            get { return _freeNum; }
            set { _freeNum = value; }
        }
        private int _payNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"payNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int payNum
        {
            get { return _payNum; }
            set { _payNum = value; }
        }
        private int _godGiveNum;
        /// <summary>
        /// Tag 4 follows tag 2 and this contract declares no tag 3, so a value sent with tag 3 goes
        /// to the extension object instead of a property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"godGiveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int godGiveNum
        {
            get { return _godGiveNum; }
            set { _godGiveNum = value; }
        }
        private int _godGiveTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"godGiveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int godGiveTime
        {
            get { return _godGiveTime; }
            set { _godGiveTime = value; }
        }
        /// <summary>
        /// The list is built once per instance and decoding appends each repeated entry to it. It
        /// is not required, so an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
        [global::ProtoBuf.ProtoMember(6, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IntMap> currency
        {
            get { return _currency; }
        }

        private int _coin;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        private int _godCoin;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"godCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int godCoin
        {
            get { return _godCoin; }
            set { _godCoin = value; }
        }
        /// <summary>
        /// Holds fields read from the input that have no matching ProtoMember, so they survive a
        /// decode followed by a re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible member. Extensible.GetExtensionObject creates the store in
        /// extensionObject only when createIfMissing is true, and otherwise may return null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_VipDiamondInfo")]
    public partial class SC_VipDiamondInfo : global::ProtoBuf.IExtensible
    {
        public SC_VipDiamondInfo() { }

        private int _curNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"curNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curNum
        {
            get { return _curNum; }
            set { _curNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_VipDiamond")]
    public partial class SC_VipDiamond : global::ProtoBuf.IExtensible
    {
        public SC_VipDiamond() { }

        private int _curNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"curNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curNum
        {
            get { return _curNum; }
            set { _curNum = value; }
        }
        private int _diamondNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"diamondNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamondNum
        {
            get { return _diamondNum; }
            set { _diamondNum = value; }
        }
   
        /// <summary>
        /// This is a single embedded IntMap rather than a list, unlike currency in the other
        /// contracts. It stays null until it is assigned or decoded.
        /// </summary>
        private IntMap _currency;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public IntMap currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SC_VipGift")]
    public partial class SC_VipGift : global::ProtoBuf.IExtensible
    {
        public SC_VipGift() { }

        private int _nextVipLv;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nextVipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nextVipLv
        {
            get { return _nextVipLv; }
            set { _nextVipLv = value; }
        }
        private readonly global::System.Collections.Generic.List<IntMap> _currency = new global::System.Collections.Generic.List<IntMap>();
        [global::ProtoBuf.ProtoMember(4, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IntMap> currency
        {
            get { return _currency; }
        }
        /// <summary>
        /// Item grants are decoded as repeated ItemInfo entries at tag 5, next to the currency list
        /// at tag 4.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemInfo> _item = new global::System.Collections.Generic.List<ItemInfo>();
        [global::ProtoBuf.ProtoMember(5, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemInfo> item
        {
            get { return _item; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}
