/*
 * Declares how a CsServerException becomes a message string and a sequence of related expression
 * strings.
 */
using System.Collections.Generic;
using Util;
using System.Windows.Forms;
using RallaVik;

namespace ExcelAddIn1
{
    public interface IExceptionInfoResolver
    {
        string GetCsServerExceptionMessage(CsServerException ex);
        IEnumerable<string> GetErrorExpressions(CsServerException ex);


    }
}
