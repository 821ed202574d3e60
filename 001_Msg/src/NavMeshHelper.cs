/*
 * Moves a GameObject with a NavMeshAgent toward a point and runs a callback once the move ends.
 * MoveTo records the target and callback and hands the destination to the lazily created agent.
 * Update ends the move when the object reaches the target in the horizontal plane or stops moving
 * for 20 frames. Ending a move clears the callback before invoking it, and Stop cancels the move
 * without calling it.
 */
using System;
using UnityEngine;

public sealed class NavMeshHelper : MonoBehaviour
{
    private NavMeshAgent agent;
    private Vector3 target = Vector3.zero;
    /// <summary>
    /// Position where the last move ended or was stopped, set after the end callback has run.
    /// </summary>
    private Vector3 last_target = Vector3.zero;
    private bool moving;
    private Action callback;
    /// <summary>
    /// Consecutive Update frames without horizontal movement during a move.
    /// </summary>
    private int still_count;
    private Vector3 lastPosition;

    public static void MoveTo(GameObject go, Vector3 pos, Action callback = null)
    {
        NavMeshHelper nmh = TweenHelper.GetOrAddComponent<NavMeshHelper>(go);
        nmh.MoveTo(pos, callback);
    }

    public static void MoveTo<T>(GameObject go, Vector3 pos, Action<T> callback = null, T arg = default (T))
    {
        var nmh = TweenHelper.GetOrAddComponent<NavMeshHelper>(go);
        nmh.MoveTo<T>(pos, callback, arg);
    }

    public static void Stop(GameObject go)
    {
        NavMeshHelper nmh = TweenHelper.GetOrAddComponent<NavMeshHelper>(go);
        nmh.Stop();
    }

    public bool Moving
    {
        get { return moving; }
    }

    public Vector3 Target
    {
        get { return target; }
    }

    public Vector3 LastTarget
    {
        get { return last_target; }
    }

    public Action Callback
    {
        get { return callback; }
    }

    public Vector3 position
    {
        get { return transform.position; }
    }

    /// <summary>
    /// Fetches or creates the agent on first use and sets a tiny radius, zero stopping distance and
    /// fixed speeds; these settings also overwrite an agent that already existed on the object.
    /// </summary>
    public NavMeshAgent navMeshAgent
    {
        get
        {
            if (agent == null)
            {
                agent = MonoBehaviourExtension.GetOrAddComponent<NavMeshAgent>(this);
                agent.radius = 0.01f;
                agent.speed = 5;
                agent.angularSpeed = 360;
                agent.acceleration = 45;
                agent.stoppingDistance = 0.0f;
            }
            return agent;
        }
    }

    public void MoveTo(Vector3 pos, Action callback = null)
    {
        moving = true;
        this.target = pos;
        this.callback = callback;
        still_count = 0;

        // When already within 0.01 of the target, the move ends at once and the callback runs
        // inside this call, before MoveTo returns.
        if (IsSamePosition(pos, position))
        {
            Call_MoveEnd();
        }
        else
        {
            navMeshAgent.SetDestination(pos);
        }
    }

    public void MoveTo<T>(Vector3 pos, Action<T> callback = null, T arg = default (T))
    {
        Action call = null;
        if (callback != null)
        {
            // The argument is captured now, so the callback later receives the value passed to
            // MoveTo.
            call = () => { callback(arg); };
        }

        MoveTo(pos, call);
    }

    public void MoveTo(Vector3[] arrPos, Action callback = null)
    {
        
    }

    public void Stop()
    {
        moving = false;
        // Target and last_target become the current position and the agent is sent there so it
        // halts; the pending callback is discarded without running.
        target = position;
        this.callback = null;
        last_target = position;
        still_count = 0;
        navMeshAgent.SetDestination(position);
    }

    /// <summary>
    /// Only x and z are compared, so height is ignored; e.g. (1, 0, 1) and (1.005, 3, 1) count as
    /// the same position.
    /// </summary>
    private bool IsSamePosition(Vector3 pos1, Vector3 pos2)
    {
        return Mathf.Abs(pos1.x - pos2.x) < 0.01f &&
               Mathf.Abs(pos1.z - pos2.z) < 0.01f;
    }

    private void Call_MoveEnd()
    {
        Logger.Log("Update::play_navmesh_move-over");
        moving = false;
        still_count = 0;
        // The callback is cleared before it runs. If the callback calls MoveTo again, the new
        // callback it sets is kept.
        Action cb = callback;
        callback = null;
        if (cb != null)
        {
            cb();
        }
        last_target = position;
    }

    private void Update()
    {
        if (Moving)
        {
            if (IsSamePosition(position, target))
            {
                moving = false;
                Call_MoveEnd();
                return;
            }

            // lastPosition updates only on frames where the object moved, so still_count counts a
            // run of frames in place; at 20 the move ends as if it had arrived, callback included.
            if (IsSamePosition(position, lastPosition))
            {
                still_count++;
                if (still_count >= 20)
                {
                    Call_MoveEnd();
                }
                return;
            }
            else
            {
                still_count = 0;
                lastPosition = position;
            }
        }
    }
}
