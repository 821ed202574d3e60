using System;
using System.Collections.Generic;

/// <summary>
/// Item row of the Item table (ItemCTable), read through C_ItemInfo. The list and jump columns are
/// parsed once in FliterData into the fields starting with '_'.
/// </summary>
[Serializable]
public class ItemCVO : IRow
{
    //property
    public int Id;
    public string ItemName;
    public string ItemDes;
    public string functionDes;
    public int ItemType;
    public int smallType;
    public int UseType;
    public int ComposeNum;
    public int NextID;
    public int AttributionPage;
    public int ItemColour;
    public string ItemIcon;
    public int JumpUiType;
    public string UseEffect1;
    public string UseCostItem;
    public string JumpUi;
    public string JumpValue;
    public string JumpDes;
    public string Npc;

    public List<int> _UseEffect1;
    public UI_struct.Map _UseCostItem;
    public UI_struct.MapList<int> _JumpUi;
    public UI_struct.MapList<int> _jumpvalue;
    public UI_struct.MapList<string> _JumpDes;
    public List<int> _Npc;

    public override int getKey()
    {
        return Id;
    }

    /// <summary>
    /// Lists are split by '|'; the cost is one "itemId:count" pair; each jump column is split into
    /// entries by '|' and each entry into parts by ':', as in the Coin table.
    /// </summary>
    public override void FliterData()
    {
        base.FliterData();
        _UseEffect1 = ConvertHelper.ConverStringToIntegerList(UseEffect1, '|');
        _UseCostItem = ConvertHelper.ConverStringToUIStruct(UseCostItem, ':');
        _JumpUi = ConvertHelper.ConverStringToUIMapListStruct(JumpUi, '|', ':');
        _jumpvalue = ConvertHelper.ConverStringToUIMapListStruct(JumpValue, '|', ':');
        _JumpDes = ConvertHelper.ConverStringToUIMapListStruct_String(JumpDes, '|', ':');
        _Npc = ConvertHelper.ConverStringToIntegerList(Npc, '|');
    }
}
