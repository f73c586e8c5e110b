using System;
using System.Linq;
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface to be implemented by a SelectInterpView class.
    /// The SelectInterpView has labels and controls which need to be passed to the 
    /// SelectInterpController and other classes from outside it.
    /// </summary>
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


        /// <summary>
        /// Data set names; DataSetSelected indexes into them and DataSetEnabled lets the view lock
        /// the choice.
        /// </summary>
        string[] DataSet { get; set; }
        int DataSetSelected { get; set; }
        bool DataSetEnabled { get; set; }

        /// <summary>
        /// Text of the cell range the user picks for coordinates.
        /// </summary>
        string SelectRange { get; set; }
        string SelectRangeText { get; set; }
        string InterpolationText { get; set; }
        string Expression { get; set; }

        string Range { get; set; }

        /// <summary>
        /// Parameter values for the chosen data set; ParamSetSelected indexes into them.
        /// </summary>
        string[] ParamSet { get; set; }
        int ParamSetSelected { get; set; }
        bool ParamSetEnabled { get; set; }

        string CurrentDataSet { get; set; }

        /// <summary>
        /// When true, a header row goes with the imported interpolation result.
        /// </summary>
        bool IncludeHeader { get; set; }
        string IncludeHeaderCheckboxText { get; set; }
    }
}
