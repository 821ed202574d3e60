// Stand-in for the Lui rich-text library's LRichText component (the library's elements and enums
// are 001_Msg/src/Lui, so this compiles into Assembly-CSharp beside them). Written from the game's
// calls (defaultLabColor, parseRichDefaultString, onClickHandler); it is not the library's code.
// The markup is a row of tags: <lab txt="text" color=#rrggbb data=x/>, <img path=name/>,
// <anim path=name fps=5.0/> and <newline />. Each tag becomes a child laid out left to right (a
// text Text, an image or animation Image of the named sprite), and newline starts the next line;
// a width is guessed from fontSize, as no font is measured. A label with data answers a click by
// calling onClickHandler with its data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace Lui
{
    public class LRichText : MonoBehaviour
    {
        /// <summary>Colour of a label that names none, as #rrggbb.</summary>
        public static string defaultLabColor = "#FFFFFF";

        public Action<string> onClickHandler;

        public int fontSize = 20;

        static readonly Regex tagRegex = new Regex("<(\\w+)((?:\\s+\\w+\\s*=\\s*(?:\"[^\"]*\"|[^\\s/>]+))*)\\s*/?>");
        static readonly Regex attrRegex = new Regex("(\\w+)\\s*=\\s*(?:\"([^\"]*)\"|([^\\s/>]+))");

        readonly List<GameObject> children = new List<GameObject>();
        float x;
        float y;

        public void parseRichDefaultString(string xml)
        {
            foreach (GameObject child in children) Destroy(child);
            children.Clear();
            x = 0f;
            y = 0f;
            if (string.IsNullOrEmpty(xml)) return;
            foreach (Match tag in tagRegex.Matches(xml))
            {
                Dictionary<string, string> attrs = new Dictionary<string, string>();
                foreach (Match attr in attrRegex.Matches(tag.Groups[2].Value))
                    attrs[attr.Groups[1].Value] = attr.Groups[2].Success ? attr.Groups[2].Value : attr.Groups[3].Value;
                switch (tag.Groups[1].Value)
                {
                    case "lab":
                        AddText(attrs);
                        break;
                    case "img":
                    case "anim":
                        AddImage(Get(attrs, "path"));
                        break;
                    case "newline":
                        x = 0f;
                        y -= fontSize;
                        break;
                }
            }
        }

        static string Get(Dictionary<string, string> attrs, string key)
        {
            string value;
            return attrs.TryGetValue(key, out value) ? value : null;
        }

        void AddText(Dictionary<string, string> attrs)
        {
            string txt = Get(attrs, "txt") ?? string.Empty;
            string data = Get(attrs, "data");
            LRichElementText element = new LRichElementText(ParseColor(Get(attrs, "color") ?? defaultLabColor), txt, fontSize, false, false, data);
            GameObject go = AddChild("lab", txt.Length * fontSize);
            Text text = go.AddComponent<Text>();
            text.text = element.txt;
            text.color = element.color;
            text.fontSize = element.fontSize;
            if (!string.IsNullOrEmpty(data))
            {
                go.AddComponent<Button>().onClick.AddListener(() =>
                {
                    if (onClickHandler != null) onClickHandler(data);
                });
            }
        }

        void AddImage(string path)
        {
            GameObject go = AddChild("img", fontSize);
            go.AddComponent<Image>().sprite = Resources.Load<Sprite>(path);
        }

        GameObject AddChild(string name, float width)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(transform, false);
            RectTransform rect = (RectTransform)go.transform;
            rect.pivot = new Vector2(0f, 1f);
            rect.sizeDelta = new Vector2(width, fontSize);
            rect.anchoredPosition = new Vector2(x, y);
            x += width;
            children.Add(go);
            return go;
        }

        static Color ParseColor(string hex)
        {
            uint rgb;
            if (hex == null || !uint.TryParse(hex.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
                return Color.white;
            return new Color(((rgb >> 16) & 0xFF) / 255f, ((rgb >> 8) & 0xFF) / 255f, (rgb & 0xFF) / 255f, 1f);
        }
    }
}
