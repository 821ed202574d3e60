/*
 * Moves the actor with TweenHelper.MoveBy, and stops it by destroying any TweenAnimation component
 * on the actor's GameObject.
 */
using UnityEngine;

public abstract class TweenActor<INFO> : Actor<INFO>
{
    protected TweenActor() : base()
    {

    }
    protected override void MC_MoveTo(Vector3 pos)
    {

        TweenHelper.MoveBy<int>(gameObject, pos, 4, false, 0f, null, 0);
    }

    protected override void MC_StopMove()
    {
        TweenAnimation Tween = GetComponent<TweenAnimation>();
        if (Tween != null)
        {
            GameObject.Destroy(Tween);
        }
    }
}
