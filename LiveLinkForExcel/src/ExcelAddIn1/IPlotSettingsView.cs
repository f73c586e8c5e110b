/*
 * Declares the plot settings dialog view. It holds info and settings captions, labels, plot and
 * close buttons, and the plot group and data set text boxes. It also has the parameter and
 * plot-type lists with selected indexes. Most controls have a separate Enabled flag, and the plot
 * type and its label also have a Visible flag.
 */
using System.Drawing;
using System.Windows.Forms;

using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IPlotSettingsView
    {

        string Title { get; set; }
        Icon FormIcon { get; set; }
        string PlotGroupInfoText { get; set; }
        string PlotGroupSettingsText { get; set; }
        string PlotGroupLabel { get; set; }
        string DataSetLabel { get; set; }
        string ParameterValueLabel { get; set; }
        string PlotTypeLabel { get; set; }
        bool PlotTypeLabelEnabled { get; set; }
        bool PlotTypeLabelVisible { get; set; }
        string PlotButton { get; set; }
        string CloseButton { get; set; }
        string[] Parameters { get; set; } 
        bool ParametersEnabled { get; set; } 
        int ParametersSelected { get; set; } 
        string PlotGroupTextBox { get; set; }
        bool PlotGroupTextBoxEnabled { get; set; }
        string DataSetText { get; set; }
        bool DataSetEnabled { get; set; }
        /// <summary>
        /// PlotTypeData is the item list and PlotTypeSelected is the selected index, matching the
        /// same pair on IPlotGroupSelector.
        /// </summary>
        string[] PlotTypeData { get; set; } 
        int PlotTypeSelected { get; set; }
        bool PlotTypeEnabled { get; set; }
        bool PlotTypeVisible { get; set; }
    }
}
