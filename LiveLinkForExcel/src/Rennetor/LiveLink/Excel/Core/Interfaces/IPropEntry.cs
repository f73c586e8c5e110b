/*
 * Declares a named entry with string setters and with int, int-array and string readers.
 * GetIntArray has a second overload that takes an int offset.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IPropEntry
    {
        int GetInt();

        int[] GetIntArray();

        int[] GetIntArray(int offset);

        string GetString();

        string Name { get; }

        string PropValue { get; }

        void SetDefaultValue(string name, string t);

        void SetValue(string value);
    }
}
