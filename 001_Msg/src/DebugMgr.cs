/*
 * Provides category-filtered debug logging that exists only in editor builds. Each DebugType may
 * have an entry in a static table that holds an on/off flag and a color, and Debug checks that
 * entry before it formats anything. A message that passes is prefixed with its category name,
 * wrapped in a rich-text color tag and written as a Unity warning. Nothing is written when
 * Logger.logLevel is above 2.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public enum DebugType
{
    All,
    HeroController,
    Formation,

    Btn,
    Tips,

    HookHelp,
    Task,

    //Guide
    GuideCheck,
    GuideProgress,
    GuideUI,
    Guide,
    GuideAcess,
    Story,

    FunctionOpen
}

public static class DebugMgr
{
    private static bool canLog;

    private struct debuginfo
    {
        private bool canDebug;
        private Color color;

        public debuginfo(bool canDebug, Color color)
        {
            this.canDebug = canDebug;
            this.color = color;
        }

        public bool CanDebug
        {
            get
            {
                return canDebug;
            }
        }

        public Color Color
        {
            get
            {
                return color;
            }
        }
    }

    /// <summary>
    /// A category with no entry in this table, such as All, is never logged. In the table as built,
    /// Formation is the only enabled category.
    /// </summary>
    private static Dictionary<DebugType, debuginfo> dic;

    static DebugMgr()
    {
        canLog = true;
        dic = new Dictionary<DebugType, debuginfo>()
        {
            {DebugType.Btn,new debuginfo(false, Color.magenta)},
            {DebugType.Tips,new debuginfo(false, Color.gray)},
            {DebugType.HookHelp,new debuginfo(false, Color.black)},
            {DebugType.Task,new debuginfo(false, Color.blue)},
            {DebugType.GuideCheck,new debuginfo(false, Color.cyan)},
            {DebugType.GuideProgress,new debuginfo(false, Color.red)},
            {DebugType.GuideUI,new debuginfo(false, Color.magenta)},
            {DebugType.Guide,new debuginfo(false, Color.yellow)},
            {DebugType.GuideAcess,new debuginfo(false, Color.blue)},
            {DebugType.Story,new debuginfo(false, Color.blue)},
            {DebugType.FunctionOpen,new debuginfo(false, Color.cyan)},
            {DebugType.HeroController, new debuginfo(false, Color.red)},
            {DebugType.Formation, new debuginfo(true, Color.red)},
        };
    }

    /// <summary>
    /// Each color channel runs 0–1 and is scaled to 0–255, then the three are packed into one int
    /// and printed as six hex digits. For example, Color.red (1,0,0) gives 0xFF0000, which is
    /// written as "&lt;color=#FF0000&gt;".
    /// </summary>
    private static void LogWithColor(string message, Color color)
    {
        if (Logger.logLevel > 2)
            return;
        int v = ((int)(color.r * 255)) << 16 | ((int)(color.g * 255)) << 8 | (int)(color.b * 255);
        var sb = new StringBuilder();
        sb.Append("<color=#").Append(v.ToString("X6")).Append(">")
                .Append("-->").Append(message)                
                .Append("</color>");

        UnityEngine.Debug.LogWarning(sb.ToString());
    }

    /// <summary>
    /// The Conditional attribute removes calls to this method, including evaluation of their
    /// arguments, unless UNITY_EDITOR is defined.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void Debug(DebugType type, object msg)
    {
        if (canLog && dic.ContainsKey(type))
        {
            debuginfo info = dic[type];
            if (info.CanDebug)
            {
                LogWithColor(new StringBuilder("[").Append(type).Append("]     ").Append(msg).ToString(),
                    dic[type].Color);
            }
        }
    }
}
