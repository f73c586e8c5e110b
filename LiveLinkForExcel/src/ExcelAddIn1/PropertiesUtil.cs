/*
 * Parses a property description made of a name, a kind and key=value pairs. For example, plot1
 * Surface expr=T title="Temp field" gives Name plot1, Kind Surface, and a dictionary holding
 * expr=T and title=Temp field. Text can come through the constructor or the write-only Property
 * setter, and both go through Initialize.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
namespace ExcelAddIn1 {
    public class PropertiesUtil : IPropertiesUtil {
         public System.String Name { get; private set; }
            public System.String Kind { get; private set; }
        public System.Collections.Specialized.StringDictionary Values { get; private set; }
        public System.String Property {
            set {
                // A null assignment is ignored, and the previous parse is kept.
                if (value != null) {
                    Initialize(value);
                }
            }
        }
        public PropertiesUtil(System.String str) {
            Values = new StringDictionary();
            if (str == null) {
                return;
            }
            Initialize(str);
        }
        public PropertiesUtil() {
            Values = new StringDictionary();
        }
        private void Initialize(string str) {
            Match header = Regex.Match(str, "(\\w+) (\\w+)");
            // The header match is not anchored, so the first two words joined by a single space
            // are taken. When there is no match, the earlier Name, Kind and Values stay as they
            // were.
            if (!header.Success) {
                return;
            }
            Name = header.Groups[1].Value;
            Kind = header.Groups[2].Value;
            Values = ExtractValues(str);
        }
        public System.String GetName() {
            return Name;
        }
        public System.String GetKind() {
            return Kind;
        }
        public System.Collections.Specialized.StringDictionary GetValues() {
            return Values;
        }
        public System.String Get(System.String key) {
            if (Values.ContainsKey(key)) {
                return Values[key];
            }
            return null;
        }
        public System.Collections.Specialized.StringDictionary ExtractValues(System.String str) {
            StringDictionary values = new StringDictionary();
            if (str == null) {
                return values;
            }
            // Requires whitespace after the kind, so "plot1 Surface" alone yields an empty
            // dictionary.
            Match match = Regex.Match(str, "(\\w+) (\\w+)\\s(.*)", RegexOptions.Singleline);
            if (!match.Success) {
                return values;
            }
            string body = match.Groups[3].Value;
            // Unquoted values stop at the first non-word character, so x=1.5 stores 1. Quoted
            // values run lazily to the next quote and are stored without the quotes. A repeated
            // key keeps its last value, and StringDictionary compares keys case-insensitively.
            foreach (Match pair in Regex.Matches(body, "(\\w+)=(\\w+|\".*?\")")) {
                string key = pair.Groups[1].Value;
                string value = pair.Groups[2].Value;
                if (value.StartsWith("\"")) {
                    values[key] = value.Substring(1, value.Length - 2);
                } else {
                    values[key] = value;
                }
            }
            return values;
        }
    }
}
