using RallaVik;

namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// The installation's folders as the CAD add-ins see them.
    /// </summary>
    public static class CsPaths
    {
        /// <summary>The install root, two levels above Util.dll.</summary>
        public static string CsRoot
        {
            get { return SystemUtil.GetCsRoot(); }
        }

        public static string CsSettingsFolder
        {
            get { return SystemUtil.getSettingsDirName(); }
        }
    }
}
