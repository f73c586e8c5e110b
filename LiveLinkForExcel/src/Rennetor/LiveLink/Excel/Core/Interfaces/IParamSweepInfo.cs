/*
 * Declares a settable Dataset string, settable ParamStrings and Sol arrays, and a void
 * GetSweepInfo call taking a dataset string.
 */
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IParamSweepInfo
    {
        string Dataset { get; set; }

        void GetSweepInfo(string dataset);

        string[] ParamStrings { get; set; }

        string[] Sol { get; set; }
    }
}
