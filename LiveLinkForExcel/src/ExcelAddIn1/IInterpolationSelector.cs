/*
 * Declares an interpolation command that stores the user's expression, range, parameter set index
 * and current tag as read/write state. It also exposes parameter sweep information and read-only
 * dialog texts, and reports whether a selection was made.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IInterpolationSelector : ICommand
    {
        bool IsSelected { get; }
        /// <summary>
        /// Sweep details come through IParamSweepInfo, whose GetSweepInfo takes a data set name.
        /// </summary>
        IParamSweepInfo ParameterSweepInfo { get; }
        string Expression { get; set; } 
        string Range { get; set; }
        int ParamSetSelected { get; set; }
        string CurrentTag { get; set; }

        string Title { get; }
        string InterpolationText { get; }
        string SelectRangeText { get; }
        bool IncludeHeader {get;}

    }
}
