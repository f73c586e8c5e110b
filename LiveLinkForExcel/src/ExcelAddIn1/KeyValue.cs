/*
 * Pairs one string key with one string value, both settable after construction.
 */
namespace ExcelAddIn1
{
    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public KeyValue(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
