/*
 * Stores the add-in's user preferences, from server connection and login to graphics, formatting,
 * progress and language options, with Save to persist them. Read-only members report Excel's own
 * locale settings instead, such as the list and decimal separators and the country codes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Util;
using Excel = Microsoft.Office.Interop.Excel;


namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IExcelAddinSettings
    {
        Boolean InsertGraphics { get; set; }
        Point DialogLocation { get; set;  }
        void Save();

        Boolean UseGraphics { get; set; }
        Boolean ClassKitLicense { get; set; }
        string HostName { get; set; }
        string Port { get; set; }
        Boolean RememberPassword { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        Boolean SplitValue { get; set; }
        Boolean AutomaticParameterUpdate { get; set; }
        Boolean Thumbnail { get; set; }
        Boolean Formatting { get; set; }
        Boolean Frames { get; set; }
        Boolean AutoWidth { get; set; }
        float Scaling { get; set; }
        int GeometryDetail { get; set; }
        Boolean ShowProgress { get; set; }
        Boolean ManualLanguage { get; set; }
        string Language { get; set; }
        Boolean OverWriteCheck { get; set; }
        int LanguageId { get; }
        string ExcelListSeparator { get; }
        string ExcelDecimalPointSeparator { get; }
        /// <summary>
        /// The country values are nullable doubles and ExcelNonEnglishFunctions is a nullable bool,
        /// so each can be absent and callers must handle null.
        /// </summary>
        double? ExcelCountryCode { get; }
        double? ExcelCountrySetting { get; }

        bool? ExcelNonEnglishFunctions { get; }
        /// <summary>
        /// DisplayAlerts and StatusBar are settable, unlike the locale members above.
        /// </summary>
        Boolean DisplayAlerts { get; set; }
        string StatusBar { get; set; }
    }
}
