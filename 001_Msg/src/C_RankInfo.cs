/*
 * One ranking entry built from a server RankInfo message. Setinfo copies the message fields,
 * replaces a robot's name key with localized text, and leaves rankType for SetRankType.
 * UpdateSorce and UpdateRank change score and rank in place after the copy, and the getters expose
 * the stored values.
 */
using System.Collections.Generic;

public class C_RankInfo
{
    private string name;
    private int ranking;
    private int capacity;
    private int roleID;
    private int lv;
    private int camp;
    private bool robot;
    private int socre;
    /// <summary>
    /// Starts empty, but Setinfo replaces it with the message's hero list.
    /// </summary>
    private List<int> heroIDList = new List<int>();
    private List<int> quality;
    private int legionId;
    private string legionName;
    private int arenaLoseCount;
    private int arenaWinCount;
    private string severName;
    private int rankType;

    public C_RankInfo()
    {

    }

    public void Setinfo(Msg.RankInfo data)
    {
        name = data.identityName;
        camp = data.camp;
        ranking = data.ranking;
        capacity = data.capacity;
        heroIDList = data.heroId;
        lv = data.lv;
        // The message's value field is stored as the score.
        socre = data.value;
        robot = data.robot;
        quality = data.quality;
        roleID = data.identityId;

        arenaLoseCount = data.arenaLoseCount;
        arenaWinCount = data.arenaWinCount;

        severName = data.serverName;

        legionId = data.legionId;
        legionName = data.legionName;

        // For robots, identityName is a language key, so the display name is looked up; real
        // players keep the name as sent.
        if (robot)
        {
            name = ResMan.Instance.LoadCSV_Language(data.identityName, false, false);
        }
    }

    public void SetRankType(int rankType)
    {
        // Not part of the message; stays 0 until it is set here.
        this.rankType = rankType;
    }

    public void UpdateSorce(int newSorce)
    {
        socre = newSorce;
    }

    public void UpdateRank(int newRank)
    {
        ranking = newRank;
    }

    public override string ToString()
    {
        // Formats only name, ranking and arena counts, for example "Name: A, Ranking: 3,
        // ArenaLoseCount: 1, ArenaWinCount: 4".
        return string.Format("Name: {0}, Ranking: {1}, ArenaLoseCount: {2}, ArenaWinCount: {3}", name, ranking, arenaLoseCount, arenaWinCount);
    }

    public string Name
    {
        get { return name; }
    }
    public int Ranking
    {
        get { return ranking; }
    }
    public int Capacity
    {
        get { return capacity; }
    }
    public List<int> HeroIdList
    {
        get { return heroIDList; }
    }
    public int RoleId
    {
        get { return roleID; }
    }
    public int Lv
    {
        get { return lv; }
    }

    public int Camp
    {
        get { return camp; }
    }
    public bool Robot
    {
        get { return robot; }
    }
    public int Socre
    {
        get { return socre; }
    }

    public int LegionId
    {
        get { return legionId; }
    }

    public string LegionName
    {
        get { return legionName;}
    }

    public List<int> Quality
    {
        get { return quality; }
    }

    public int ArenaLoseCount
    {
        get { return arenaLoseCount; }
    }

    public int ArenaWinCount
    {
        get { return arenaWinCount; }
    }

    public string SeverName
    {
        get { return severName; }
    }

    public int RankType
    {
        get { return rankType; }
    }

}
