/*
 * Holds one VIP diamond row; FliterData parses the pipe-separated DiamondGet string into
 * clientItemShow, which is null until then.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class VipDiamondCVO : IRow
{
    public int id;
    public int VipDiamondCost;
    public string DiamondGet;
    public List<UI_struct.Map> clientItemShow;

    public override int getKey()
    {
        return id;
    }

    public override void FliterData()
    {
        clientItemShow = ConvertHelper.ConverStringToUIStructList(DiamondGet, '|');
    }
}
