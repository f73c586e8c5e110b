/*
 * Compile-time version strings: MajorVersion joins name and major as 5.2.1, and FullVersion
 * appends build as 5.2.1.262.
 */
namespace RallaVik
{
    public struct RennetorVersion
    {
        const string name = "5.2";
        const string major = "1";
        const string build = "262";
        public const string MajorVersion = name + "." + major;
        public const string FullVersion = name + "." + major + "." + build;
    }
}
