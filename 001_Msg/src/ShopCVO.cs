public class ShopCVO : IRow
{
    //商店id 
    public int id;
    //商店类型
    public int shopType;
    //刷新类型
    public int refreshType;
    //定时刷新的时间
    public string refreshTime;
    //刷新需要的钻石数量
    public int refreshItemNum;
    //免费刷新次数
    public int freeRefreshNum;
    //商店的名字
    public string shopName;
    //打开的先后顺序
    public int sort;

    /// <summary>
    /// The shop id is the lookup key for this row in its table.
    /// </summary>
    public override int getKey()
    {
        return id;
    }
}
