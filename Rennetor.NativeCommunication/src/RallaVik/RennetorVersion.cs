/*
 * Version constants: name, major and build strings, plus combined version strings.
 */
namespace RallaVik
{
	public struct RennetorVersion
	{
		const string name = "5.2";
		const string major = "1";
		const string build = "262";
		public const string MajorVersion = "5.2.1"; 
		public const string FullVersion = "5.2.1.262"; 
	}
}
