/*
 * Base for states with virtual enter, leave and update hooks, an optional stored parameter, and a
 * ToString-derived name.
 */
using UnityEngine;

public class State {
	public string stateName{ get { return mName; } }

	protected string mName;
    protected object mParam;

	public State () {
		// For a class that doesn't override ToString, this is the runtime type's name, so each
		// subclass is named after itself.
		mName = this.ToString ();	
	}

	public virtual void SetParam(object param)
    {
        mParam = param;
	}

	public virtual void EnterState () {
	}
	
	public virtual void LeaveState () {
	}

	public virtual void OnUpdate() {
	}
	
}
