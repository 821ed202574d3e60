/*
 * Opens UI_common_PurchaseTimes only while the player still has strength purchases left, and
 * otherwise shows the localized tip Main1009 instead.
 */
using UnityEngine;
using Msg;
public class BuyStrengthProxy : BaseuiProxy
{
    protected override bool DoNeedCheckMsg()
    {
        return false;
    }
    public override string GetUiName()
    {
        return typeof(UI_common_PurchaseTimes).Name;
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();
        // Remaining purchases are the VIP level's Purchasespirit allowance minus BuystregthTimes;
        // e.g. an allowance of 5 with 4 bought leaves 1 and opens the panel, while 5 bought leaves
        // 0 and shows the tip.
        bool canBuyStrength = ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.Purchasespirit - ClientDateBase.Instance().PlayerInfoData.BuystregthTimes > 0;
        if (canBuyStrength)
        {
            uiproxy.TryOpen(GetUiName(), objects);
        }
        else
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Main1009"));
        }
    }
}
