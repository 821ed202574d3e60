/*
 * Each frame, follows the shared sign-in highlight effect and turns off its child Animators while
 * its world position is changing, such as while the grid scrolls. The Animators are turned back on
 * in the first frame the position stays the same. The Animator list is fetched again when it is
 * empty or when any entry has been destroyed. When no effect exists, the frame does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

//挂载在整个"Grid_reward" UI Game Object.
//用于控制grid 内部item 预置体的内部一级子节点动画状态,当需要被滚动列表带着离开界面时，关闭动画
public class UI_WelfareHall_Signin_GridRewardPanel_ScrollFunction : MonoBehaviour
{
    Animator[] animators;
    Animator[] mAnimators;
    Vector3 _position = Vector3.zero;

    private void Awake()
    {
    }

    void Update()
    {
        if (UI_WelfareHall_Signin_Item.uieffectGameObject != null)
        {
            var tf = UI_WelfareHall_Signin_Item.uieffectGameObject.transform;
            if (mAnimators == null || mAnimators.Length == 0)
            {
                mAnimators = tf.GetComponentsInChildren<Animator>();
            }

            // A destroyed Animator compares equal to null in Unity, so a single missing entry
            // triggers a fresh lookup before the array is used below.
            for (int i = 0, max = mAnimators.Length; i < max; i++)
            {
                if (mAnimators[i] == null)
                {
                    mAnimators = tf.GetComponentsInChildren<Animator>();
                    break;
                }
            }
            // The position is compared with the previous frame's. Any change stores the new
            // position and disables the Animators, so they stay off for as long as the effect
            // keeps moving.
            if (!_position.Equals(tf.position))
            {
                _position = tf.position;
                for (int i = 0, max = mAnimators.Length; i < max; i++)
                {
                    if (mAnimators[i].enabled)
                    {
                        mAnimators[i].enabled = false;
                    }
                }
            }
            else
            {
                for (int i = 0, max = mAnimators.Length; i < max; i++)
                {
                    if (!mAnimators[i].enabled)
                    {
                        mAnimators[i].enabled = true;
                    }
                }
            }
        }
    }
}
