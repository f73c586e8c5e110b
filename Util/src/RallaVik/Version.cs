namespace RallaVik {
    public class Version {

		public static string name = "RENNETOR 5.2";
        public static string ext = "a";
		public static int major = 1;
		public static int build = 262;
		
		public static string GetVersionString() {
			return GetFullName() + ext;
		}

		public static string GetFullName() {
			return name + "." + major + "." + build;
		}

		public static string GetProductFullName() {
			return name.Replace(" ", " " + GetProduct() + " ") + "." + major + "." + build;
		}

		/// <summary>
		/// The application client is checked before the Multiphysics client; anything else counts
		/// as Multiphysics.
		/// </summary>
		private static string GetProduct()
		{
			if (SystemUtil.IsApplicationClient())
			{
				return "Client";
			}
			else if (SystemUtil.IsMphClient())
			{
				return "Multiphysics Client";
			}
			else
			{
				return "Multiphysics";
			}
		}
	}
}
