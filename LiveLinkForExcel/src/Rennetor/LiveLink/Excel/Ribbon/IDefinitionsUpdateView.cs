/*
 * Mirrors the definitions-update selector as a passive view. Every member has a setter, so a
 * controller can push the selector's labels, icon, range list and check states into the form and
 * read the user's choices back.
 */
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IDefinitionsUpdateView
    {
        string FunctionsTooltip { get; set; }
        string VariablesTooltip { get; set; }
        string VariableDefinitionsLabel { get; set; }
        string FunctionDefinitionsLabel { get; set; }
        string ParameterRangesLabel { get; set; }
        string Title { get; set; }

        string OkButtonText { get; set; }
        string CancelButtonText { get; set; }

        /// <summary>
        /// ParamRanges and ParamRangesSelected match the selector's members of the same names and
        /// types.
        /// </summary>
        string[] ParamRanges { get; set; }
        int[] ParamRangesSelected { get; set; }
        Icon FormIcon { get; set; }
        string ParamtersTooltip { get; set; }

        bool UpdateVariableDefinitions { get; set; }
        string UpdateVariableDefinitionsText { get; set; }
        bool UpdateVariableDefinitionsEnabled { get; set; }

        bool UpdateFunctionDefinitions { get; set; }
        string UpdateFunctionDefinitionsText { get; set; }
        bool UpdateFunctionDefinitionsEnabled { get; set; }
    }
}
