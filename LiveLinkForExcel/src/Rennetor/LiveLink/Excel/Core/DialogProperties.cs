/*
 * Holds named properties as PropEntry objects, built from a comma-separated list of name=value
 * pairs and read back through typed getters. Typed setters and getters convert through the stored
 * entry: booleans become "1" or "0", and integer arrays become comma-joined text. SetFromString
 * updates existing entries by case-insensitive name, while SetUnchecked can also add new ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Rennetor.LiveLink.Excel.Core.Interfaces;
using System.Collections.Specialized;

namespace Rennetor.LiveLink.Excel.Core
{
  /// <summary>
  /// Class that does the same as propertyStore
  /// </summary>
  public class DialogProperties : IDialogProperties
  {
    /// <summary>
    /// Uses the default case-sensitive comparer, so Set and the getters need the exact name, unlike
    /// SetFromString.
    /// </summary>
    private readonly Dictionary<string, PropEntry> properties;

    public DialogProperties(string data)
    {
      properties = new Dictionary<string, PropEntry>();
      Setup(data);
    }

    private void Setup(string data)
    {
      // "a=1,b=0" gives two entries; a segment without '=' raises IndexOutOfRangeException, a
      // repeated name raises ArgumentException from Add, and text after a second '=' in a segment
      // is dropped.
      string[] namevalue_strs = data.Split(',');
      foreach (string s in namevalue_strs)
      {
        string[] namevaluetype = s.Split('=');
        PropEntry entry = new PropEntry();
        entry.SetDefaultValue(namevaluetype[0], namevaluetype[1]);
        properties.Add(namevaluetype[0], entry);
      }
    }

    public void SetFromString(string str)
    {
      PropertiesUtil propstrhandler = new PropertiesUtil();
      StringDictionary result = propstrhandler.ExtractValues(str);
      foreach (DictionaryEntry pair in result)
      {
        foreach (KeyValuePair<string, PropEntry> kv in properties)
        {
          // StringDictionary keeps its keys in lower case, so lowering each property name makes
          // this match case-insensitive; extracted keys with no matching property are ignored.
          if (kv.Key.ToLowerInvariant() == (string)pair.Key)
            kv.Value.SetValue((string)pair.Value);
        }
      }
    }

    public void Set(string name, string value)
    {
      // An unknown name raises KeyNotFoundException; SetUnchecked is the variant that adds missing
      // entries.
      PropEntry entry = properties[name];
      entry.SetValue(value);
    }

    public void SetUnchecked(string name, string value)
    {
      if (properties.ContainsKey(name))
      {
        Set(name, value);
      }
      else
      {
        PropEntry entry = new PropEntry();
        // The caller gives no second SetDefaultValue argument here, so "PropString" is passed and
        // the caller's value is applied by the next call.
        entry.SetDefaultValue(name, "PropString");
        entry.SetValue(value);
        properties.Add(name, entry);
      }
    }

    public void SetUnchecked(string name, bool value)
    {
      if (properties.ContainsKey(name))
      {
        Set(name, value);
      }
      else
      {
        PropEntry entry = new PropEntry();
        entry.SetDefaultValue(name, "PropString");
        entry.SetValue(value ? "1" : "0");
        properties.Add(name, entry);
      }
    }

    public void Set(string name, bool value)
    {
      PropEntry entry = properties[name];
      entry.SetValue(value ? "1" : "0");
    }

    public void Set(string name, int value)
    {
      PropEntry entry = properties[name];
      entry.SetValue(value.ToString());
    }

    public void Set(string name, int[] value)
    {
      // {1, 2, 3} is stored as "1,2,3".
      string str = string.Join(",", value);
      PropEntry entry = properties[name];
      entry.SetValue(str);
    }

    public string GetString(string name)
    {
      PropEntry entry = properties[name];
      return entry.GetString();
    }

    public int GetInt(string name)
    {
      PropEntry entry = properties[name];
      return entry.GetInt();
    }

    public bool GetBool(string name)
    {
      PropEntry entry = properties[name];
      // Any stored integer other than 1, such as 0 or 2, reads as false.
      if (entry.GetInt() == 1)
        return true;
      else
        return false;
    }

    public int[] GetIntArray(string name)
    {
      PropEntry entry = properties[name];
      return entry.GetIntArray();
    }
    public int[] GetIntArray(string name, int offset)
    {
      PropEntry entry = properties[name];
      return entry.GetIntArray(offset);
    }


    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      bool first = true;
      // Follows dictionary enumeration order, for example "a = 1, b = 0".
      foreach (PropEntry entry in properties.Values)
      {
        if (!first)
          sb.Append(", ");
        first = false;
        sb.Append(entry.Name);
        sb.Append(" = ");
        sb.Append(entry.PropValue);
      }
      return sb.ToString();
    }
  }
}
