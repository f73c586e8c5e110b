/*
 * Links a plot settings view to a PlotGroupSelector command. The constructor fills the view with
 * the command's labels, enabled flags, lists and selections. When the parameter selection changes,
 * it is sent to the command, which recomputes the plot types, and the refreshed list and selection
 * are pushed back to the view. On OK the view's final parameter and plot type choices are copied
 * to the command. Every method casts the command, so a PlotGroupSelector must be passed.
 */
using System;
using System.Collections.Generic;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class PlotSettingsController : IFormController
    {
        private readonly IPlotSettingsView _View;
        private readonly ICommand _Command;

        public PlotSettingsController(IPlotSettingsView view, ICommand command)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            _View = view;
            _Command = command;

            Bind();
        }

        public void Bind()
        {
            var command = _Command as PlotGroupSelector;
            _View.Title = command.Title;
            _View.CloseButton = command.CloseButton;
            _View.DataSetEnabled = command.DataSetTextBoxEnabled;
            _View.DataSetLabel = command.DataSetLabel;
            _View.DataSetText = command.DataSetTextBox;
            _View.FormIcon = command.FormIcon;
            _View.PlotButton = command.PlotButton;
            _View.ParameterValueLabel = command.ParameterValueLabel;
            // Null parameter or plot type arrays from the command are replaced with empty arrays,
            // so the view always receives a list.
            _View.Parameters = command.Parameters ?? new List<string>().ToArray();
            _View.ParametersSelected = command.ParametersSelected;
            _View.ParametersEnabled = command.ParametersEnabled;
            _View.PlotGroupTextBoxEnabled = command.PlotGroupTextBoxEnabled;
            _View.PlotGroupTextBox = command.PlotGroupTextBox;
            _View.PlotGroupInfoText = command.PlotGroupInfoText;
            _View.PlotGroupLabel = command.PlotGroupLabel;
            _View.PlotGroupSettingsText = command.PlotGroupSettingsText;
            _View.PlotTypeLabel = command.PlotTypeLabel;
            _View.PlotTypeLabelEnabled = command.PlotTypeLabelEnabled;
            _View.PlotTypeLabelVisible = command.PlotTypeLabelVisible;
            _View.PlotTypeData = command.PlotTypeData ?? new List<string>().ToArray();
            _View.PlotTypeEnabled = command.PlotTypeEnabled;
            _View.PlotTypeSelected = command.PlotTypeSelected;
        }

        public void OnParametersSelectedIndexChanged()
        {
            var command = _Command as PlotGroupSelector;
            command.ParametersSelected = _View.ParametersSelected;
            // The command recomputes PlotTypeData, PlotTypeEnabled and PlotTypeSelected from the
            // chosen parameter and its Sol. The view is then refreshed from those values, and
            // ParametersSelected is also written back so the view matches the command.
            command.UpdatePlotTypeData(command.ParametersSelected, command.Sol);

            _View.ParametersSelected = command.ParametersSelected;
            _View.PlotTypeData = command.PlotTypeData;
            _View.PlotTypeEnabled = command.PlotTypeEnabled;
            _View.PlotTypeSelected = command.PlotTypeSelected;
        }

        public void OnOkClick()
        {
            var command = _Command as PlotGroupSelector;
            // Only the two selections travel back on OK; the other bound values are only shown by
            // the view.
            command.PlotTypeSelected = _View.PlotTypeSelected;
            command.ParametersSelected = _View.ParametersSelected;
        }
    }
}
