using Excel = Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using anyType = System.Object;

namespace ExcelAddIn1
{
    /// <summary>
    /// This is a MVC controller for the ParameterUpdate form. Most of the commands does not require a controller.
    /// </summary>
    public class ParameterUpdateController : IParameterUpdateController, IFormController
    {
        /// <summary>
        /// A reference to the view for parameter update
        /// </summary>
        private readonly IParameterUpdateView _View;
        /// <summary>
        /// A reference to a command for the parameter update.
        /// </summary>
        private readonly IParameterUpdateSelector _Command;

        /// <summary>
        /// Construct the controller with references to view and command
        /// </summary>
        /// <param name="view">ParameterUpdate view</param>
        /// <param name="command">ParameterUpdate command</param>
        public ParameterUpdateController(IParameterUpdateView view, IParameterUpdateSelector command)
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));
            if (command == null)
                throw new ArgumentNullException(nameof(command));
            _View = view;
            _Command = command;
            // Binding in the constructor means the view is filled before the form is shown.
            Bind();
        }

        /// <summary>
        /// Set all view parameters from the command object (defined in LiveLinkInteractive for the most part)
        /// </summary>
        public void Bind()
        {
            _View.FormIcon = _Command.FormIcon;
            _View.Title = _Command.Title;

            _View.OkButtonText = _Command.OkButtonText;
            _View.CancelButtonText = _Command.CancelButtonText;

            // Parameter ranges in a list and which are enabled for selection.
            _View.ParamRanges = _Command.ParamRanges;
            // The selection is set before Enabled, so the view holds the command's selection
            // whatever the enabled state.
            _View.ParamRangesSelected = _Command.ParamRangesSelected;
            _View.ParamRangesEnabled = _Command.ParamRangesEnabled;
            _View.Warning = _Command.Warning;

            _View.UpdateActionGroupBoxText = _Command.UpdateActionGroupBoxText;
            _View.UpdateAllRadioButtonText = _Command.UpdateAllRadioButtonText;
            _View.UpdateWithSelectedRadioButtonText = _Command.UpdateWithSelectedRadioButtonText;

            // Whether to update parameter ranges selective or all.
            _View.UpdateAllSelected = _Command.UpdateAllSelected;

            // How to handle definitions which are not RENNETOR parameters lists.
            _View.UpdateOtherDefinitionTypesText = _Command.UpdateOtherDefinitionTypesText;
            _View.UpdateOtherDefinitionTypesEnabled = _Command.UpdateOtherDefinitionTypesEnabled;
            _View.UpdateOtherDefinitionTypes = _Command.UpdateOtherDefinitionTypes;

            // Whether to "Update Selected"
            _View.UpdateWithSelectedSelected = _Command.UpdateWithSelectedSelected;
        }

        /// <summary>
        /// The OK button command for ParameterUpdate. Set the command object ( implements IParameterUpdateSelector inherits IParameterUpdate)
        /// parameter from the form such as which parameters should be updated.
        /// </summary>
        public void OnOkButtonClick()
        {
            _Command.UpdateWithSelectedSelected = _View.UpdateWithSelectedSelected;
            _Command.UpdateAllSelected = _View.UpdateAllSelected;
            _Command.UpdateOtherDefinitionTypes = _View.UpdateOtherDefinitionTypes;

            List<Excel.Range> selected = new List<Excel.Range>();

            List<string> selectedparamrows = new List<string>();
            // View indices are mapped to names through ParamRanges. Names missing from RangeLookup
            // are skipped silently.
            foreach (int index in _View.ParamRangesSelected)
                selectedparamrows.Add(_Command.ParamRanges[index]);

            foreach (string name in selectedparamrows)
            {
                if (_Command.RangeLookup.ContainsKey(name))
                    selected.Add(_Command.RangeLookup[name]);
            }

            // Find other definition types that should be updated
            if (_Command.UpdateOtherDefinitionTypes)
            {
                var otherdefs = _Command.GetOtherDefinitionTypeRanges();
                // Other definition ranges are added after the selected ones, and duplicates are
                // not removed.
                selected.AddRange(otherdefs);
            }
            _Command.SelectedRange = selected.ToArray();
            // Highlighting is removed whether or not anything was selected.
            _Command.DeHighlightRanges();
        }

        /// <summary>
        /// Cancel button command. Restore command object variables to initial values and de-highlight any selected ranges.
        /// </summary>
        public void OnCancelButtonClick()
        {
            // IsSelected is reset only on cancel, which tells the caller the dialog was dismissed.
            _Command.UpdateWithSelectedSelected = false;
            _Command.UpdateAllSelected = false;
            _Command.IsSelected = false;
            _Command.DeHighlightRanges();
        }

        /// <summary>
        /// Update With Selected checkbox command. Enable / disable parameter values selection and (de)highlight accordingly,
        /// </summary>
        public void OnUpdateWithSelectedCheckChanged()
        {
            // Turning off "update selected" clears the selection in both the view and the command,
            // so a stale selection cannot reach OnOkButtonClick.
            _View.ParamRangesEnabled = _View.UpdateWithSelectedSelected;
            if (_View.UpdateWithSelectedSelected == false)
            {
                _Command.DeHighlightRanges();
                _View.ParamRangesSelected = new int[] { };
                _Command.ParamRangesSelected = new int[] { };
            }
        }

        /// <summary>
        /// ListBoxSelectedIndex changed command.
        /// </summary>
        public void OnListBoxSelectedIndexChanged()
        {
            // construct array of selected range
            // N.B. The command.ParamRanges[i] is extracted from the List control in the UserForm subclass. A selected list will need to be created on its own if IParameterUpdateController.Show() is not called.
            if (_View.ParamRangesSelected != null)
            {
                // A null view selection leaves the previous SelectedRange in place, but
                // ParamRangesSelected is still copied below.
                List<Excel.Range> selected = new List<Excel.Range>();

                List<string> selectedparamrows = new List<string>();
                foreach (int index in _View.ParamRangesSelected)
                    selectedparamrows.Add(_Command.ParamRanges[index]);

                foreach (string name in selectedparamrows)
                {
                    if (_Command.RangeLookup.ContainsKey(name))
                        selected.Add(_Command.RangeLookup[name]);
                }

                _Command.SelectedRange = selected.ToArray();
            }

            // set the ParamRange (property of interface IParameterUpdate)
            _Command.ParamRangesSelected = _View.ParamRangesSelected;
            // Highlighting uses the SelectedRange just built, so it must run after that
            // assignment.
            _Command.HighlightSelectedRange();
        }

        /// <summary>
        /// Update parameter definition types not myself.
        /// </summary>
        public void OnUpdateOtherDefinitionTypesCheckbox()
        {
            // access property of form parameter interface, can be added to OkButtonEvent, but currently code duplication
            _Command.UpdateOtherDefinitionTypes = _View.UpdateOtherDefinitionTypes;
        }
    }
}
