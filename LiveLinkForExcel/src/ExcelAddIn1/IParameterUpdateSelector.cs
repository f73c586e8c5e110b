/*
 * Declares the parameter update command. It exposes read-only captions and range lists for its
 * dialog, the choice between updating all or only selected ranges, and an option for other
 * definition types. It also holds the Excel ranges behind the list, which can be highlighted and
 * dehighlighted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Util;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IParameterUpdateSelector : ICommand
    {
        System.Drawing.Icon FormIcon { get; }
        string Title { get; }
        string OkButtonText { get; }
        string CancelButtonText { get; }
        string[] ParamRanges { get; }
        /// <summary>
        /// Selected entries are given as an int array next to the ParamRanges string list.
        /// </summary>
        int[] ParamRangesSelected { get; set; }
        bool ParamRangesEnabled { get; }
        string Warning { get; }
        string UpdateActionGroupBoxText { get; }
        string UpdateAllRadioButtonText { get; }
        string UpdateWithSelectedRadioButtonText { get; }
        bool IsSelected { get; set; }
        bool UpdateWithSelectedSelected { get; set; }
        bool UpdateAllSelected { get; set; }
        /// <summary>
        /// SelectedRange is read/write, while Ranges is get-only.
        /// </summary>
        Excel.Range[] SelectedRange { get; set; }
        Excel.Range[] Ranges { get; }
        void HighlightSelectedRange();
        void DeHighlightRanges();
        bool UpdateOtherDefinitionTypes { get; set; }
        bool UpdateOtherDefinitionTypesEnabled { get; set; }
        string UpdateOtherDefinitionTypesText { get; }
        /// <summary>
        /// HasOtherDefinitionTypes gives a bool check beside the method that returns those ranges.
        /// </summary>
        Excel.Range[] GetOtherDefinitionTypeRanges();
        bool HasOtherDefinitionTypes();

        /// <summary>
        /// Get-only dictionary from string keys to Excel ranges, so entries change only through the
        /// returned dictionary.
        /// </summary>
        Dictionary<string, Excel.Range> RangeLookup { get; }
    }
}
