// Stand-in for the game engine (UnityEngine): the console log. Each line goes to standard output
// with its kind in front, and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Each message goes to standard output as "[kind] text" (null as "Null"), then to
    /// Application.RaiseLogMessage; the context object that Unity uses is ignored here.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }

        public static void LogWarning(object message) { Write(LogType.Warning, message); }

        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }

        public static void LogError(object message) { Write(LogType.Error, message); }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message + Environment.NewLine + exception.StackTrace);
        }

        static readonly object writeLock = new object();

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (writeLock) Console.Out.WriteLine("[" + type + "] " + text);
            Application.RaiseLogMessage(text, type);
        }
    }

    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }
}
