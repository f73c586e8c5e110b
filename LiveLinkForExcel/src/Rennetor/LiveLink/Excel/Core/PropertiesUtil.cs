/*
 * Parses a property line of the form name kind key=value key="quoted text" into Name, Kind and a
 * key/value dictionary. The constructor and the write-only Property setter both run Initialize.
 * Initialize takes the first two words, then has ExtractValues rescan the string for the pairs
 * that follow them. Get reads from the resulting dictionary.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    public class PropertiesUtil : IPropertiesUtil 
    { 
        #region Implementation of IPropertiesUtil

        public String Name { get; private set; }
        public String Kind { get; private set; }
        public StringDictionary Values { get; private set; }

        public String Property 
        { 
            set
            {
                // A null assignment is ignored. A string without two space-separated words also
                // leaves the previous Name, Kind and Values in place.
                if (value != null)
                {
                    Initialize(value);
                }
            }
        }

        public PropertiesUtil (String str)
        {
            Values = new StringDictionary ();
            if (str == null)
            {
                return;
            }
            Initialize (str);
        }

        private void Initialize(String str)
        {
            // The pattern is not anchored, so it takes the first two word runs joined by exactly
            // one space anywhere in the string.
            var m = Regex.Match (str, @"(\w+) (\w+)");
            if (! m.Success)
            {
                return;
            }
            Name = m.Groups[1].Value;
            Kind = m.Groups[2].Value;
            Values = ExtractValues (str);
        }

        public PropertiesUtil ()
        {
            Values = new StringDictionary();
        }

        public String GetName ()
        {
            return Name;
        }

        public String GetKind ()
        {
            return Kind;
        }

        public StringDictionary GetValues ()
        {
            return Values;
        }

        public String Get(String key)
        {
            // A missing key yields null rather than throwing; StringDictionary compares keys
            // case-insensitively.
            if (!Values.ContainsKey (key))
            {
                return null;
            }
            return Values[key];
        }

        public StringDictionary ExtractValues (String str)
        {
            StringDictionary values = new StringDictionary ();

            if (str == null)
            {
                return values;
            }
            // Singleline lets the tail span line breaks. A line holding only "name kind", with no
            // whitespace after it, passes Initialize's match but gives an empty dictionary here.
            var m = Regex.Match (str, @"(\w+) (\w+)\s(.*)", RegexOptions.Singleline);
            if (! m.Success)
            {
                return values;
            }
            string s = m.Groups[3].Value;

            // Example: the tail color=red title="My plot" gives color → red and title → My plot. A
            // quoted value ends at the next quote, so it cannot contain one, and a repeated key
            // keeps its last value.
            MatchCollection matches = Regex.Matches(s, "(\\w+)=(\\w+|\".*?\")");
            foreach (Match match in matches)
            {
                String k = match.Groups[1].Value;
                String v = match.Groups[2].Value;
                if (v.StartsWith ("\"")) 
                {
                    // Strips the opening and closing quote.
                    values[k] = v.Substring(1, v.Length - 2);
                }
                else 
                {
                    values[k] = v;
                }
            }
            return values;
        }
        #endregion
    }
}
