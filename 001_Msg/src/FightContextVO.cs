/*
 * Tracks whether a fight is in progress and a story star count, and LeaveFight clears the flag and
 * zeroes the count.
 */
using UnityEngine;

public class FightContextVO : SingletonGeneric<FightContextVO>
{
	public int storyStarNum
	{
		get { return mStoryStarNum; }
		set { mStoryStarNum = value; }
	}
	private int mStoryStarNum;

	public bool IsFighting { get { return _isFighting; } }
	private bool _isFighting;

	public void EnterFight()
	{
		_isFighting = true;
	}

	public void LeaveFight()
	{
		_isFighting = false;
		storyStarNum = 0;
	}
}
