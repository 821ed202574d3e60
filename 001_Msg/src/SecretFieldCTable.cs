/*
 * Secret field table that, after loading, indexes rows by area and difficulty and keeps the
 * difficulty-1 rows in a list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SecretFieldCTable : BaseTable<SecretFieldCVO>
{
    //所有关卡的简单副本数据
    List<SecretFieldCVO> mAreaSimpleList = new List<SecretFieldCVO>();

    //副本关卡字典，key : id
    Dictionary<int, SecretFieldCVO> mFieldDict = new Dictionary<int, SecretFieldCVO>();

    public SecretFieldCTable()
    {
    }

    public override void SetData(CSVSheet sheet)
    {
        base.SetData(sheet);

        for (int mFieldIndex = 0; mFieldIndex < dataList.Count; ++mFieldIndex)
        {
            SecretFieldCVO mSecretField = dataList[mFieldIndex];

            if(mSecretField.difficulty == 1)
                mAreaSimpleList.Add(mSecretField);

            // The key is areaId * 100 + difficulty; for example, area 7 at difficulty 2 gives 702.
            // Difficulty must stay below 100 to keep keys apart, and a repeated key makes Add
            // throw.
            mFieldDict.Add(mSecretField.areaId * 100 + mSecretField.difficulty, mSecretField);
        }
    }

    public SecretFieldCVO GetByAreaAndMode(int areaId, int difficulty)
    {
        int key = areaId * 100 + difficulty;
        // A missing pair throws KeyNotFoundException.
        return mFieldDict[key];
    }

    public List<SecretFieldCVO> GetSimpleList()
    {
        return mAreaSimpleList;
    }
}
