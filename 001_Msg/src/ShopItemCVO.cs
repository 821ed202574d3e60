using System.Collections.Generic;

public class ShopItemCVO : IRow
{
    public int Id;
    /// <summary>
    /// 所在商店id
    /// </summary>
    public int ShopId;
    /// <summary>
    /// 物品Id
    /// </summary>
    public int ItemId;
    /// <summary>
    /// 可以兑换的次数
    /// </summary>
    public int MaxTime;
    /// <summary>
    /// 出现条件
    /// </summary>
    public int ConditionType;
    /// <summary>
    /// 解锁数值
    /// </summary>
    public int ConditionValue;
    /// <summary>
    /// 购买条件
    /// </summary>
    public int ClientTable;
    /// <summary>
    /// 折扣
    /// </summary>
    public float Discount;
    /// <summary>
    /// 消耗货币
    /// </summary>
    public string costCoin;
    public List<int> _costCoin;
    /// <summary>
    /// 原价格
    /// </summary>
    public string originalPrice;
    public List<int> _originalPrice;
    /// <summary>
    /// 兑换物品数量
    /// </summary>
    public int Num; 

    public override int getKey()
    {
        return Id;
    }

    public bool GetMultipleKey__ShopID_ItemId(int shopId,int itemID)
    {
        return ShopId == shopId && ItemId == itemID;
    }

    /// <summary>
    /// Splits both price cells on ':' before computing the discount, because the discount reads the
    /// second value of each.
    /// </summary>
    public override void FliterData()
    {
        base.FliterData();

        _costCoin = ConvertHelper.ConverStringToIntegerList(costCoin, ':');
        _originalPrice = ConvertHelper.ConverStringToIntegerList(originalPrice, ':');

        //容错处理 如果为-1 统一设为9999.
        if (MaxTime == -1)
        {
            MaxTime = 9999;
            Num = 9999;
        }

        // The discount is the cost over the original price, scaled to tenths. For example, a cost
        // of 80 against 100 gives 8. Both price cells need at least two ':' parts.
        Discount = _costCoin[1] * 1.0f / _originalPrice[1] * 10;
    }
}
