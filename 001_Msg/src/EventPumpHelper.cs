using System;
using UnityEngine;

/// <summary>
/// Receives the "RunCallback" completion message of a tween and runs the Action it carries.
/// </summary>
public class EventPumpHelper : MonoBehaviour
{
    void RunCallback(object callback)
    {
        Action action = callback as Action;
        if (action != null)
            action();
    }
}
