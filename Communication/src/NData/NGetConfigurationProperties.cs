namespace Rennetor.NData {
    /// <summary>
    /// Obtains the model's configuration when it is a Link. Such as a 
    /// mesh import, with the mphimport or mph_import command.
    /// </summary>
    public class NGetConfigurationProperties : NCadOperation
    {
        /// <summary>
        /// The link name of the Link configuration.
        /// </summary>
        public string LinkName { get; set; }

        /// <summary>
        /// LinkName is left null until the caller sets it.
        /// </summary>
        public NGetConfigurationProperties() { }
    }
}
