/*
 * Declares two lookups on a RallaVik CsServerException: one returns a single message string, the
 * other a sequence of expression strings.
 */
using RallaVik;
using System.Collections.Generic;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IExceptionInfoResolver
    {
        string GetCsServerExceptionMessage(CsServerException ex);


        IEnumerable<string> GetErrorExpressions(CsServerException ex);
    }
}
