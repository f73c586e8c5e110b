/*
 * Declares a header-and-comment builder taking a localisation resolver and a splitValue flag, and
 * a call that returns a rectangular string[,] table from a model service. The optional flags
 * default to false when called through this interface.
 */
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Core;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IParameterTable
    {
        ParameterHeaderAndComment GetHeaderAndComment(ILocalisationResolver _Localisation, bool splitValue, bool isExtern = false);

        string[,] GetParamTable(IRennetorModelService rennetorModelService, bool onlyExtern = false, bool splitUnit = false);
    }
}
