/*
 * Plays one animator state at a time on layer 0 and keeps at most one queued request. PlayAnimator
 * stores the request in currentState and starts the coroutine; while that state is not yet
 * entered, it stores the request in nextState instead. The coroutine cross-fades to the target,
 * first passing through the default state when the target is already showing, and waits up to 21
 * frames for each switch. Once the target is entered, a queued request is replayed; otherwise the
 * callback runs after one clip length.
 */
using System;
using System.Collections;
using UnityEngine;

public class NewAnimatorHelper : MonoBehaviour
{
	private class PlayState
	{
		public string stateName;
		public float crossTime;
		public Action callback;
		public bool forceReplay;
		public bool stateEntered;
		
		public PlayState(string _stateName, float _crossTime, Action _callback, bool _forceReplay)
		{
			stateName = _stateName;
			crossTime = _crossTime;
			callback = _callback;
			forceReplay = _forceReplay;
		}
	}

	private const float MAXCROSSFRAME = 20f;

	protected Animator animator;
	private PlayState currentState;
	private PlayState nextState;
	
	//默认状态
	private string defaultState = "Idle";
	
	public void PlayAnimator(string stateName, Action callback = null, float crossTime = 0.15f, bool forceReplay = true)
	{
		if (!isActiveAndEnabled)
		{
			return;
		}
		
		// A later request made before the current state is entered overwrites any earlier queued
		// one, so only the latest survives.
		if (currentState != null && !currentState.stateEntered)
		{
			nextState = new PlayState(stateName, crossTime, callback, forceReplay);
			return;
		}
		
		// With forceReplay false, repeating the current entered state is ignored; otherwise the
		// state restarts, going through the default state when the animator already shows it.
		if (currentState != null && currentState.stateName == stateName && !forceReplay)
		{
			return;
		}
		
		currentState = new PlayState(stateName, crossTime, callback, forceReplay);

		StartCoroutine(CO_PlayAnimator());
	}
	
	private void OnDisable()
	{
		ClearAnimator();
	}

	protected void ClearAnimator()
	{
		currentState = null;
		nextState = null;
	}
	
	private IEnumerator CO_PlayAnimator()
	{
		//先判断是否有已经播放的动画
		AnimatorStateInfo animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
		float crossframe = 0;
		
		//已在该状态时先切回默认状态
		if (currentState.stateName != defaultState && animatorStateInfo.IsName(currentState.stateName))
		{
			if (isCorrect())
			{
				animator.CrossFade(defaultState, 0.15f);
			}
			
			while (true)
			{
				if (crossframe > MAXCROSSFRAME)
				{
					Logger.LogError("Error Switch To State :" + defaultState + "/" + currentState.stateName +" "+ crossframe);
					currentState = null;
					yield break;
				}

				if (isCorrect())
				{
					animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
					if (animatorStateInfo.IsName(defaultState))
					{
						break;
					}
				}
				crossframe++;
				yield return null;
			}
		}
		
		//进入播放状态
		if (isCorrect())
		{
			animator.CrossFade(currentState.stateName, currentState.crossTime);
		}
		crossframe = 0;
		
		//等待状态切换成功
		while (true)
		{
			if (crossframe > MAXCROSSFRAME)
			{
				Logger.LogError("Error Switch To State :" + currentState.stateName+" "+ crossframe);
				currentState = null;
				nextState = null;
				yield break;
			}
			
			if (isCorrect())
			{
				animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
				if (animatorStateInfo.IsName(currentState.stateName))
				{
					currentState.stateEntered = true;
					break;
				}
			}
			
			crossframe++;
			yield return null;
		}
		
		//如果需要切换状态，那么将直接切换，否则等到播放完毕
		PlayState backup = null;
		
		// When a queued request takes over, the current request's callback is not run.
		if (nextState != null)
		{
			backup = nextState;
			currentState = null;
			nextState = null;
			PlayAnimator(backup.stateName, backup.callback, backup.crossTime, backup.forceReplay);
		}
		else
		{
			backup = currentState;
			
			// Only a non-looping state releases currentState here, so a looping state keeps
			// blocking same-name requests made without forceReplay. In either case the callback
			// fires after one clip length.
			if (!animatorStateInfo.loop)
			{
				currentState = null;
			}
			
			yield return new WaitForSeconds(animatorStateInfo.length / animatorStateInfo.speed);
			
			if (backup.callback != null)
			{
				backup.callback();
			}
		}
	}
	
	private bool isCorrect()
	{
		if (animator != null && currentState != null)
		{
			return true;
		}
		return false;
	}
}
