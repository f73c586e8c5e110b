/*
 * Finds the short parameter names that come from more than one document and returns them as one
 * warning text, or an empty string when there are none. A name without a document part counts as
 * belonging to the top-level document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Rennetor.CadInterface.CADParameters
{
    /// <summary>
    /// Finds parameter names that are sent from more than one document of an assembly, such as
    /// "d0" of the assembly and "d0.Bracket.ipt".
    /// </summary>
    class DuplicateParameterResolver : IDuplicateParameterResolver
    {
        public string GetDuplicateNamesWarning(string[] parameterNames, string topLevelDocumentName)
        {
            IParameterNameResolver nameResolver = new NameResolver();
            // A group is reported only when its names map to at least two distinct documents. The
            // same long name listed twice still maps to one document and is not reported.
            List<string> duplicates = parameterNames
                .GroupBy(name => nameResolver.ExtractShortParameterName(name))
                .Where(group => group.Select(name => nameResolver.IsLongParameterName(name)
                    ? nameResolver.ExtractDocumentName(name) : topLevelDocumentName).Distinct().Count() > 1)
                .Select(group => group.Key)
                .ToList();
            return duplicates.Count == 0 ? "" : GetDuplicateNamesWarningMessage(duplicates).ToString();
        }

        public StringBuilder GetDuplicateNamesWarningMessage(List<String> parameterNames)
        {
            return new StringBuilder("The_following_parameter_names_are_used_in_several_documents_X#")
                .Append(string.Join(", ", parameterNames));
        }
    }
}
