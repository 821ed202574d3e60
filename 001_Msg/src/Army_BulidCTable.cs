/*
 * Holds army building rows keyed by id, each tying a building id and level to army values, and
 * finds the row for a given building and level.
 */
using UnityEngine;

public class Army_BulidCTable : BaseTable<ArmyBulidCVO>
{
    public Army_BulidCTable()
        : base()
    {
    }


    /// <summary>
    /// Scans dataList in order and takes the first row whose buildingId and buildingLevel both
    /// match. The wrapper is filled by looking that row up again by id. When nothing matches, it
    /// logs an error and returns null.
    /// </summary>
    public C_Army_BulidInfo GetDataById_Lv(int id,int lv) {
        for (int i = 0; i < dataList.Count; i++) {
            if (dataList[i].buildingId == id && dataList[i].buildingLevel == lv) {
                C_Army_BulidInfo info = new C_Army_BulidInfo();
                info.SetInfo(dataList[i].id);
                return info;
            }
        }

        Logger.LogError(string.Format("Id--{0}  Lv--{1} Is Not Exist In CSV", id, lv));
        return null;
    }
}

public class ArmyBulidCVO : IRow
{
    public int id;
    public int buildingId;
    public int buildingLevel;
    public int armyLevel;
    public int upgradeCost;
    public int time;
    public int times;
    public string ProduceCurrent;
    public string ProduceNext;

    public override int getKey()
    {
        return this.id;
    }
}
