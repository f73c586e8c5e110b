/*
 * Backs a definitions-update dialog as an ICommand. It supplies the labels, tooltips, icon and
 * dialog location the view shows, holds the user's parameter-range choice and which definition
 * kinds to update, and highlights the matching Excel ranges on the sheet.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Excel = Microsoft.Office.Interop.Excel;

    public interface IDefinitionsUpdateSelector : ICommand
    {
        string FunctionDefinitionsLabel { get; }
        string VariableDefinitionsLabel { get; }

        System.Drawing.Icon FormIcon { get; }
        string Title { get; }
        string ParameterRangesLabel { get; }

        string OkButtonText { get; }
        string CancelButtonText { get; }

        string[] ParamRanges { get; }
        int[] ParamRangesSelected { get; set; }

        string ParamtersTooltip { get; }
        bool IsSelected { get; set; }

        /// <summary>
        /// SelectedRange and Ranges hold Excel Range objects, unlike the string names in
        /// ParamRanges; RangeLookup maps string keys to the same Range type.
        /// </summary>
        Excel.Range[] SelectedRange { get; set; }
        Excel.Range[] Ranges { get; }
        
        void HighlightSelectedRange();
        void DeHighlightRanges();

        /// <summary>
        /// Each definition kind has a settable checked state, a read-only caption and a settable
        /// enabled flag.
        /// </summary>
        bool UpdateVariableDefinitions { get; set; }
        string UpdateVariableDefinitionsText { get; }
        bool UpdateVariableDefinitionsEnabled { get; set; }
        string VariablesTooltip { get; }

        bool UpdateFunctionDefinitions { get; set; }
        string UpdateFunctionDefinitionsText { get; }
        bool UpdateFunctionDefinitionsEnabled { get; set; }
        string FunctionsTooltip { get; }
        
        Dictionary<string, Excel.Range> RangeLookup { get; }
        IExcelRangeUtil RangeUtil { get; }

        System.Drawing.Point DialogLocation { get; set; }
    }
}
