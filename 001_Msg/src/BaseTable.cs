/*
 * Generic config table: SetData turns a CSV sheet into rows, indexes each row by getKey and lets
 * each row derive its parsed fields through FliterData. Get and Contains use that index, and
 * GetAll returns the row list itself.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class IRow
{
    public abstract int getKey();
    public virtual void FliterData() { }
}

public class BaseTable<RowT> : ITable where RowT : IRow, new()
{
    protected List<RowT> dataList = new List<RowT>();
    protected Dictionary<int, RowT> rowIndexDict = new Dictionary<int, RowT>();

    public virtual void SetData(UnityEngine.CSVSheet sheet)
    {
        dataList = ConvertUtil.ToTVO<RowT>(sheet);
        for (int i = 0; i < dataList.Count; i++)
        {
            RowT row = dataList[i];
            // getKey runs before FliterData, so keys must come from raw sheet fields; a repeated
            // key makes Dictionary.Add throw and stops the load.
            rowIndexDict.Add(row.getKey(), row);
            row.FliterData();
        }
    }

    public RowT Get(int id)
    {
        if (rowIndexDict.ContainsKey(id))
        {
            return rowIndexDict[id];
        }
        Logger.LogError(string.Format("can not find table data: {0} ,{1}", GetType().Name, id));
        return null;
    }
    public bool Contains(int id) {
        return rowIndexDict.ContainsKey(id);
    }
    public List<RowT> GetAll()
    {
        return dataList;
    }

}
