/*
 * Pairs one help row with the item info for its ItemId. Both are loaded by SetInfo, which must run
 * before the getters.
 */
using UnityEngine;

public class C_Army_HelpInfo
{
    private Army_HelpCVO armyHelpCvo;
    private C_ItemInfo iteminfo;

    public C_Army_HelpInfo()
    {
       
    }

    public C_ItemInfo Iteminfo {
        get { return iteminfo; }
    }

    public int ArmyOfficeNeed {
        get { return armyHelpCvo.Official; }
    }

    public int Id {
        get { return armyHelpCvo.id; }
    }

    public UI_struct.Map price
    {
        get { return armyHelpCvo._price; }
    }

    public void SetInfo(int id)
    {
        // The row is read first because the item lookup needs its ItemId.
        armyHelpCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<Army_HelpCTable>().Get(id);
        iteminfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(armyHelpCvo.ItemId);
    }
}
