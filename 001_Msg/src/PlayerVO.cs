/*
 * Holds one player's scene data as a row of SceneSTable. Position messages, full player-info
 * messages and move messages each update part of it. Names are accepted only when non-empty, and a
 * name change raises event 103 on SceneSTable. Coordinates arrive as integers in tenths and are
 * divided by 10 on the way in.
 */
using UnityEngine;
using Msg;
using SetData;


public class PlayerVO : SetData.STable 
{
	private int mPlayerId;

	private Msg.SceneRoleState mRoleState;
	public Msg.SceneRoleState roleState
	{
		get
		{
			return mRoleState;
		}
		set
		{
			mRoleState = value;
		}
	}

	public int playerId
	{
		get
		{
			return mPlayerId;
		}
		set
		{
			mPlayerId = value;
		}
	}
	
	private int mCamp;
	public int camp
	{
		get
		{
			return mCamp;
		}
	}
	
	private string mPlayerName;
	public string playerName
	{
		get
		{
			return mPlayerName;
		}
		set
		{
			// A null or empty name is ignored and the previous name is kept.
			if (string.IsNullOrEmpty(value))
			{
			}
			else
			{
				mPlayerName = value;
			}
		}
	}

	public SceneSTable parentTable
	{
		get
		{
			return SceneSTable.Instance;
		}
	}

	private int mHeroId;
	public int heroId
	{
		get
		{
			return mHeroId;
		}
		set
		{
			mHeroId = value;
		}
	}
	
	public Vector3 position{get;set;}
	public void SetPosition(int _x,int _y,int _z)
	{
		// Integers are in tenths of a unit, so (125, 0, -30) becomes (12.5, 0, -3).
		position = new Vector3(_x / 10.0f, _y / 10.0f, _z / 10.0f);
	}

	public Vector3 targetPosition{ get; set;}
	
	private int mLv;
	public int lv
	{
		get
		{
			return mLv;
		}
	}
	
	private int mExp;
	public int exp
	{
		get
		{
			return mExp;
		}
	}
	
	private int mCapacity;
	public int capacity
	{
		get
		{
			return mCapacity;
		}
	}
	
	private int mVipLv;
	public int vipLv
	{
		get
		{
			return mVipLv;
		}
	}
	
	private string mLegionName;
	public string legionName
	{
		get
		{
			return mLegionName;
		}
	}
	
	private int mLegionId;
	public int legionId
	{
		get
		{
			return mLegionId;
		}
		set
		{
			mLegionId = value;
		}
	}
	
	private bool mIsFullInfo;
	public bool IsFullInfo
	{
		get
		{
			return mIsFullInfo;
		}
	}

	public void SetPosInfo(PosInfo posInfo)
	{
		mPlayerId = posInfo.roleId;
		playerName = posInfo.name;
		mHeroId = posInfo.heroId;

		this.SetPosition(posInfo.x,posInfo.y,posInfo.z);
		mRoleState = posInfo.state;
		// The target equals the current position, so nothing is left to move toward.
		targetPosition = position;
	}
	
	public void SetPlayerInfo(PlayerInfo playerInfo)
	{
		mPlayerId = playerInfo.playerId;
		// An empty name keeps the current one and raises no name event.
		if (!string.IsNullOrEmpty(playerInfo.playerName))
		{ 
			playerName = playerInfo.playerName;
			parentTable.DispatchEvent(103, this);
		}
		
		mHeroId = playerInfo.heroId;
		
		mCamp = playerInfo.camp;
		mLv = playerInfo.lv;
		mExp = playerInfo.exp;
		mCapacity = playerInfo.capacity;
		mVipLv = playerInfo.vipLv;
		mLegionName = playerInfo.legionName;
		mLegionId = playerInfo.legionId;
		
		// Set only here, once a full PlayerInfo has been applied, after which event 1 is raised on
		// this object.
		mIsFullInfo = true;
		DispatchEvent(1, null);
	}

	/// <summary>
	/// 领主移动
	/// </summary>
	/// <param name="data"></param>
	public void SetMovingInfo(S_Zone_Moving data)
	{
		// A zero or negative icon keeps the current hero id.
		if (data.icon > 0)
			mHeroId = data.icon;
		if (!string.IsNullOrEmpty(data.name))
		{ 
			playerName = data.name;
			parentTable.DispatchEvent(103, this);
		}
		this.SetPosition(data.x,data.y,data.z);
		// The target uses the x1, y1, z1 fields with the same tenths scaling as the current
		// position.
		this.targetPosition = new Vector3(data.x1 / 10.0f, data.y1 / 10.0f, data.z1 / 10.0f);
	}

	public void SetMovingInfo(Msg.MoveInfo data)
	{
		if (data.icon > 0)
			mHeroId = data.icon;
		if (!string.IsNullOrEmpty(data.name))
		{ 
			playerName = data.name;
			parentTable.DispatchEvent(103, this);
		}
		this.SetPosition(data.x,data.y,data.z);
		this.targetPosition = new Vector3(data.x1 / 10.0f, data.y1 / 10.0f, data.z1 / 10.0f);
	}
}
