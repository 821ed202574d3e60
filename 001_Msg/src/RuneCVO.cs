/*
 * One rune row keyed by id; FliterData turns runeProperty into key/value pairs.
 */
using UnityEngine;
using System.Collections.Generic;
using UI_struct;

using System;

using FastBuf;
using Msg;

public class RuneCVO : IRow
{
    public int id;

    public int Level;

    public int type;

    public int RuneType;

    //符文属性
    public string runeProperty;

    #region
    public List<Msg.IntMap> _runeProperty = new List<Msg.IntMap>();
    #endregion

    public RuneCVO()
    {
    }
    public override int getKey()
    {
        return id;
    }

    public override void FliterData()
    {
        base.FliterData();
        // Split on '|' and then on ':': for example "1:50|2:30" gives {1,50} and {2,30}. An empty
        // string leaves one empty part, which int.Parse rejects with a FormatException.
        string[] _propertyArray = runeProperty.Split('|');

        for (int j = 0; j < _propertyArray.Length; j++)
        {
            Msg.IntMap _property = new Msg.IntMap();
            string[] mednalproperty = _propertyArray[j].Split(':');
            _property.key = int.Parse(mednalproperty[0]);
            _property.value = int.Parse(mednalproperty[1]);
            _runeProperty.Add(_property);
        }

    }
    
}
