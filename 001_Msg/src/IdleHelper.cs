/*
 * Plays an occasional pose animation on an idle character and then returns it to idle. SetPose
 * stores the two animation names and a random interval range and starts the timer. Update checks
 * every 100 frames whether the chosen gap has passed, then plays the pose and, when it finishes,
 * the idle animation, and picks a new gap.
 */
using UnityEngine;

public sealed class IdleHelper : MonoBehaviour
{
    private int n_frame;
    private float interval_min;
    private float interval_max;
    private string animation_name_idle;
    private string animation_name_pose;
    /// <summary>
    /// -1 means SetPose has not been called yet, so Update does nothing.
    /// </summary>
    private float last_pose_time = -1;
    private float pos_time_gap = -1;

    public static void SetPose(GameObject go,
                               float interval_min,
                               float interval_max,
                               string animation_name_idle,
                               string animation_name_pose)
    {
        IdleHelper ih = TweenHelper.GetOrAddComponent<IdleHelper>(go);
        ih.SetPose(interval_min, interval_max, animation_name_idle, animation_name_pose);
    }

    public void SetPose(float interval_min,
                        float interval_max,
                        string animation_name_idle,
                        string animation_name_pose)
    {
        this.interval_min = interval_min;
        this.interval_max = interval_max;
        this.animation_name_idle = animation_name_idle;
        this.animation_name_pose = animation_name_pose;
        reset();
    }

    private void reset()
    {
        last_pose_time = Time.time;
        // For a range of 5 to 10 the gap could be 7.3 seconds; it is drawn again each time a pose
        // plays.
        pos_time_gap = Random.Range(interval_min, interval_max);
    }

    private void Update()
    {
        if (last_pose_time < 0)
        {
            return;
        }

        n_frame += 1;
        // The time check runs only every 100th frame, so a pose can start up to 100 frames late,
        // about 1.7 seconds at 60 fps.
        if (n_frame >= 100)
        {
            n_frame = 0;
            if (Time.time - last_pose_time >= pos_time_gap)
            {
                reset();
                AnimatorHelper.Play(gameObject.GetComponent<Animator>(), animation_name_pose, true, () =>
                {
                    // Unity's overloaded null check skips idle playback if this component was
                    // destroyed before the pose ended.
                    if(this != null)
                        AnimatorHelper.Play(gameObject.GetComponent<Animator>(), animation_name_idle, true);
                });
            }
        }
    }
}
