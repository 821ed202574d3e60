/*
 * Equipment rows keyed by Id, whose FliterData turns the property, strengthen and forge text
 * columns into lists. Strengthen and forge requirements become parallel id and value lists, where
 * the same index in each pair of lists describes one entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EquipCTable : BaseTable<EquipCVO>
{
    public EquipCTable()
        : base()
    {
    }


}


#region VO

[Serializable]
public class EquipCVO : IRow
{
    //property
    public int Id;
    public int Occupation;
    public int Position;
    public int Quality;
    public int InitialLv;
    public int MaxLv;
    public int OpenSuccinctNum;
    public int SuccinctLibrary;
    public int LibraryPercentMax;
    public int StrengthtenLimit;
    public int NextID;
    public int EquipColour;
    public string EquipName;
    public string EquipIcon;
    public string EquipProperty;
    public string StrengthenProperty;

    public string ForgeNeed;

    public string ForgeNeedMoney;

    public UI_struct.Map _ForgeNeedMoney;

    //自定义
    public SuccinctData SuccinctData = new SuccinctData();

    public EquipData EquipData = new EquipData();

    public List<UI_struct.Map> EquipPropertyMap = new List<UI_struct.Map>();

    public List<int> EquipStrengthenPropertyIDList = new List<int>();
    public List<float> EquipStrengthenPropertyValueList = new List<float>();

    public List<int> EquipForgeNeedIDList = new List<int>();
    public List<int> EquipForgeNeedValueList = new List<int>();
	

    public override void FliterData()
    {
        base.FliterData();
        
      

        EquipPropertyMap = ConvertHelper.ConverStringToUIStructList(EquipProperty,'|');

        string[] stringSplit = null;
        // Each '|' part must have the form "id:value"; for example, "3:1.5|4:2" gives IDs [3,4]
        // and values [1.5,2]. Clearing the lists first stops a repeat call from appending
        // duplicates.
        stringSplit = StrengthenProperty.Split('|');
        EquipStrengthenPropertyIDList.Clear();
        EquipStrengthenPropertyValueList.Clear();
        for (int i = 0; i < stringSplit.Length; i++)
        {
            string[] temp = stringSplit[i].Split(':');
            EquipStrengthenPropertyIDList.Add(int.Parse(temp[0]));
            // The invariant culture makes "1.5" parse with a dot whatever the device locale.
            EquipStrengthenPropertyValueList.Add(float.Parse(temp[1], System.Globalization.CultureInfo.InvariantCulture));
        }

        stringSplit = ForgeNeed.Split('|');
        EquipForgeNeedIDList.Clear();
        EquipForgeNeedValueList.Clear();
        // A leading "-1" means there is no forge need and stores a single -1 in both lists.
        // Otherwise "1001:5|1002:3" gives IDs [1001,1002] and counts [5,3].
        if (stringSplit[0] == "-1")
        {
            EquipForgeNeedIDList.Add(-1);
            EquipForgeNeedValueList.Add(-1);
        }
        else
        {
            for (int i = 0; i < stringSplit.Length; i++)
            {
                string[] temp = stringSplit[i].Split(':');
                EquipForgeNeedIDList.Add(int.Parse(temp[0]));
                EquipForgeNeedValueList.Add(int.Parse(temp[1]));
            }
        }

        // Forge money is a single ':'-separated pair, not a list.
        _ForgeNeedMoney = ConvertHelper.ConverStringToUIStruct(ForgeNeedMoney, ':');
    }

    public override int getKey()
    {
        return Id;
    }
}

#endregion
