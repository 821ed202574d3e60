using System;
using System.Collections.Generic;
using UI_struct;

/// <summary>
/// Turns the separated text of table cells and server fields into lists and maps. Empty text gives
/// an empty result; numbers are whole numbers.
/// </summary>
public static class ConvertHelper
{
    /// <summary>
    /// "3|5|8" with '|' gives [3, 5, 8].
    /// </summary>
    public static List<int> ConverStringToIntegerList(string text, char separator)
    {
        List<int> list = new List<int>();
        if (string.IsNullOrEmpty(text))
        {
            return list;
        }
        foreach (string part in text.Split(separator))
        {
            list.Add(int.Parse(part));
        }
        return list;
    }

    public static string[] ConverStringToArrary(string text, char separator)
    {
        if (string.IsNullOrEmpty(text))
        {
            return new string[0];
        }
        return text.Split(separator);
    }

    /// <summary>
    /// "1001:5" with ':' gives Map(1001, 5). A text with one part, such as "-1", gives that part as
    /// the key and 0 as the value.
    /// </summary>
    public static Map ConverStringToUIStruct(string text, char separator)
    {
        if (string.IsNullOrEmpty(text))
        {
            return new Map();
        }
        string[] parts = text.Split(separator);
        int value = parts.Length > 1 ? int.Parse(parts[1]) : 0;
        return new Map(int.Parse(parts[0]), value);
    }

    /// <summary>
    /// Entries split by separator, each "key:value": "1:100|2:50" with '|' gives two maps.
    /// </summary>
    public static List<Map> ConverStringToUIStructList(string text, char separator)
    {
        List<Map> list = new List<Map>();
        if (string.IsNullOrEmpty(text))
        {
            return list;
        }
        foreach (string entry in text.Split(separator))
        {
            list.Add(ConverStringToUIStruct(entry, ':'));
        }
        return list;
    }

    /// <summary>
    /// The text before the first separator is the Key list and the text after it the Value list,
    /// each split by itemSeparator: "1:2|3:4" gives Key [1, 2] and Value [3, 4]. Without the first
    /// separator Value is null; empty text leaves both null.
    /// </summary>
    public static MapList<int> ConverStringToUIMapListStruct(string text, char separator, char itemSeparator)
    {
        MapList<string> strings = ConverStringToUIMapListStruct_String(text, separator, itemSeparator);
        MapList<int> result = new MapList<int>();
        result.Key = strings.Key == null ? null : strings.Key.ConvertAll(int.Parse);
        result.Value = strings.Value == null ? null : strings.Value.ConvertAll(int.Parse);
        return result;
    }

    public static MapList<string> ConverStringToUIMapListStruct_String(string text, char separator, char itemSeparator)
    {
        MapList<string> result = new MapList<string>();
        if (string.IsNullOrEmpty(text))
        {
            return result;
        }
        string[] parts = text.Split(separator);
        result.Key = new List<string>(parts[0].Split(itemSeparator));
        if (parts.Length > 1)
        {
            result.Value = new List<string>(parts[1].Split(itemSeparator));
        }
        return result;
    }

    /// <summary>
    /// The same items as objects, for the list views that take object data.
    /// </summary>
    public static List<object> ConverDataToObjList<T>(this List<T> list)
    {
        List<object> objects = new List<object>(list.Count);
        foreach (T item in list)
        {
            objects.Add(item);
        }
        return objects;
    }

    /// <summary>
    /// Fills the mail text's "%1", "%2" ... with the parameters in order.
    /// </summary>
    public static string GetStr_ForUiMail(Func<string> getText, Func<string[]> getParams)
    {
        string text = getText();
        string[] parameters = getParams();
        // From the last parameter down, so "%1" does not replace the start of "%10".
        for (int i = parameters.Length - 1; i >= 0; i--)
        {
            text = text.Replace("%" + (i + 1), parameters[i]);
        }
        return text;
    }
}
