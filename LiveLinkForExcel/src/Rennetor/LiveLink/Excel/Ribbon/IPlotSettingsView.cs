/*
 * Lets a controller fill and toggle the plot settings form: captions for groups, labels and
 * buttons, the plot group and dataset text, and selectable parameter and plot-type lists. Plot
 * type alone has both Enabled and Visible flags, on its label and on its list, so it can be hidden
 * rather than only disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Rennetor.LiveLink.Excel.Ribbon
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
        Boolean PlotTypeLabelEnabled { get; set; }
        Boolean PlotTypeLabelVisible { get; set; }


        string PlotButton { get; set; }

        string CloseButton { get; set; }

        string[] Parameters { get; set; }
        Boolean ParametersEnabled { get; set; }
        Int32 ParametersSelected { get; set; }

        string PlotGroupTextBox { get; set; }
        Boolean PlotGroupTextBoxEnabled { get; set; }

        string DataSetText { get; set; }
        Boolean DataSetEnabled { get; set; }

        string[] PlotTypeData { get; set; }
        Int32 PlotTypeSelected { get; set; }

        Boolean PlotTypeEnabled { get; set; }
        Boolean PlotTypeVisible { get; set; }
    }
}
