/*
 * Queries over shop item rows: a lookup by shop and item id, and a cached list of all items in one
 * shop.
 */
using System.Collections.Generic;

public class ShopItemCTable: BaseTable<ShopItemCVO>
{
    //缓存点
    Dictionary<int, List<ShopItemCVO>> shopCacheDic = new Dictionary<int, List<ShopItemCVO>>();

    /// <summary>
    /// Linear scan that returns the first row whose ShopId and ItemId both match, or null when none
    /// does.
    /// </summary>
    public ShopItemCVO GetMultipleKey__ShopID_ItemId(int shopId, int itemID)
    {
        for (int i = 0; i < dataList.Count; i ++)
        {
            if (dataList[i].GetMultipleKey__ShopID_ItemId(shopId, itemID))
            {
                return dataList[i];
            }
        }
        return null;
    }

    public List<ShopItemCVO> GetShopType__TotalShopList(int shopType)
    {
        // The parameter is compared against ShopId. Each key's list, even an empty one, is built
        // once and then shared by later calls.
        if (shopCacheDic.ContainsKey(shopType))
        {
            return shopCacheDic[shopType];
        }
        List<ShopItemCVO> tempList = new List<ShopItemCVO>();

        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].ShopId == shopType)
            {
                tempList.Add(dataList[i]);
            }
        }

       

        shopCacheDic.Add(shopType, tempList);
        return tempList;
    }
}
