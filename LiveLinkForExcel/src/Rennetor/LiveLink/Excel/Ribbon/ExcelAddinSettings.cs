/*
 * Wraps the add-in's persisted user settings and some live Excel application properties behind
 * IExcelAddinSettings. Most properties read and write Settings.Default, which holds the values in
 * memory; they reach the user's settings store only when Save is called, so several properties can
 * be changed and then saved with one call. The members that go through
 * Globals.ThisAddIn.Application (UI language, alerts, status bar, international separators and
 * country values) are never persisted: each read queries the running Excel, and each set takes
 * effect in Excel at once.
 */
using Rennetor.LiveLink.Excel.Ribbon.Properties;
using System.Collections.Specialized;
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class ExcelAddinSettings : IExcelAddinSettings
    {
        public bool InsertGraphics
        {
            get
            {
                return Settings.Default.insertgraphics;
            }

            set
            {
                Settings.Default.insertgraphics = value;
            }
        }

        public Point DialogLocation
        {
            get
            {
                return Settings.Default.dialoglocation;
            }

            set
            {
                Settings.Default.dialoglocation = value;
            }
        }

        /// <summary>
        /// Writes every pending change in Settings.Default, including changes made outside this
        /// class, because both use the same instance; without this call, values set through the
        /// setters are lost when Excel closes.
        /// </summary>
        public void Save()
        {
            Settings.Default.Save();
        }

        public bool UseGraphics
        {
            get
            {
                return Settings.Default.usegraphics;
            }

            set
            {
                Settings.Default.usegraphics = value;
            }
        }

        public bool ClassKitLicense
        {
            get
            {
                return Settings.Default.ckl;
            }

            set
            {
                Settings.Default.ckl = value;
            }
        }

        public string HostName
        {
            get
            {
                return Settings.Default.hostname;
            }

            set
            {
                // Null and empty both become string.Empty, so after any set the stored host name
                // is never null; setting null and reading back gives "".
                Settings.Default.hostname = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        public string Port
        {
            get
            {
                return Settings.Default.port;
            }

            set
            {
                // Same normalisation as HostName; the port is kept as text and is not checked for
                // being numeric here.
                Settings.Default.port = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        public bool SplitValue
        {
            get
            {
                return Settings.Default.splitvalue;
            }

            set
            {
                Settings.Default.splitvalue = value;
            }
        }

        public bool Thumbnail
        {
            get
            {
                return Settings.Default.thumbnail;
            }

            set
            {
                Settings.Default.thumbnail = value;
            }
        }

        public bool Formatting
        {
            get
            {
                return Settings.Default.formatting;
            }

            set
            {
                Settings.Default.formatting = value;
            }
        }

        public bool Frames
        {
            get
            {
                return Settings.Default.frames;
            }

            set
            {
                Settings.Default.frames = value;
            }
        }

        public bool AutoWidth
        {
            get
            {
                return Settings.Default.autowidth;
            }

            set
            {
                Settings.Default.autowidth = value;
            }
        }

        public float Scaling
        {
            get
            {
                // InsertGraphics uses this as the picture scale factor only when the
                // InsertGraphics setting is on; for example, 1.5 makes the exported picture half
                // again as large.
                return Settings.Default.scaling;
            }

            set
            {
                Settings.Default.scaling = value;
            }
        }

        public int GeometryDetail
        {
            get
            {
                return Settings.Default.geometrydetail;
            }

            set
            {
                Settings.Default.geometrydetail = value;
            }
        }

        public bool ShowProgress
        {
            get
            {
                return Settings.Default.showprogress;
            }

            set
            {
                Settings.Default.showprogress = value;
            }
        }

        public bool ManualLanguage
        {
            get
            {
                return Settings.Default.manuallanguage;
            }

            set
            {
                Settings.Default.manuallanguage = value;
            }
        }

        public string Language
        {
            get
            {
                return Settings.Default.language;
            }

            set
            {
                // Same normalisation as HostName and Port, so the stored language name is never
                // null after a set.
                Settings.Default.language = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        public bool OverWriteCheck
        {
            get
            {
                return Settings.Default.overwritecheck;
            }

            set
            {
                Settings.Default.overwritecheck = value;
            }
        }

        public bool RememberPassword
        {
            get
            {
                return Settings.Default.rememberPassword;
            }

            set
            {
                Settings.Default.rememberPassword = value;
            }
        }

        public string Username
        {
            get
            {
                return Settings.Default.username;
            }
            set
            {
                // Unlike HostName, Port and Language, null is stored as given here and can be read
                // back as null.
                Settings.Default.username = value;
            }
        }

        public string Password
        {
            get
            {
                return Settings.Default.password;
            }
            set
            {
                Settings.Default.password = value;
            }
        }

        public int LanguageId
        {
            get
            {
                // Read-only: each access asks Excel's LanguageSettings for the id of its
                // user-interface language.
                return Globals.ThisAddIn.Application.LanguageSettings[Microsoft.Office.Core.MsoAppLanguageID.msoLanguageIDUI];
            }
        }

        public bool DisplayAlerts
        {
            get
            {
                return Globals.ThisAddIn.Application.DisplayAlerts;
            }
            set
            {
                // Writes straight to Excel, so setting false suppresses Excel's prompts for the
                // whole application until it is set back to true.
                Globals.ThisAddIn.Application.DisplayAlerts = value;
            }
        }

        public string StatusBar
        {
            get
            {
                // When Excel controls the status bar itself, it returns false rather than text, so
                // the "as" cast makes this getter return null in that case.
                return Globals.ThisAddIn.Application.StatusBar as string;
            }
            set
            {
                // Null becomes an empty string before it reaches Excel.
                Globals.ThisAddIn.Application.StatusBar = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Returns the stored collection itself, so edits made through the getter are kept in
        /// settings only after Save.
        /// </summary>
        /// <summary>
        /// Excel's separators and country settings, read from the running Excel on every access.
        /// </summary>
        public string ExcelListSeparator
        {
            get
            {
                // The list separator Excel uses at this moment, for example ";" under locales
                // where "," is the decimal separator.
                return Globals.ThisAddIn.Application.International[Microsoft.Office.Interop.Excel.XlApplicationInternational.xlListSeparator];
            }
        }

        public string ExcelDecimalPointSeparator
        {
            get
            {
                // The decimal separator Excel uses at this moment, for example "." or ",".
                return Globals.ThisAddIn.Application.International[Microsoft.Office.Interop.Excel.XlApplicationInternational.xlDecimalSeparator];
            }
        }

        public double? ExcelCountryCode
        {
            get
            {
                return System.Convert.ToDouble(Globals.ThisAddIn.Application.International[Microsoft.Office.Interop.Excel.XlApplicationInternational.xlCountryCode]);
            }
        }

        public double? ExcelCountrySetting
        {
            get
            {
                // Same conversion as ExcelCountryCode, so a null reply also becomes 0 rather than
                // null.
                return System.Convert.ToDouble(Globals.ThisAddIn.Application.International[Microsoft.Office.Interop.Excel.XlApplicationInternational.xlCountrySetting]);
            }
        }

        public bool? ExcelNonEnglishFunctions
        {
            get
            {
                // True when Excel shows function names in a language other than English.
                return Globals.ThisAddIn.Application.International[Microsoft.Office.Interop.Excel.XlApplicationInternational.xlNonEnglishFunctions];
            }
        }

        public StringCollection SelectedParameterUpdateRanges
        {
            get
            {
                return Settings.Default.SelectedParameterUpdateRanges;
            }
            set
            {
                Settings.Default.SelectedParameterUpdateRanges = value;
            }
        }

        public StringCollection SelectedVariablesUpdateRanges
        {
            get
            {
                return Settings.Default.SelectedVariablesUpdateRanges;
            }
            set
            {
                Settings.Default.SelectedVariablesUpdateRanges = value;
            }
        }

        public bool AutomaticParameterUpdate
        {
            get
            {
                return Settings.Default.AutomaticParameterUpdate;
            }
            set
            {
                Settings.Default.AutomaticParameterUpdate = value;
            }
        }
    }
}
