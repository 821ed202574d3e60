/*
 * Wraps one hero tavern config row that SetInfo looks up by id. SetInfo must run before any
 * getter, since each getter reads that row, and an unknown id leaves the row null so the getters
 * then throw.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_HeroTavernInfo
{
    private HeroTavernCVO heroTavernCvo;
    public void SetInfo( int id ) {
        heroTavernCvo = LoaderManager.Instance.GetTable<HeroTavernCTable>().Get(id);
    }
    public int Id {
        get {
            return heroTavernCvo.id;
        }
    }
    public int Version {
        get {
            return heroTavernCvo.version;
        }
    }
    public int Camp {
        get {
            return heroTavernCvo.camp;
        }
    }
    public List<int> HeroIdList {
        get {
            return heroTavernCvo.heroIdList;
        }
    }
}
