namespace RallaVik
{
    public struct RennetorVersion
    {
        private const string name = "5.2";
        private const string major = "1";
        private const string build = "262";

        public const string MajorVersion = name + "." + major;

        /// <summary>
        /// Const strings are folded at compile time, so other assemblies keep the value they were
        /// built against until they are rebuilt.
        /// </summary>
        public const string FullVersion = name + "." + major + "." + build;
    }
}
