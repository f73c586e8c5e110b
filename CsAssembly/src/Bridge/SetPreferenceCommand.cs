namespace IxteTia.Bridge {
    using Rennetor.Command;

    /// <summary>
    /// Set (store) a preference.
    /// </summary>
    public class SetPreferenceCommand : BridgeCommand {
        
        /// <summary>
        /// Creates a SetPreferenceCommand for a String preference.
        /// </summary>
        /// <param name="name">Preference node name</param>
        /// <param name="value">Preference value</param>
        public SetPreferenceCommand(string name, string value)
            : base(CommandType.SETPREFERENCE) {
            AddParameter("Name", name);
            AddParameter("String", value);
        }
        
        /// <summary>
        /// Creates a SetPreferenceCommand for a Boolean preference.
        /// </summary>
        /// <param name="name">Preference node name</param>
        /// <param name="value">Preference value</param>
        public SetPreferenceCommand(string name, bool value)
            : base(CommandType.SETPREFERENCE)
        {
            AddParameter("Name", name);
            AddParameter("Boolean", value);
        }
        
        /// <summary>
        /// Creates a SetPreferenceCommand for a String array preference.
        /// </summary>
        /// <param name="name">Preference node name</param>
        /// <param name="value">Preference value</param>
        public SetPreferenceCommand(string name, string[] value)
            : base(CommandType.SETPREFERENCE)
        {
            AddParameter("Name", name);
            AddParameter("StringArray", value);
        }
    }
}
