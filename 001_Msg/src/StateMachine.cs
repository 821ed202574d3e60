using System;
using System.Collections.Generic;

/// <summary>
/// Holds one registered state per type; ChangeState leaves the current state and enters the
/// registered state of the requested type with the given parameter.
/// </summary>
public class StateMachine
{
    private Dictionary<Type, State> mStates = new Dictionary<Type, State>();
    private State mCurState;

    public State curState
    {
        get { return mCurState; }
    }

    public void RegisterState(State state)
    {
        mStates[state.GetType()] = state;
    }

    /// <summary>
    /// Changing to the current state's type leaves and re-enters it, so a new parameter takes
    /// effect.
    /// </summary>
    public void ChangeState<T>(object param = null)
    {
        State next;
        if (!mStates.TryGetValue(typeof(T), out next))
        {
            Logger.LogError("State not registered: " + typeof(T).Name);
            return;
        }
        if (mCurState != null)
        {
            mCurState.LeaveState();
        }
        next.SetParam(param);
        mCurState = next;
        Logger.Log("Enter state: " + typeof(T).Name);
        next.EnterState();
    }

    public void OnUpdate()
    {
        if (mCurState != null)
        {
            mCurState.OnUpdate();
        }
    }
}
