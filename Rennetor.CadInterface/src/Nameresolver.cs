/*
 * Splits parameter names of the form short.document at their first dot, e.g. "d0.Part1.ipt" gives
 * the short name "d0" and the document "Part1.ipt".
 */
using System;
using System.Linq;
using Inventor;
using Rennetor.CadInterface.CADParameters;

namespace Rennetor.CadInterface
{
    public class NameResolver : IParameterNameResolver
    {
        public bool IsTopLevelDocumentParameter(string activeDocName, String parameterName)
        {
            bool flag = ExtractDocumentName(parameterName) == activeDocName;
            return flag;

        }

        public bool IsLongParameterName(String parameterName)
        {
            bool flag = parameterName.Contains(".");
            return flag;
        }

        /// <summary>
        /// Without a dot, IndexOf gives -1, so Substring(0) returns the whole name, and
        /// IsTopLevelDocumentParameter then compares the full name with activeDocName.
        /// </summary>
        public string ExtractDocumentName(String longParameterName)
        {
            String docName = longParameterName.Substring(longParameterName.IndexOf(".") + 1);
            return docName;
        }

        public String ExtractShortParameterName(String longParameterName)
        {
            String shortName = longParameterName;
            if (longParameterName.Contains("."))
            {
                shortName = longParameterName.Substring(0, longParameterName.IndexOf("."));
            }
            return shortName;
        }
    }
}
