/*
 * Declares a write-only Property string and readers for a kind, a name, a single value by key and
 * StringDictionary maps. StringDictionary keys are case-insensitive.
 */
using System.Collections.Specialized;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IPropertiesUtil
    {
        string Property { set; }

        StringDictionary ExtractValues(string str);

        string Get(string key);

        string GetKind();

        string GetName();

        StringDictionary GetValues();
    }
}
