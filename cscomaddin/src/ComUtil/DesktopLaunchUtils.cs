using System.IO;
using RallaVik;

namespace Rennetor.ComUtil
{
    /// <summary>
    /// The CAD add-ins' start settings: their ini file (comsoladdin.ini beside the add-in) holds
    /// one desktop argument a line (e.g. -Dcs.develop=on), read into the system properties.
    /// </summary>
    public static class DesktopLaunchUtils
    {
        public const string IniFileName = "comsoladdin.ini";

        /// <summary>The product's name, e.g. "RENNETOR 5.2".</summary>
        public static string GuiName { get; private set; }

        /// <summary>The version as the add-ins name it, e.g. "v52" for 5.2.</summary>
        public static string VersionName { get; private set; }

        public static bool DevelopmentMode { get; private set; }

        /// <summary>
        /// Reads iniFileName (comsoladdin.ini when null) in the folder, when it exists, then the
        /// names and the develop mode from the system properties.
        /// </summary>
        public static void ReadIniFile(string iniFileFolder, string iniFileName)
        {
            string iniFile = Path.Combine(iniFileFolder, iniFileName ?? IniFileName);
            if (File.Exists(iniFile))
                SystemUtil.ParseCommandLineArguments(File.ReadAllLines(iniFile));

            GuiName = SystemUtil.GetVersionName();
            VersionName = "v" + GuiName.Replace("RENNETOR", "").Trim().Replace(".", "");
            DevelopmentMode = SystemUtil.IsDevelop();
        }
    }
}
