/*
 * Keeps a registry of shop components keyed by an integer shop type and feeds them item lists from
 * the client database. A component must be registered before UpdateShowShop or RefeshAfterShopping
 * can reach it, and calls for an unregistered type log a warning and skip it. ResetSystem empties
 * the registry, so shops must register again afterwards.
 */
using System.Collections.Generic;
using System;
using Msg;

public class System_Shop : ISystem
{
    Dictionary<int, IShopComponent> shopDictionary = new Dictionary<int, IShopComponent>();

    public System_Shop()
    {
        
    }

    /// <summary>
    /// A second registration for a type that is still present is ignored with a warning, and the
    /// first component stays.
    /// </summary>
    public void RegisterShop(int shopType, IShopComponent shop)
    {
        if (!shopDictionary.ContainsKey(shopType))
        {
            shopDictionary.Add(shopType, shop);
        }
        else
        {
            Logger.LogWarn(string.Format("商店类型{0} 尚未取消注册 重复注册", shopType));
        }
    }

    /// <summary>
    /// Removal goes by key only and does not compare the shop argument.
    /// </summary>
    public void RemoveShop(int shopType, IShopComponent shop)
    {
        if (shopDictionary.ContainsKey(shopType))
        {
            shopDictionary.Remove(shopType);
        }
        else
        {
            Logger.LogWarn(string.Format("商店类型{0} 尚未注册 取缔一个尚未注册的商店", shopType));
        }
    }

    private bool TryGetShop(int shopType)
    {
        bool result = shopDictionary.ContainsKey(shopType);
        if (result == false)
        {
            Logger.LogWarn(string.Format("正在调用一个尚未注册的商店类型  {0} " , shopType));
        }
        return result;
    }

    //获取数据库 商店数据 传给商店 界面 显示
    public void UpdateShowShop(int ShopType, params object[] objects)
    {
        
        if (TryGetShop(ShopType))
        {
            List<ShopItemCVO> itemlist = null;
            // Chapter shops are filtered by a boss id passed as objects[0]. A missing or non-int
            // argument throws, is logged and leaves itemlist null, so the method returns below.
            if (ShopType == Client_Define.ShopID_Chapter)
            {
                try
                {
                    int bossId = (int)objects[0];
                    itemlist = ClientDateBase.Instance().TotalShopData.FliterChapterShopDataByClientAble(bossId);
                   
                }catch (Exception e)
                {
                    Logger.LogError(e.Message);
                }
            }
            else
            {
                itemlist = ClientDateBase.Instance().TotalShopData.GetShopData(ShopType).ShopItemList;

            }
            if (itemlist == null)
            {
                Logger.LogError("shop data is null");
                return;
            }
            shopDictionary[ShopType].UpdateShow(itemlist);
        }
    }

    public void RefeshAfterShopping(int ShopType)
    {
        if (TryGetShop(ShopType))
        {
            shopDictionary[ShopType].RefeshAfterShopping();
        }
        else
        {
            // With no shop of this type registered, a purchase refresh falls back to refreshing
            // the bag, but only while the bag UI is open.
            if (UIManager.Instance.GetUi<UI_Bag>().GetUiState() == UIState.Opening)
            { UIEventManager.DispatchEvent(UIDefine.Event_UIBag_RefreshBag); }
        }

    }

    public void ResetSystem()
    {
        shopDictionary.Clear();
    }
}
