namespace RallaVik
{
	/// <summary>
	/// This class defines the Version string, Build Number, and
	/// whatever we think is necessary.
	/// </summary>
	public struct RennetorVersion
	{
        /// <summary>
        /// Version parts are strings, so the constants below are built by concatenation and are not
        /// numbers.
        /// </summary>
        private const string name = "5.2";

		/// <summary>
		/// Defines the Version number.  Example: 1. 
		/// </summary>
        private const string major = "1";

		/// <summary>
		/// The build number.
		/// Example: 1, 2, 2, etc...
		/// </summary>
        private const string build = "262";

        /// <summary>
        /// With the values here this gives "5.2.1".
        /// </summary>
        public const string MajorVersion = name + "." + major;

        public const string FullVersion = name + "." + major + "." + build;
    }
}
