using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The town scene's manager, added by TownStage on the "Scenes" object. In a secret scene it
/// stands a monster at the scene point of each event in SceneSTable's list, drops the monster of a
/// finished event, hides the monsters while a battle is open and shows them again on return.
/// </summary>
public class SceneManager : MonoBehaviour
{
    readonly Dictionary<int, Monster> monsters = new Dictionary<int, Monster>();

    void Start()
    {
        if (!SceneSTable.Instance.IsSecretScene)
        {
            return;
        }
        EventCTable eventCTable = SingletonGeneric<LoaderManager>.Instance.GetTable<EventCTable>();
        foreach (int eventId in SceneSTable.Instance.eventList)
        {
            EventCVO info = eventCTable.Get(eventId);
            Monster monster = SingletonGeneric<ResMan>.Instance.LoadMonster(info);
            Transform point = transform.Find(info.scenePoint);
            if (point != null)
            {
                monster.position = point.position;
            }
            monsters[eventId] = monster;
        }
        SceneSTable.Instance.AddListener(SceneSTable.CustomEvent_RemoveEvent, OnEventRemoved);
    }

    void OnDestroy()
    {
        SceneSTable.Instance.RemoveListener(SceneSTable.CustomEvent_RemoveEvent, OnEventRemoved);
    }

    void OnEventRemoved(object eventId)
    {
        Monster monster;
        if (monsters.TryGetValue((int)eventId, out monster))
        {
            monsters.Remove((int)eventId);
            if (monster != null)
            {
                Destroy(monster.gameObject);
            }
        }
    }

    public void LeaveScene()
    {
        SetMonstersActive(false);
    }

    public void BackScene()
    {
        SetMonstersActive(true);
    }

    void SetMonstersActive(bool active)
    {
        foreach (Monster monster in monsters.Values)
        {
            if (monster != null)
            {
                monster.gameObject.SetActive(active);
            }
        }
    }

    /// <summary>
    /// In a secret scene a click goes to the first monster still standing: as its name tag's
    /// button does, it opens at once within 3 world units, else after the walk there.
    /// </summary>
    public bool TryOpenSecretFirstMonster()
    {
        foreach (Monster monster in monsters.Values)
        {
            if (monster == null)
            {
                continue;
            }
            if (Vector3.Distance(monster.transform.position, Session.Self.position) < 3.0f)
            {
                monster.PlayOpen();
            }
            else
            {
                Session.Self.AutoWalking(monster.transform.position, monster.PlayOpen);
            }
            return true;
        }
        return false;
    }
}
