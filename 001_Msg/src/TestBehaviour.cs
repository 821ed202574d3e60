/*
 * A Unity test component that switches the attached Animator between Idle and a configured state,
 * driven by an on-screen button or a context-menu item. Awake sets every controller clip to loop
 * and maps each hashed "Base Layer." state name back to its clip name in a static dictionary
 * shared by all instances. Play cross-fades to the configured state, or to Idle if it is already
 * in that state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestBehaviour : MonoBehaviour
{
	private Animator mAnimator;
	[SerializeField]
	private string mAniName = "Run";

	public static Dictionary<int, string> nameDict = new Dictionary<int, string>();

	void Awake()
	{
		mAnimator = GetComponent<Animator>();
		RuntimeAnimatorController controller = mAnimator.runtimeAnimatorController;
		AnimationClip[] clips = controller.animationClips;
		foreach (AnimationClip clip in clips)
		{
			clip.wrapMode = WrapMode.Loop;
			nameDict[Animator.StringToHash("Base Layer." + clip.name)] = clip.name;
		}
		nameDict[0] = "no";
	}

	[ContextMenu("Play")]
	private void Play()
	{
		AnimatorStateInfo stateInfo = mAnimator.GetCurrentAnimatorStateInfo(0);
		if (stateInfo.IsName(mAniName))
		{
			mAnimator.CrossFade("Idle", 0.1f);
			StartCoroutine(CO_PlayAni());
		}
		else
		{
			mAnimator.CrossFade(mAniName, 0.1f);
		}
	}

	private IEnumerator CO_PlayAni()
	{
		// Waits frame by frame until the Idle cross-fade has moved layer 0 off mAniName, then
		// fades back to it.
		while (mAnimator.GetCurrentAnimatorStateInfo(0).IsName(mAniName))
		{
			yield return null;
		}
		mAnimator.CrossFade(mAniName, 0.2f);
		yield return StartCoroutine(CO_Test());
		yield return StartCoroutine(new MyYield());
	}

	private IEnumerator CO_Test()
	{
		yield return new WaitForSeconds(2f);
	}

	[ContextMenu("TraceState")]
	private void TraceState()
	{
	}

	void OnGUI()
	{
		if (GUILayout.Button("开始"))
		{
			Play();
		}
	}
}
