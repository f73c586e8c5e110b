/*
 * Exposes the fields of an interpolation selection form. It has label and button text, and a
 * dataset list and a parameter list, each with a selected index and an enabled flag. It also has
 * free text for the expression and range, the current dataset name and a header flag.
 */
using System;
using System.Drawing;

namespace ExcelAddIn1
{
    public interface ISelectInterpView
    {
        string Title { get; set; }
        string DataSetLabel { get; set; }
        string ParameterLabel { get; set; }
        string ExpressionLabel { get; set; }
        string CoordinatesLabel { get; set; }
        string OkButton { get; set; }
        string CancelButtonText { get; set; }
        Icon FormIcon { get; set; }
        string[] DataSet { get; set; }
        int DataSetSelected { get; set; }

        bool DataSetEnabled { get; set; }

        string SelectRange { get; set; }
        string SelectRangeText { get; set; }
        string InterpolationText { get; set; }
        string Expression { get; set; }
        /// <summary>
        /// //to insert the range in the text box
        /// </summary>
        string Range { get; set; }
        string[] ParamSet { get; set; }
        int ParamSetSelected { get; set; }

        bool ParamSetEnabled { get; set; }

        string CurrentDataSet { get; set; }
        /// <summary>
        /// IncludeHeader holds the checkbox state, and IncludeHeaderCheckboxText holds its caption.
        /// </summary>
        bool IncludeHeader { get; set; }

        string IncludeHeaderCheckboxText { get; set; }
    }
}
