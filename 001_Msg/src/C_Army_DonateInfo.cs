/*
 * Wraps one donation row fetched by id. SetInfo must run before any getter, since each getter
 * reads the stored row.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_Army_DonateInfo
{
    private Army_DonateCVO armyDonateCvo;

    public C_Army_DonateInfo()
    {
    }

    public void SetInfo(int id)
    {
        armyDonateCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<Army_DonateCTable>().Get(id);
    }

    public int Id {
        get { return armyDonateCvo.id; }
    }

    public int Times {
        get { return armyDonateCvo.times; }
    }

    public int DonateType {
        get { return armyDonateCvo.donateType; }
    }

    /// <summary>
    /// Returns the list the row parsed from coinCost in FliterData, not the raw text; the field
    /// holds null until that parse has run.
    /// </summary>
    public List<UI_struct.Map> CoinCost
    {
        get { return armyDonateCvo._coinCost; }
    }

    public int Capital
    {
        get { return armyDonateCvo.capital; }
    }

    public int ArmyExp
    {
        get { return armyDonateCvo.armyExp; }
    }

    public int Contribution
    {
        get { return armyDonateCvo.contribution; }
    }

    public int Exploit
    {
        get { return armyDonateCvo.exploit; }
    }
}
