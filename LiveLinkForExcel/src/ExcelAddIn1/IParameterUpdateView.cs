/*
 * Declares the parameter update dialog view. It holds captions, icon and warning text, the range
 * list with selected indexes and an enabled flag, the two update radio states, and the
 * other-definition-types check box. It repeats many IParameterUpdateSelector members, but every
 * member here is settable.
 */
using System.Windows.Forms;

namespace ExcelAddIn1
{
    public interface IParameterUpdateView
    {
        string Title { get; set; }
        string OkButtonText { get; set; }
        string CancelButtonText { get; set; }
        string[] ParamRanges { get; set; }
        int[] ParamRangesSelected { get; set; }
        bool ParamRangesEnabled { get; set; }
        System.Drawing.Icon FormIcon { get; set;  }
        string Warning { get; set; }

        string UpdateActionGroupBoxText { get; set; }
        string UpdateAllRadioButtonText { get; set; }
        string UpdateWithSelectedRadioButtonText { get; set; }

        bool UpdateAllSelected { get; set; }
        bool UpdateWithSelectedSelected { get; set; }
        bool UpdateOtherDefinitionTypes { get; set; }
        string UpdateOtherDefinitionTypesText { get; set; }
        bool UpdateOtherDefinitionTypesEnabled { get; set; }
    }
}
