/*
 * Declares a mutable set of values, each with get and set. It holds the strings DataSet,
 * Expression, Range and Sdim, the int ParameterSetSelected and the bool IncludeHeader.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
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
