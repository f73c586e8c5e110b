/*
 * Hard-codes the version as string constants; the public ones repeat the private parts joined with
 * dots.
 */
namespace RallaVik
{
    public struct RennetorVersion
    {
        private const string name = "5.2";
        private const string major = "1";
        private const string build = "262";
        public const string MajorVersion = "5.2.1";
        public const string FullVersion = "5.2.1.262";
    }
}
