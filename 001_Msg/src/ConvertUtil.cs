using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Fills objects from text by member name: ToPVO from property text, ToTVO from a CSV sheet.
/// </summary>
public class ConvertUtil
{
    /// <summary>
    /// Each "key=value" line sets the public field or property of that name. Blank lines, lines
    /// starting with '#' and keys the object does not have are skipped; a value may itself hold '='.
    /// </summary>
    public static void ToPVO(string text, object target)
    {
        Type type = target.GetType();
        foreach (string rawLine in text.Split('\n'))
        {
            string line = rawLine.Trim();
            int equals = line.IndexOf('=');
            if (line.Length == 0 || line.StartsWith("#") || equals < 0)
            {
                continue;
            }
            string key = line.Substring(0, equals).Trim();
            string value = line.Substring(equals + 1).Trim();

            FieldInfo field = type.GetField(key, BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
            {
                field.SetValue(target, ToValue(value, field.FieldType));
                continue;
            }
            PropertyInfo property = type.GetProperty(key, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.CanWrite)
            {
                property.SetValue(target, ToValue(value, property.PropertyType), null);
            }
        }
    }

    /// <summary>
    /// One row object per sheet row, in file order. Each column fills the public field whose name
    /// equals the column head (case counts, so "CoinNum" and "coinNum" stay apart); fields without
    /// a column, and empty cells of non-text fields, keep their initial value.
    /// </summary>
    public static List<T> ToTVO<T>(CSVSheet sheet) where T : new()
    {
        List<T> rows = new List<T>();
        if (sheet.Heads == null)
        {
            return rows;
        }

        List<string> columns = new List<string>();
        List<FieldInfo> fields = new List<FieldInfo>();
        foreach (string head in sheet.Heads)
        {
            FieldInfo field = typeof(T).GetField(head.Trim(), BindingFlags.Public | BindingFlags.Instance);
            if (field != null && (field.FieldType == typeof(string) || field.FieldType.IsPrimitive || field.FieldType.IsEnum))
            {
                columns.Add(head);
                fields.Add(field);
            }
        }

        foreach (CSVRow row in sheet.Values)
        {
            T item = new T();
            for (int i = 0; i < fields.Count; i++)
            {
                string cell = row.Get(columns[i]);
                if (cell.Length == 0 && fields[i].FieldType != typeof(string))
                {
                    continue;
                }
                fields[i].SetValue(item, ToValue(cell, fields[i].FieldType));
            }
            rows.Add(item);
        }
        return rows;
    }

    static object ToValue(string text, Type type)
    {
        if (type.IsEnum)
        {
            return Enum.Parse(type, text);
        }
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
