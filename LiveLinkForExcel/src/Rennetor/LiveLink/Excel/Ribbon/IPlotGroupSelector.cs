/*
 * Tracks a plot-group choice as an ICommand: a parameter list and index, a plot-type list and
 * index, and the Sol array, plus a read-only PlotTypeLabel and IsSelected.
 */
using System;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IPlotGroupSelector : ICommand
    {
        Boolean IsSelected { get; }
        string[] Parameters { get; set; }
        int ParametersSelected { get; set; }
        string[] PlotTypeData { get; set; }
        Int32 PlotTypeSelected { get; set; }
        string[] Sol{ get; set; }
        string PlotTypeLabel { get; }
    }
}
