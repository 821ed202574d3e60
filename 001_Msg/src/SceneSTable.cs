/*
 * Table of scene players keyed by role id, plus the local player, the current scene id and secret
 * field state. SetPlayerInfo finds or creates a player's PlayerVO and updates it from one of four
 * message types. DeleteSecretEvent removes ids from eventList and dispatches
 * CustomEvent_RemoveEvent. Clear resets secret state and the player table, while ClearPlayer
 * empties only the players.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class SceneSTable : KVSTable<int, PlayerVO>
{
	//event

	public const int CustomEvent_RemoveEvent = 101;
	public const int CustomEvent_PlayerMove = 102;
	public const int CustomEvent_PlayerNameChange = 103;

    static SceneSTable instance__;
	/// <summary>
	/// Fetched from DataManager on first access and cached; "new" hides the base class's Instance.
	/// </summary>
	public static new SceneSTable Instance {
        get {
            if (instance__ == null)
                instance__ = DataManager.GetTable<SceneSTable>();
            return instance__;
        }
	}

    PlayerVO mSelfVO = null;
    int mCurrentSceneId = 0;
    public SecretFieldCVO currentFieldCVO;
    public PlayerVO SelfVO {
        set {
            mSelfVO = value;
            // Assigning also adds the player to the table under its playerId, so the value must be
            // non-null.
            Add(mSelfVO.playerId, mSelfVO);
        }
        get {
            return mSelfVO;
        }
    }

    /// <summary>
    /// 外界调用设置
    /// </summary>
    /// <param name="data"></param>
    public PlayerVO SetPlayerInfo(int roleId, object data)
    {
        bool isFirstLogin = false;

        // A new VO is added only after its fields are set; an existing one is updated in place.
        PlayerVO playerVO = Get(roleId);
        if (playerVO == null)
        {
            playerVO = new PlayerVO();
            playerVO.playerId = roleId;
            isFirstLogin = true;
        }

        // Data of any other type leaves the VO unchanged, yet a new VO is still added.
        if (data is PosInfo)
        {
            playerVO.SetPosInfo((PosInfo)data);
        }
        else if (data is PlayerInfo)
        {
            playerVO.SetPlayerInfo((PlayerInfo)data);
        }
        else if (data is S_Zone_Moving)
        {
            playerVO.SetMovingInfo((S_Zone_Moving)data);
        }
        else if (data is MoveInfo)
        {
            playerVO.SetMovingInfo((MoveInfo)data);
        }

        if (isFirstLogin)
            Add(roleId, playerVO);

        return playerVO;
    }

    public List<int> eventList = new List<int>();

    /// <summary>
    /// 别处可能需要使用
    /// </summary>
    /// <param name="eventId"></param>
    public void DeleteSecretEvent(int eventId)
    {
        if (eventList != null)
        {
            // The event is dispatched only when the id was present; List.Remove drops one
            // occurrence per call.
            if (eventList.Remove(eventId))
            {
                DispatchEvent(CustomEvent_RemoveEvent, eventId);
            }
        }
    }

    public int currentSceneId {
        get {
            return mCurrentSceneId; 
        }
        set {
            mCurrentSceneId = value;
        }
    }

    public bool IsSecretScene {
        // A scene counts as secret while currentFieldCVO is set; ClearSecret resets it.
        get { return currentFieldCVO != null; }
    }

    public void ClearPlayer()
    {
        // Calls the base Clear directly, which skips the override's ClearSecret.
        base.Clear();
    }

    public void ClearSecret()
    {
        currentFieldCVO = null;
        eventList.Clear();
    }

    public override int Clear()
    {
        ClearSecret();
        return base.Clear();
    }
}
