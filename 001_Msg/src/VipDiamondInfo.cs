/*
 * Wraps one VIP diamond row, fetched by id from VipDiamondCTable, and exposes its cost and the
 * item list parsed when the row was filtered. SetInfo must run before any getter.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class VipDiamondInfo
{
    private VipDiamondCVO diamondCvo;

    public void SetInfo(int id)
    {
        diamondCvo = LoaderManager.Instance.GetTable<VipDiamondCTable>().Get(id);
    }
    public int Id
    {
        get { return diamondCvo.id; }
    }
    public int VipDiamondCost
    {
        get { return diamondCvo.VipDiamondCost; }
    }
    public List<UI_struct.Map> ClientItemShow
    {
        get 
        {
            return diamondCvo.clientItemShow; 
        }
    }
}  
