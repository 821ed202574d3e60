/*
 * Applies hero replies to the shared HeroData, BagData and CurrencyData stores. GetMsgCodes maps
 * thirteen codes to handlers. Most handlers decode one protobuf message and forward its hero, item
 * and currency parts. Rune inlay edits a hero's rune slots directly from the reply's itemId and
 * pos. Equip open ignores its packet and drains a queue that HeroData fills before the request.
 * Decompose and quality gain also change the hero list or quality.
 */
using UnityEngine;

public class HeroMsg : IMsgProcesser
{

    public HeroMsg()
    {

    }



    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_HERO_LIST,HeroList),
            new MsgRegistInfo(MsgCode.SC_HERO_UPGRADE_QUALITY,HeroRising),
            new MsgRegistInfo(MsgCode.SC_HERO_RUNE_INLAY,HeroRuneInlay),
            new MsgRegistInfo(MsgCode.SC_HERO_EQUIP_OPEN,HeroEquipOpen),
            new MsgRegistInfo(MsgCode.SC_HERO_ADD_EXP,HeroAddExp),
            new MsgRegistInfo(MsgCode.SC_EQUIP_STRENGTHEN,HeroEquipStrength),
            new MsgRegistInfo(MsgCode.SC_EQUIP_FORGE,HeroEquipForge),
            new MsgRegistInfo(MsgCode.SC_GEM_HERO_UPGRADE,HeroGemUpgrade),
            new MsgRegistInfo(MsgCode.SC_EQUIP_WASH, HeroEquipWash),
            new MsgRegistInfo(MsgCode.SC_GEM_INLAY, HeroGemInlay),
            new MsgRegistInfo(MsgCode.SC_SKILL_UP,HeroSkillUp),
            new MsgRegistInfo(MsgCode.SC_HERO_DECOMPOSE,HeroDecomposeHandler),
            new MsgRegistInfo(MsgCode.SC_EQUIP_ALL_UPGRADE,HeroEquipAllUpgrade),
        };
    }
    //英雄列表请求返回
    void HeroList(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_HeroList>();
        ClientDateBase.Instance().HeroData.AddHeroInfo(message.hero);
    }
    //英雄分解回调
    void HeroDecomposeHandler(Packet pack)
    {
        // The hero is removed before the bag update. The reward window then opens from newItem
        // with no check for an empty list.
        var message = pack.ReadProtobuf<Msg.SC_DecomposeHero>();
        ClientDateBase.Instance().HeroData.RemoveHero(message.heroId);
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
        UIManager.Instance.OpenUi<UI_GetItems>(UI_GetItems.Convert(message.newItem));
    }

    //英雄升品质
    void HeroRising(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_HeroQuality>();
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
        ClientDateBase.Instance().HeroData.UpdataHeroInfo__HeroQuality(message);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
    }
    //英雄镶嵌符文
    void HeroRuneInlay(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_HeroRuneInlay>();
        // The bag update at the end runs even when no hero matches heroId; only the rune slot
        // changes are skipped.
        C_HeroInFo heroInfo = ClientDateBase.Instance().HeroData.GetHeroInfoFromHeroID(message.heroId);
        if (heroInfo != null)
        {
            // itemId -1 with pos -1 clears every slot. itemId -1 with pos 3, for example, empties
            // only slot 3. Any other itemId inlays that item at pos.
            if (message.itemId == -1 && message.pos == -1)
            {
                heroInfo.RunePostionDic.Clear();
            }
            else if (message.itemId == -1 && message.pos != -1)
            {
                heroInfo.RunePostionDic.Remove(message.pos);
            }
            else
            {
                // The server item id is looked up in the Rune bag first and then in the EqpGem
                // bag. The slot stores the local Id of the item that was found.
                C_ItemInfo itemInfo = ClientDateBase.Instance().BagData.GetItemInfoByItemSeverID(UI_Enum.UIBagTypeEnum.Rune,message.itemId);
                if(itemInfo == null)
                {
                    itemInfo = ClientDateBase.Instance().BagData.GetItemInfoByItemSeverID(UI_Enum.UIBagTypeEnum.EqpGem, message.itemId);
                }
                // If neither bag holds the item, the error is logged and the method returns before
                // the bag update, so that reply's item list is not applied.
                if (itemInfo == null)
                {
                    Logger.LogError(string.Format("服务器 Item SeverID {0}  在本地数据库中找不到关联数据",message.itemId));
                    return ;
                }
                heroInfo.RunePostionDic.Add(message.pos, itemInfo.Id);
            }
            
        }

        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
    }
    //英雄装备数据返回
    void HeroEquipOpen(Packet pack)
    {
        // The packet body is not read. Every object queued in OpenEquipQueue gets its server
        // callback in dequeue order, and the queue is left empty.
        while (ClientDateBase.Instance().HeroData.OpenEquipQueue.Count > 0)
        {
            var equipObj = ClientDateBase.Instance().HeroData.OpenEquipQueue.Dequeue();

            equipObj.EquipItem_SeverCallBack();
        }
    }
    //英雄增加经验
    void HeroAddExp(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_HeroExp>();
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
        ClientDateBase.Instance().HeroData.UpdataHeroInfo__HeroExp(message);
    }
    //英雄装备强化
    void HeroEquipStrength(Packet pack)
    {
        // Currency is updated before the hero's equipment, and this reply changes no bag items.
        var message = pack.ReadProtobuf<Msg.SC_EquipUpgrade>();
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
        ClientDateBase.Instance().HeroData.UpdataHeroInfo_HeroEquip(message);
    }

    //英雄装备升品
    void HeroEquipForge(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_EquipUpgradeQuality>();
        // The hero is found by heroId and its equipment by the server equipId. That equipment
        // entry is updated in place from the reply before the bag and currency are applied.
        C_HeroInFo heroinfo = ClientDateBase.Instance().HeroData.GetHeroInfoFromHeroID(message.heroId);
        EquipInFo equipInfo = heroinfo.GetEquipInfoBySeverId(message.equip.equipId);
        equipInfo.UpdateInfoFromSever(message.equip);
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
    }

    //宝石升级
    void HeroGemUpgrade(Packet pack)
    {
        // Only currency changes on this reply; no hero or bag data is touched.
        var message = pack.ReadProtobuf<Msg.SC_GemHeroUpgrade>();
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
    }

    void HeroEquipWash(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_EquipWash>();
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
    }

    private void HeroGemInlay(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_GemInlay>();
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
    }

    void HeroSkillUp(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_SkillUpgrade>();
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
    }

    void HeroEquipAllUpgrade(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_EquipAllUpgrade>();
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
        // After the currency update, the hero found by heroId takes the whole equip list of the
        // reply through UpdateHeroEquip.
        ClientDateBase.Instance().HeroData.GetHeroInfoFromHeroID(message.heroId).UpdateHeroEquip(message.equip);
    }
}
