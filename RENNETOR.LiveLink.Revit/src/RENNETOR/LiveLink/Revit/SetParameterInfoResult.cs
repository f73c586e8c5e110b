/*
 * Outcome of setting element parameters: an error flag, a description and the names that were not
 * found.
 */
using System.Collections.Generic;

namespace RENNETOR.LiveLink.Revit
{
    /// <summary>
    /// Result from setting Revit element parameter information
    /// </summary>
    public class SetParameterInfoResult
    {
        public bool HasErrors { get; set; }
        public string ErrorDescription { get; set; }
        public IList<string> NamesNotFound { get; set; }

        /// <summary>
        /// Defaults are non-null, so callers can append names without checks.
        /// </summary>
        public SetParameterInfoResult()
        {
            ErrorDescription = string.Empty;
            NamesNotFound = new List<string>();
        }
    }
}
