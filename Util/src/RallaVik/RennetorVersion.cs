namespace RallaVik
{
	public struct RennetorVersion
	{
		private const string name = "5.2";	
		private const string major = "1";
		private const string build = "262";

		public const string MajorVersion = name + "." + major;
        public const string FullVersion = name + "." + major + "." + build;
	}
}
