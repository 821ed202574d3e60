/*
 * Builds a monster record from an event row, using the row's ID as both monster and event ID.
 */
using UnityEngine;
using Table;

public class MonsterVO
{
    public string monsterName;
    public int monsterId;
    public int eventId;

    public MonsterVO(EventCVO cvo)
    {
        monsterName = cvo.prefab;
        monsterId = cvo.ID;
        eventId = cvo.ID;
    }
}
