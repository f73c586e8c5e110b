/*
 * Named settings of type bool, int, int[] and string each have a Get and a Set. SetUnchecked
 * covers only bool and string, and SetFromString takes a single text.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IDialogProperties
    {
        bool GetBool(string name);
        int GetInt(string name);
        int[] GetIntArray(string name);
        int[] GetIntArray(string name,int offset);
        string GetString(string name);
        void Set(string name, bool value);
        void Set(string name, int value);
        void Set(string name, int[] value);
        void Set(string name, string value);
        void SetFromString(string text);
        void SetUnchecked(string name, bool value);
        void SetUnchecked(string name, string value);
        string ToString();
    }
}
