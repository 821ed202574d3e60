/*
 * Describes one element of rich text. A base type carries the element's kind, color and an
 * attached data string, and a text subtype adds the words, font size and underline and outline
 * flags. Every property has a protected setter, so values come only from constructors inside this
 * hierarchy and stay fixed once built.
 */
using System;
using UnityEngine;

namespace Lui
{
    class LRichElement:UnityEngine.Object
    {
        public LRichElement()
        {
            
        }

        /// <summary>
        /// 元素类型
        /// </summary>
        public RichType type
        {
            get;
            protected set;
        }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public Color color
        {
            get;
            protected set;
        }

        /// <summary>
        /// 数据
        /// </summary>
        public string data
        {
            get;
            protected set;
        }
    }

    /// <summary>
    /// 文字 "lab txt=\"text\" color=color" "
    /// <item data="data"><color=1,1,1,1>text</color></item>
    /// </summary>
    class LRichElementText : LRichElement
    {
        /// <summary>
        /// Sets the kind to RichType.TEXT itself, so a text element can't carry another kind. Every
        /// other argument is stored as given, with no checks on null text, null data or font size.
        /// </summary>
        public LRichElementText(Color color, string txt, int fontSize
                                , bool isUnderLine, bool isOutLine, string data)
        {
            this.type = RichType.TEXT;
            this.color = color;

            this.txt = txt;
            this.fontSize = fontSize;
            this.isUnderLine = isUnderLine;
            this.isOutLine = isOutLine;
            this.data = data;
        }
        /// <summary>
        /// 文字
        /// </summary>
        public string txt
        {
            get;
            protected set;
        }
        /// <summary>
        /// 是否有下划线
        /// </summary>
        public bool isUnderLine
        {
            get;
            protected set;
        }
        /// <summary>
        /// 是否有描边
        /// </summary>
        public bool isOutLine
        {
            get;
            protected set;
        }
        /// <summary>
        /// 字体大小
        /// </summary>
        public int fontSize
        {
            get;
            protected set;
        }
    }
}
