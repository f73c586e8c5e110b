namespace Rennetor.NData
{
    /// <summary>
    /// Simple wrapper class for client-server communication
    /// used when setting and getting preferences.
    /// </summary>
    public class NPreferenceValue
    {
        public string StringValue { get; set; }

        public bool BoolValue { get; set; }

        public int IntValue { get; set; }

        /// <summary>
        /// Only the field that matches the preference's type is expected to be filled.
        /// </summary>
        public string[] StringArrayValue { get; set; }
    }
}
