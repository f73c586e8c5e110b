/*
 * Groups the settings of an interpolation as read/write properties: data set, expression, selected
 * parameter set index, range, Sdim and a header flag.
 */
using System;

namespace ExcelAddIn1
{
    public interface IInterpolationCommentData
    {
        string DataSet { get; set; }
        string Expression { get; set; }
        int ParameterSetSelected { get; set; }
        string Range { get; set; }
        string Sdim { get; set; }
        bool IncludeHeader { get; set; }
    }



}
