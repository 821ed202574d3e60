/*
 * Looks up loaded dialog rows by DialogID. It returns either the first matching row or all
 * matching rows in table order, and the second form is cached per id.
 */
using System.Collections.Generic;

public class DialogCTable : BaseTable<DialogCVO>
{
    Dictionary<int, List<DialogCVO>> cacheDictionary = new Dictionary<int, List<DialogCVO>>();

    public DialogCVO GetDataByDialogId(int dialogId)
    {
        for (int i = 0; i < dataList.Count; i ++)
        {
            if (dataList[i].DialogID == dialogId)
            {
                return dataList[i];
            }
        }
        // No row matched, so the miss is logged and the caller receives null.
        Logger.LogError(string.Format("Dialog ID {0} Can't Find ", dialogId));
        return null;
    }

    public List<DialogCVO> GetListByDialogId(int dialogId)
    {
        if (cacheDictionary.ContainsKey(dialogId))
        {
            return cacheDictionary[dialogId];
        }

        List<DialogCVO> tempList = new List<DialogCVO>();
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].DialogID == dialogId)
            {
                tempList.Add(dataList[i]);
            }
        }
        // An empty list is cached too. Callers share the cached list, so changes to it affect
        // later calls for the same id.
        cacheDictionary.Add(dialogId, tempList);
        return tempList;
    }

}
