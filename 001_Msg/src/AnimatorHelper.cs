/*
 * Starts an animator state on layer 0, cross-fading when the fade time is positive and jumping
 * straight to it otherwise. When a callback is given, a coroutine on MainGame.Instance runs it
 * once the state is current and one clip length has passed.
 */
using System;
using UnityEngine;
using System.Collections;

internal class AnimatorHelper
{
	public static void Play(Animator animator, string stateName, bool fade, Action callback = null)
	{
		var fadetime=0.0f;
		if (fade) {
			fadetime=0.1f;
		}
		Play(animator,stateName,fadetime,callback);
	}

	public static void Play(Animator animator, string stateName, float fadeTime = 0.1f,Action callback = null)
	{
		if(fadeTime>0f)
		{
			animator.CrossFade(stateName, fadeTime);
		}
		else
		{
			animator.Play(stateName);
		}

		if(null!=callback)
		{
			// On an inactive object the state is still started, but the callback is dropped.
			if(!animator.gameObject.activeInHierarchy)
			{
				Logger.LogError("play failed,animator.gameObject is not active");
				return;
			}

			MainGame.Instance.StartCoroutine(CO_PlayAnimator(animator,stateName,callback));
		}
	}

	static IEnumerator CO_PlayAnimator(Animator animator,string stateName,Action callback)
	{
		int playframe=0;

		float cliptime=1f;
		float clipspeed=1f;
		while(true)
		{
			if(animator==null)
				yield break;

			AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);
			// Polls at most 61 frames. On timeout the wait below uses the defaults 1/1, so the
			// callback fires one second later.
			if(playframe>60)
			{
				Logger.LogWarn("play clip too much time:"+stateName);
				break;
			}
			if(currentState.IsName(stateName))
			{
				cliptime=currentState.length;
				clipspeed=currentState.speed;
				break;
			}
			playframe++;
			yield return null;
		}
		
		yield return new WaitForSeconds(cliptime/clipspeed);
		if(null!=callback)
			callback();
	}
}
