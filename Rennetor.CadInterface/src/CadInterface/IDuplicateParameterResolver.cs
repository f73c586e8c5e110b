using System;
using System.Collections.Generic;
using System.Text;

namespace Rennetor.CadInterface
{
    /// <summary>
    /// Checks if the sub-components of the assembly has the same duplicate name as the top-level assembly's parameter
    /// </summary>
    interface IDuplicateParameterResolver
    {
        /// <summary>
        /// Returns a warning text for parameter names that clash between sub-components and the
        /// top-level document.
        /// </summary>
        string GetDuplicateNamesWarning(string[] parameterNames, string topLevelDocumentName);

        StringBuilder GetDuplicateNamesWarningMessage(List<String> parameterNames);
    }
}
