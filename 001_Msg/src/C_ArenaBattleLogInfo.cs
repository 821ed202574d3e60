/*
 * Read-only view of one arena battle log entry, filled from a Msg.ArenaBattleLogInfo message by
 * SetInfo and read through getters. For robot opponents the name is looked up as a language key,
 * so localized text is shown instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_ArenaBattleLogInfo {
    private string name;

    private int capacity;

    /// <summary>
    /// Starts empty so HeroIdList is not null before SetInfo runs; SetInfo then replaces it with
    /// the message's list.
    /// </summary>
    private List<int> heroIDList = new List<int>();

    private int roleID;

    private int lv;

    private int camp;

    private int socre;

    private List<int> quality;

    private long creatTime;

    private bool robot;

    private bool self;

    public C_ArenaBattleLogInfo() {
    }

    /// <summary>
    /// The heroId and quality lists are assigned, not copied, so this object and the message share
    /// them.
    /// </summary>
    public void SetInfo(Msg.ArenaBattleLogInfo data) {
        name = data.name;
        camp = data.camp;
        capacity = data.capacity;
        heroIDList = data.heroId;
        lv = data.lv;
        socre = data.score;
        quality = data.quality;
        roleID = data.roleId;
        creatTime = data.createTime;
        robot = data.robot;
        self = data.self;

        // Robot names arrive as language keys, and the lookup replaces the raw key copied above.
        if (robot) {
            name = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(data.name, false, false);
        }
    }

    /// <summary>
    /// Lists are formatted through their own ToString, not element by element.
    /// </summary>
    public override string ToString()
    {
        return string.Format("{0}, Name: {1}, Capacity: {2}, HeroIdList: {3}, RoleId: {4}, Lv: {5}, Camp: {6}, Socre: {7}, Quality: {8}",
            base.ToString(),
            name,
            capacity,
            heroIDList,
            roleID,
            lv,
            camp,
            socre,
            quality);
    }

    public string Name
    {
        get { return name; }
    }

    public int Capacity {
        get { return capacity; }
    }

    public List<int> HeroIdList {
        get { return heroIDList; }
    }

    public int RoleId {
        get { return roleID; }
    }

    public int Lv {
        get { return lv; }
    }

    public int Camp {
        get { return camp; }
    }

    public int Socre {
        get { return socre; }
    }

    public List<int> Quality {
        get { return quality; }
    }

    public long CreatTime {
        get { return creatTime; }
    }

    public bool Robot {
        get { return robot; }
    }

    public bool Self {
        get { return self; }
    }

}
