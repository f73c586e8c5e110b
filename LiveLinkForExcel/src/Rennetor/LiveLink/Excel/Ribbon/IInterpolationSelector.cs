/*
 * Collects an interpolation request as an ICommand. The expression, range string, chosen parameter
 * set and current tag are settable, while the sweep info, captions and header choice are
 * read-only.
 */
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IInterpolationSelector : ICommand
    {
        bool IsSelected { get; }
        IParamSweepInfo ParameterSweepInfo { get; }
        string Expression { get; set; }
        string Range { get; set; }
        int ParamSetSelected { get; set; }
        string CurrentTag { get; set; }
        string Title { get; }
        string InterpolationText { get; }
        string SelectRangeText { get; }
        bool IncludeHeader { get; }
    }
}
