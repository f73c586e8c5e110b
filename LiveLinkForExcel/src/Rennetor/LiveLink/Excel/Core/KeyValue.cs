/*
 * Pairs a string key with a string value; both are set by the constructor and can be changed
 * later.
 */
namespace Rennetor.LiveLink.Excel.Core
{
    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public KeyValue(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }
    }
}
