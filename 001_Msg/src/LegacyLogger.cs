/*
 * Builds log lines from the local time, the title in upper case wrapped in a rich-text color tag,
 * and the message. Info lines and cyan tips go to Logger.Log, warnings to LogWarn and errors to
 * LogError.
 */
using System;
public sealed class LegacyLogger
{
	public static void Log(string title, string message)
	{
		// Null messages are dropped, and so are messages containing either substring; the other
		// three methods filter only the first substring.
		if (message == null || message.Contains("移动") || message.Contains("心跳包"))
		{
			return;
		}
		Logger.Log(DateTime.Now.ToLocalTime().ToString() + " [<color=grey>" + title.ToUpper() + "</color>] " + message);
	}

    public static void LogTip(string title, string message)
    {
        if (message == null || message.Contains("移动"))
        {
            return;
        }
        Logger.Log(DateTime.Now.ToLocalTime().ToString() + " [<color=cyan>" + title.ToUpper() + "</color>] " + message);
    }

    public static void LogWarning(string title, string message)
    {
		if (message == null || message.Contains("移动"))
		{
			return;
		}	
        Logger.LogWarn(DateTime.Now.ToLocalTime().ToString() + " [<color=yellow>" + title.ToUpper() + "</color>] " + message);
	}

	public static void LogError(string title, string message)
    {
        if (message == null || message.Contains("移动"))
        {
            return;
        }
        Logger.LogError(DateTime.Now.ToLocalTime().ToString() + " [<color=red>" + title.ToUpper() + "</color>] " + message);
	}
}
