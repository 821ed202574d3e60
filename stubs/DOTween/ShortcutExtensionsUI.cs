// Stand-in for the DOTween tweening library (DG.Tweening): the DO* shortcuts of the engine's UI
// graphics: colour, alpha, typed-in text. Written from the game's calls.
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensionsUI
    {
        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.color, c => target.color = c, endValue, duration, Color.Lerp, (a, b) => a + b);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.color.a, a =>
            {
                Color c = target.color;
                c.a = a;
                target.color = c;
            }, endValue, duration);
        }

        /// <summary>
        /// Types the end text in over the duration, in place of the text that was there. An end that
        /// starts with the text that was there (as with SetRelative) types in only what it adds. With
        /// rich text a tag is written whole and not counted.
        /// </summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true)
        {
            return ShortcutExtensions.Make(target, () => target.text, s => target.text = s, endValue, duration,
                (start, end, t) =>
                {
                    start = start ?? string.Empty;
                    if (end.StartsWith(start, StringComparison.Ordinal))
                        return start + Typed(end.Substring(start.Length), t, richTextEnabled);
                    return Typed(end, t, richTextEnabled);
                }, (a, b) => a + b);
        }

        /// <summary>The first share t of the text's characters, tags whole when rich.</summary>
        static string Typed(string text, float t, bool rich)
        {
            int visible = 0;
            for (int i = 0; i < text.Length; i++)
            {
                int close = text[i] == '<' && rich ? text.IndexOf('>', i) : -1;
                if (close < 0) visible++;
                else i = close;
            }
            int shown = Mathf.RoundToInt(visible * Mathf.Clamp01(t));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length && (shown > 0 || (rich && text[i] == '<')); i++)
            {
                int close = text[i] == '<' && rich ? text.IndexOf('>', i) : -1;
                if (close < 0)
                {
                    sb.Append(text[i]);
                    shown--;
                }
                else
                {
                    sb.Append(text, i, close - i + 1);
                    i = close;
                }
            }
            return sb.ToString();
        }
    }
}
