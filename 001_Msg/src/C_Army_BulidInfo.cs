/*
 * Wraps one Army_BulidCTable row fetched by id and exposes its fields through getters. SetInfo
 * must run first, because every getter dereferences the stored row.
 */
using UnityEngine;

public class C_Army_BulidInfo
{
    private ArmyBulidCVO armyBulidCvo;

    public C_Army_BulidInfo()
    {
    }

    public void SetInfo(int id)
    {
        armyBulidCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<Army_BulidCTable>().Get(id);
    }

    public int Id {
        get { return armyBulidCvo.id; }
    }

    public int BuildingId {
        get { return armyBulidCvo.buildingId; }
    }

    public int BuildingLevel {
        get { return armyBulidCvo.buildingLevel; }
    }

    /// <summary>
    /// MaxTime reads the times column, while Time reads the time column.
    /// </summary>
    public int MaxTime {
        get { return armyBulidCvo.times; }
    }

    public int ArmyLevel {
        get { return armyBulidCvo.armyLevel; }
    }

    public int UpgradeCost {
        get { return armyBulidCvo.upgradeCost; }
    }

    public int Time {
        get { return armyBulidCvo.time ; }
    }

    /// <summary>
    /// The produce texts are returned raw, without parsing.
    /// </summary>
    public string CurrentProduce {
        get { return armyBulidCvo.ProduceCurrent; }
    }

    public string NextProduce {
        get { return armyBulidCvo.ProduceNext; }
    }

}
