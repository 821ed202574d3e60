/*
 * Wraps one row fetched by id from Army_RedCTable and exposes each of its columns read-only.
 * SetInfo must be called before any getter, as each getter reads the stored row directly.
 */
using UnityEngine;

public class C_Army_RedInfo
{
    private Army_RedCVO armyRedCvo;
    
    public C_Army_RedInfo()
    {
    }

    public void SetInfo(int id)
    {
        armyRedCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<Army_RedCTable>().Get(id);
    }

    public int Id {
        get { return armyRedCvo.id; }
    }

    public int RedType {
        get { return armyRedCvo.redType; }
    }

    public int RedCost {
        get { return armyRedCvo.redCost; }
    }

    public int RedNum {
        get { return armyRedCvo.redNum; }
    }

    public int DiamondNum
    {
        get { return armyRedCvo.diamondNum; }
    }

    public int Condition {
        get { return armyRedCvo.condition; }
    }
}
