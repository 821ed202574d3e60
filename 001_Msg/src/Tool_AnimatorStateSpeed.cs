/*
 * Sets the whole Animator's playback speed to speedStart when the attached state is entered and to
 * speedEnd when it is left.
 */
using UnityEngine;

public class Tool_AnimatorStateSpeed : StateMachineBehaviour
{
    public float speedStart = 1.2f;
    public float speedEnd = 1f;


    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.speed = speedStart;
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.speed = speedEnd;
    }
}
