/*
 * Holds one recharge reward row; FliterData replaces the initial empty rewardList with the list
 * parsed from the pipe-separated Reward string.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class Welfare_RechargeCVO : IRow
{
    public int Id;
    public int totalType;
    public int totalValue;
    public string Reward;
    public List<UI_struct.Map> rewardList = new List<UI_struct.Map>();

    public override int getKey()
    {
        return Id;
    }
    
    public override void FliterData()
    {
        rewardList.Clear();
        rewardList = ConvertHelper.ConverStringToUIStructList(Reward, '|');
    }
}
