/*
 * Wraps one welfare activity row fetched by id from Welfare_ActivityCTable. Every getter reads the
 * fetched row, so SetInfo must be called first.
 */
using System;
using Msg;
using UnityEngine;

public class Welfare_ActivityInfo
{
    private int id;
    private string toggleResource;
    private int type;
    private string startTime;
    private string endTime;
    private int openLv;
    private int activitySystem;

    private Welfare_ActivityCVO activityCvo;

    /// <summary>
    /// The parameter hides the private id field, which this method leaves untouched; Id reads from
    /// the row instead.
    /// </summary>
    public void SetInfo(int id)
    {
        activityCvo = LoaderManager.Instance.GetTable<Welfare_ActivityCTable>().Get(id);
    }

    public int Id {
        get { return activityCvo.id; }
    }
    public string ToggleResource {
        get { return activityCvo.toggleResource; }
    }
    public int Type {
        get { return activityCvo.type; }
    }
    public string StartTime {
        get { return activityCvo.startTime; }
    }
    public string EndTime {
        get { return activityCvo.endTime; }
    }
    public int OpenLv {
        get { return activityCvo.openLv; }
    }
    public int ActivitySystem
    {
        get { return activityCvo.activitySystem; }
    }
}
