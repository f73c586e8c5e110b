namespace RallaVik
{
    /// <summary>
    /// Version constants only; FullVersion is composed at compile time.
    /// </summary>
    public struct RennetorVersion
    {
        public const string MajorVersion = "5.2.1";
        public const string FullVersion = MajorVersion + "." + build;
        private const string name = "5.2";
        private const string major = "1";
        private const string build = "262";
    }
}
