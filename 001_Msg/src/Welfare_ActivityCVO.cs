/*
 * Holds one welfare activity row keyed by id; the start and end times are kept as raw strings.
 */
using Msg;
using UnityEngine;

public class Welfare_ActivityCVO : IRow
{
    public int id;
    public int activitySystem;
    public string toggleResource;
    public int type;
    public string startTime;
    public string endTime;
    public int openLv;

    public override int getKey()
    {
        return id;
    }
}
