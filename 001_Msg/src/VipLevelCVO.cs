/*
 * Holds one VIP level row of per-level limits and two gift strings; FliterData parses both gift
 * strings into lists.
 */
using System.Collections.Generic;
using Msg;

public class VipLevelCVO : IRow
{
    public int id;
    public int vipCost;
    public string VipDailyGift;
    public string VipGift;
    public int purchasespirit;
    public int freeMoneyTree;
    public int payMoneyTree;
    public int vipDiamond;
    public int arena;
    public int ladder;
    public int chapter;
    public int SilverDonate;
    public int DiamondDonate;
    public int SecretArea;
    public int CampMonsterNum;
    public int HelpTimes;

    public List<UI_struct.Map> vipDailyGift = new List<UI_struct.Map>();
    public List<UI_struct.Map> _vipGiftList = new List<UI_struct.Map>();

    public override int getKey()
    {
        return id;
    }

    public override void FliterData()
    {
        vipDailyGift.Clear();
        _vipGiftList.Clear();
        vipDailyGift = ConvertHelper.ConverStringToUIStructList(VipDailyGift, '|');
        // "-1" marks a level with no one-time gift and leaves _vipGiftList null instead of empty.
        // VipDailyGift gets no such check and is always parsed.
        if (VipGift == "-1")
        {
            _vipGiftList = null;
        }
        else
        {
            _vipGiftList = ConvertHelper.ConverStringToUIStructList(VipGift, '|');
        }
    }
}
