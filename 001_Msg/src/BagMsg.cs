/*
 * Turns the server's item replies for bag contents, item use, compounding, gem resolving and gem
 * upgrading into updates of the shared ClientDateBase instance. GetMsgCodes pairs each message
 * code with one handler. Each handler reads its own protobuf body from the packet, then pushes the
 * item list, and the currency where the reply carries it, into BagData and CurrencyData.
 * Compounding may also add a hero and open the reward window.
 */
using UnityEngine;

public class BagMsg : IMsgProcesser
{
    public BagMsg()
    {

    }

    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_ITEM_PACK,GetBagData),
            new MsgRegistInfo(MsgCode.SC_ITEM_USE,ItemUse),
            new MsgRegistInfo(MsgCode.SC_ITEM_COMPOUND,ItemCompound),
            new MsgRegistInfo(MsgCode.SC_GEM_RESOLVE,Gemresolve),
            new MsgRegistInfo(MsgCode.SC_GEM_UPGRADE,GemUpgrade),
        };
    }

    //  获得背包数据
    void GetBagData(Packet pack)
    {
        Msg.SC_ItemPack message = pack.ReadProtobuf<Msg.SC_ItemPack>();
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
    }

    void ItemUse(Packet pack)
    {
        Msg.SC_ItemUse message = pack.ReadProtobuf<Msg.SC_ItemUse>();
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
    }

    void ItemCompound(Packet pack)
    {
        Msg.SC_ItemCompound message = pack.ReadProtobuf<Msg.SC_ItemCompound>();
        // If the reply carries a hero, the hero goes into HeroData and currency is left alone;
        // otherwise only currency is updated. The item list is applied after either branch.
        if (message.hero != null)
        {
            ClientDateBase.Instance().HeroData.AddHeroInfo(message.hero);
        }
        else
        {
            ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
        }

        ClientDateBase.Instance().BagData.UpdateBagData(message.item);

        // The reward window opens only for a non-null, non-empty newItem list, so a compound with
        // no new items shows nothing.
        if (message.newItem != null && message.newItem.Count > 0)
        {
            UIManager.Instance.OpenUi<UI_GetItems>(UI_GetItems.Convert(message.newItem));
        }
    }

    void Gemresolve(Packet pack)
    {
        var msg = pack.ReadProtobuf<Msg.SC_GemResolve>();
        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
    }

    void GemUpgrade(Packet pack)
    {
        Msg.SC_GemUpgrade message = pack.ReadProtobuf<Msg.SC_GemUpgrade>();
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
    }
}
