/*
 * Row type for a secret-field area, keyed by ID. Its FliterData turns three raw text columns into
 * parsed forms after the base filtering runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class SecretFieldCVO : IRow
{
    public int ID;
    public int areaId;
    public int difficulty;
    public string areaPrefab;
    public string costItem;
    public int levelLimit;
    public string areaName;
    public string backgroundImage;
    public string dropExhibit;
    public string level;
    public List<int> _dropExhibit;
    public List<UI_struct.Map> _costItem;
    public UI_struct.Map _level;

    public override int getKey()
    {
        return ID;
    }

    public override void FliterData()
    {
        base.FliterData();
        // Drop ids are '|'-separated integers. Cost items become a list of maps and the level text
        // a single map, both also split on '|'.
        _dropExhibit = ConvertHelper.ConverStringToIntegerList(dropExhibit, '|');
        _costItem = ConvertHelper.ConverStringToUIStructList(costItem, '|');
        _level = ConvertHelper.ConverStringToUIStruct(level, '|');
    }
}
