/*
 * Takes property text through a write-only Property setter and reads it back as key lookups, a
 * kind, a name or a StringDictionary.
 */
using System.Collections.Specialized;

namespace ExcelAddIn1
{
    public interface IPropertiesUtil
    {
        StringDictionary ExtractValues(string str);

        string Get(string key);

        string GetKind();

        string GetName();

        StringDictionary GetValues();

        string Property { set; }
    }
}
