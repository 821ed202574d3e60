/*
 * Team fight table indexed by instance id after loading. SetData maps each instance id in a row's
 * list to that row, and GetByInstanceId reads the map, logging an error and returning null on a
 * miss.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamFightCTable : BaseTable<TeamFightCVO> {

    /// <summary>
    /// Null until SetData runs, so lookups before loading throw.
    /// </summary>
    private Dictionary<int, TeamFightCVO> instanceDict;
    public TeamFightCTable()
    {
    }

    public override void SetData(CSVSheet sheet)
    {
        base.SetData(sheet);

        instanceDict = new Dictionary<int, TeamFightCVO>();
        for (int i = 0; i < dataList.Count; i++)
        {
            TeamFightCVO teamFightCvo = dataList[i];
            for(int j =0;j< teamFightCvo.instanceList.Count;j++)
            {
                int instanceId = teamFightCvo.instanceList[j];
                // An instance id listed by more than one row stays with the first row.
                if (!instanceDict.ContainsKey(instanceId))
                {
                    instanceDict.Add(instanceId, teamFightCvo);
                }
            }
        }
    }
    public TeamFightCVO GetByInstanceId(int instanceId)
    {
        TeamFightCVO byInstance = null;
        if (instanceDict.ContainsKey(instanceId))
        {
            byInstance = instanceDict[instanceId];
        }
        else
        {
            Logger.LogError(string.Format("can not find table data: {0} ,{1}", GetType().Name, instanceId));
        }
        return byInstance;
    }

}
