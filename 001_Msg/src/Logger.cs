using UnityEngine;

/// <summary>
/// Game log. Messages have levels 1 (log), 2 (warning) and 3 (error); a message is printed only
/// when its level is at least logLevel, which config.property sets at launch (0 prints all).
/// </summary>
public class Logger
{
    public static int logLevel = 0;

    public static void Log(string message)
    {
        if (logLevel <= 1)
        {
            Debug.Log(message);
        }
    }

    public static void LogWarn(string message)
    {
        if (logLevel <= 2)
        {
            Debug.LogWarning(message);
        }
    }

    public static void LogError(string message)
    {
        if (logLevel <= 3)
        {
            Debug.LogError(message);
        }
    }
}
