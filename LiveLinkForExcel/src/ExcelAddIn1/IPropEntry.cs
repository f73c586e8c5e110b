/*
 * Describes a named entry whose value is set as a string and read back as a string, int or int
 * array.
 */
namespace ExcelAddIn1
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
