/*
 * Mediates between the definitions-update dialog and the selector that holds its state. The
 * constructor binds the selector's texts, icon, parameter range names, selections, checkbox states
 * and tooltips onto the view. Afterwards, the view's event handlers copy the user's choices back
 * to the selector. Selected list indices are turned into worksheet ranges by looking each name up
 * in the selector's range map. The selection is highlighted while the dialog is open, and OK or
 * Cancel removes the highlight.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Microsoft.Office.Interop.Excel;

    public class DefinitionsUpdateController : IDefinitionsUpdateController, IFormController
    {
        private readonly IDefinitionsUpdateView _View;
        private readonly IDefinitionsUpdateSelector _Command;

        /// <summary>
        /// Both arguments are required. Bind runs at the end of construction, so the view already
        /// shows the selector's state once the controller exists.
        /// </summary>
        public DefinitionsUpdateController(IDefinitionsUpdateView view, IDefinitionsUpdateSelector command)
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
            _View.FormIcon = _Command.FormIcon;
            _View.Title = _Command.Title;
            _View.ParameterRangesLabel = _Command.ParameterRangesLabel;
            _View.OkButtonText = _Command.OkButtonText;
            _View.CancelButtonText = _Command.CancelButtonText;
            _View.ParamRanges = _Command.ParamRanges;
            _View.ParamRangesSelected = _Command.ParamRangesSelected;
            _View.ParamtersTooltip = _Command.ParamtersTooltip;
            _View.VariableDefinitionsLabel = _Command.VariableDefinitionsLabel;
            _View.UpdateVariableDefinitionsText = _Command.UpdateVariableDefinitionsText;
            _View.UpdateVariableDefinitionsEnabled = _Command.UpdateVariableDefinitionsEnabled;
            _View.UpdateVariableDefinitions = _Command.UpdateVariableDefinitions;
            _View.VariablesTooltip = _Command.VariablesTooltip;
            _View.FunctionDefinitionsLabel = _Command.FunctionDefinitionsLabel;
            _View.UpdateFunctionDefinitionsText = _Command.UpdateVariableDefinitionsText;
            _View.UpdateFunctionDefinitionsEnabled = _Command.UpdateFunctionDefinitionsEnabled;
            _View.UpdateFunctionDefinitions = _Command.UpdateFunctionDefinitions;
            _View.FunctionsTooltip = _Command.FunctionsTooltip;
        }

        public void OnOkButtonClick()
        {
            _View.UpdateVariableDefinitions = _Command.UpdateVariableDefinitions;
            _View.UpdateFunctionDefinitions = _Command.UpdateFunctionDefinitions;

            var ranges = new List<Range>();
            var selected = new List<string>();
            // Indices point into the selector's ParamRanges list; for example, selected indices
            // {0, 2} over names ["a", "b", "c"] give "a" and "c".
            foreach (var index in _View.ParamRangesSelected)
            {
                selected.Add(_Command.ParamRanges[index]);
            }
            foreach (var str in selected)
            {
                // Names missing from RangeLookup are skipped silently, so the result can hold
                // fewer ranges than there are selected items.
                if (_Command.RangeLookup.ContainsKey(str))
                {
                    ranges.Add(_Command.RangeLookup[str]);
                }
            }
            // When the matching flag on the selector is true, whole-category ranges are appended
            // after the parameter ranges, functions before variables.
            if (_Command.UpdateFunctionDefinitions)
            {
                var functionRanges = _Command.RangeUtil.GetDefinitionTypeRanges(DefinitionTypes.Functions);
                ranges.AddRange(functionRanges);
            }
            if (_Command.UpdateVariableDefinitions)
            {
                var variableRanges = _Command.RangeUtil.GetDefinitionTypeRanges(DefinitionTypes.Variables);
                ranges.AddRange(variableRanges);
            }

            // The combined array replaces any earlier selection on the selector; the highlight
            // added while choosing is then removed.
            _Command.SelectedRange = ranges.ToArray();
            _Command.DeHighlightRanges();
        }

        public void OnCancelButtonClick()
        {
            // action should mark command unselected and dehighlight
            _Command.IsSelected = false;
            // SelectedRange is not reset here; apart from the highlight, only IsSelected changes.
            _Command.DeHighlightRanges();
        }

        /// <summary>
        ///  update range and highlight
        /// </summary>
        public void OnListBoxSelectedIndexChanged()
        {
            // If the view reports no selection, SelectedRange keeps its previous value. The null
            // selection is still copied to the selector, and HighlightSelectedRange still runs.
            if (_View.ParamRangesSelected != null)
            {
                var ranges = new List<Range>();
                var selected = new List<string>();
                foreach (var index in _View.ParamRangesSelected)
                {
                    selected.Add(_Command.ParamRanges[index]);
                }
                foreach (var str in selected)
                {
                    if (_Command.RangeLookup.ContainsKey(str))
                    {
                        ranges.Add(_Command.RangeLookup[str]);
                    }
                }
                // Only parameter ranges are highlighted while choosing; function and variable
                // ranges are added only on OK.
                _Command.SelectedRange = ranges.ToArray();
            }
            _Command.ParamRangesSelected = _View.ParamRangesSelected;
            _Command.HighlightSelectedRange();
        }

        public void OnUpdateUpdateVariableDefintionsCheckbox()
        {
            // Checkbox changes are pushed to the selector at once, so OnOkButtonClick reads the
            // selector's flags and not the view's.
            _Command.UpdateVariableDefinitions = _View.UpdateVariableDefinitions;
        }

        public void OnUpdateUpdateFunctionDefintionsCheckbox()
        {
            _Command.UpdateFunctionDefinitions = _View.UpdateFunctionDefinitions;
        }

        public Point DialogLocation
        {
            // Stored on the selector instead of the controller, so the dialog position is kept
            // wherever the selector is kept.
            get { return _Command.DialogLocation; }
            set { _Command.DialogLocation = value; }
        }
    }
}
