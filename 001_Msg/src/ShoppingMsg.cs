/*
 * Turns shop and payment replies into client state and reward pop-ups. Each handler decodes its
 * message and then updates the bag, shop, currency, VIP or recharge stores. Where a gain is shown,
 * it is the server's new total minus the value the client still holds, so the pop-up is built
 * before the matching store is overwritten. Purchase replies end with a shop refresh. The
 * client-pay reply consumes the queue of pending purchases kept in TotalShopData.
 */
using System.Collections.Generic;
using Msg;
using ProtoBuf;
using UnityEngine;
using System.Text;
using System;
using Object = System.Object;

/// <summary>
/// 消息回调
/// </summary>
public class ShoppingMsg : IMsgProcesser
{
    public ShoppingMsg()
    {
     
    }

    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_SHOP_LIST, ShopList),
            new MsgRegistInfo(MsgCode.SC_SHOP_BUY, ShopBuy),
            new MsgRegistInfo(MsgCode.SC_DUPLICATE_PAY_COUNT, ShopDuplicateTimes),
            new MsgRegistInfo(MsgCode.SC_ROLE_BUY_ENERGY, ShopEnergy),
            new MsgRegistInfo(MsgCode.SC_PAY_BUY_SHOP, ShopRMB_Item),
            new MsgRegistInfo(MsgCode.SC_GetMonth_Lif_AWARD, ShopRMB_GetLifeMonthCard_Reward),
            new MsgRegistInfo(MsgCode.SC_PAY_CLIENT_BUY_SHOP, ShopRMB_password),
        };
    }

    void ShopList(Packet pack)
    {
        SC_ShopItems msg = pack.ReadProtobuf<SC_ShopItems>();
        ClientDateBase.Instance().TotalShopData.GetShopData(msg.shopId).Update(msg);
        // The shop is chosen by the message's shopId. For shop 4 the event is dispatched only
        // after Update, so listeners see the new list.
        if(msg.shopId == 4)
            UIEventManager.DispatchEvent(UIDefine.Event_OpenArmyShop,null);
    }

    void ShopBuy(Packet pack)
    {
        SC_ShopBuy msg = pack.ReadProtobuf<SC_ShopBuy>();
        int itemDataId = -1;
        // Only the first item sets itemDataId. If the list is empty, it stays at -1.
        if (msg.item.Count > 0 && msg.item[0] != null)
        {
            itemDataId = msg.item[0].itemDataId;

            //获得物品UI显示  
            // Each gain is the new total minus what the bag holds now, so this must run before
            // UpdateBagData. For example, a total of 12 with 10 held shows 2.
            List<ItemInfo> itemInfos = new List<ItemInfo>();
            for (int i = 0; i < msg.item.Count; i++)
            {
                ItemInfo it = new ItemInfo()
                {
                    itemDataId = msg.item[i].itemDataId,
                    itemId = msg.item[i].itemId,
                    itemNum = msg.item[i].itemNum - ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(msg.item[i].itemDataId)
                };
                itemInfos.Add(it);
            }
            UIManager.Instance.OpenUi<UI_GetItems>(UI_GetItems.Convert(itemInfos));
        }

        //数据更新
        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
        // The props shop skips the per-shop bought update. The itemDataId passed here is -1 when
        // the reply had no items.
        if (msg.shopId != Client_Define.ShopID_Props)
            ClientDateBase.Instance().TotalShopData.UpdateShopDataAfterBought(msg.shopId, itemDataId);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);


        // The refresh runs after the bag, shop and currency data have all been updated.
        ClientSystem.Instance.GetSystem<System_Shop>().RefeshAfterShopping(msg.shopId);
    }

    

    void ShopDuplicateTimes(Packet pack)
    {
        SC_AreaPayCount msg = pack.ReadProtobuf<SC_AreaPayCount>();
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
    }

    void ShopEnergy(Packet pack)
    {
        SC_RoleResurgence msg = pack.ReadProtobuf<SC_RoleResurgence>();
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
        ClientDateBase.Instance().PlayerInfoData.UpdateBuyStrengthTime(msg);

        // The strength pop-up shows Key from the purchase-price row for strength, not an amount
        // taken from the reply.
        UI_struct.Map d = SingletonGeneric<ResMan>.Instance.LoadCSV_PurchasePrice((int)DataBaseSpace.CurrencyEnum.Strength);
        UIManager.Instance.OpenUi<UI_GetCoin>((int)DataBaseSpace.CurrencyEnum.Strength, d.Key);

    }

    void ShopRMB_Item(Packet pack)
    {
        SC_ShopPayBuy msg = pack.ReadProtobuf<SC_ShopPayBuy>();
        ClientDateBase.Instance().RechargeData.MonthDate = msg.monthDate;

        ClientDateBase.Instance()._VipData.Update_PlayerVipInfo(msg);

        // The paid amount is added to both the day and week totals, so a repeated reply adds it
        // again.
        ClientDateBase.Instance().ActivityData.WelfareRechargeData.DayPayNum += msg.payNum;
        ClientDateBase.Instance().ActivityData.WelfareRechargeData.WeekPayNum += msg.payNum;

        if (msg.type == Client_Define.UIRecharge_Life_type)
        {
            ClientDateBase.Instance().RechargeData.Lifelong = true;
        }

        if (msg.currency.Count > 0)
        {
            // Only the first currency entry is shown. For example, a new total of 500 with 300
            // held gives 200. The value must be read before UpdateCurrency below.
            int getValue = msg.currency[0].value - ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(msg.currency[0].key);

            UIManager.Instance.OpenUi<UI_GetCoin>(msg.currency[0].key, getValue);
        }
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
    }

    void ShopRMB_GetLifeMonthCard_Reward(Packet pack)
    {
        SC_ShopPayAward msg = pack.ReadProtobuf<SC_ShopPayAward>();

        // Item ids other than the month and lifelong types leave both award flags unchanged.
        switch (msg.itemId)
        {
            case Client_Define.UIRecharge_Month_type:
                ClientDateBase.Instance().RechargeData.MonthAward = true;
                break;
            case Client_Define.UIRecharge_Life_type:
                ClientDateBase.Instance().RechargeData.LifelongAward = true;
                break;
        }


        if (msg.currency.Count > 0)
        {
            // Uses the same gain rule as the pay reply: the new total minus the held value,
            // computed before the store is overwritten.
            int getValue = msg.currency[0].value - ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(msg.currency[0].key);

            UIManager.Instance.OpenUi<UI_GetCoin>(msg.currency[0].key, getValue);
        }
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);


    }

    void ShopRMB_password(Packet pack)
    {
        SC_ClientShopPayBuy msg = pack.ReadProtobuf<SC_ClientShopPayBuy>();
        // Each reply consumes the oldest queued purchase. If the queue is empty, the reply is
        // ignored.
        if (ClientDateBase.Instance().TotalShopData.BuyDiamondQueue.Count > 0)
        {
            PluginMan.Instance.BuyItem(ClientDateBase.Instance().TotalShopData.BuyDiamondQueue.Dequeue(), msg.item);
        }
    }
}
