/*
 * Wraps one official row fetched by id; SetInfo must run before the getters, and the name is
 * localized when read.
 */
using UnityEngine;

public class C_Army_OfficalInfo
{
    private Army_OfficalCVO armyOfficalCvo;
   
    public C_Army_OfficalInfo()
    {
       
    }

    public void SetInfo(int id)
    {
        armyOfficalCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<Army_OfficalCTable>().Get(id);
    }

    public int Id {
        get { return armyOfficalCvo.id; }
    }

    /// <summary>
    /// Looks the stored name key up in the language table on every read rather than caching the
    /// text.
    /// </summary>
    public string Name {
        get { return SingletonGeneric<ResMan>.Instance.LoadCSV_Language( armyOfficalCvo.OfficialName, false, false) ; }
    }

    public int Contribution {
        get { return armyOfficalCvo.contribution; }
    }

    public int Kickcost {
        get { return armyOfficalCvo.kickcost; }
    }
}
