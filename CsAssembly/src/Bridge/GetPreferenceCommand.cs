namespace IxteTia.Bridge {
    using Rennetor.Command;

    /// <summary>
    /// Get a preference.
    /// </summary>
    public class GetPreferenceCommand : BridgeCommand {

        /// <summary>
        /// Creates a GetPreferenceCommand.
        /// </summary>
        /// <param name="name">The preference.</param>
        public GetPreferenceCommand(string name) 
            : base(CommandType.GETPREFERENCE)
        {
            // Only the name is sent; the answer carries the value.
            AddParameter("Name", name);
        }
    }
}
