using System;
using System.Collections.Generic;
using System.Text;
using LLutil;

namespace ExcelAddIn1
{
    /// <summary>
    /// Turns a server exception into a readable message and into the list of expressions it names.
    /// </summary>
    public class ExceptionInfoResolver : IExceptionInfoResolver
    {
        private readonly ILocalisationResolver _Localisation;

        public ExceptionInfoResolver(ILocalisationResolver localisation)
        {
            if (localisation == null)
                throw new ArgumentNullException("localisation");
            _Localisation = localisation;
        }

        #region Public Interface

        /// <summary>
        /// The head is the localized MessageResource, or empty. Each pair whose first entry has a
        /// non-empty Item2 adds a line. For example, head "Error" with values "a" and "b" gives
        /// "Error\n - a\n - b". With no usable pairs, only the head is returned.
        /// </summary>
        public string GetCsServerExceptionMessage(RallaVik.CsServerException ex)
        {
            // Build up the error message using the MessageResource (if specified) and the parameter pairs
            var messagehead = string.IsNullOrEmpty(ex.MessageResource) ? string.Empty : _Localisation.LocalizeError(ex.MessageResource);
            var thebuilder = new StringBuilder();
            if (ex.ParameterPairs != null && ex.ParameterPairs.Count > 0)
            {
                // Parameters are in pairs where the first value is a Resource key (unused in client) and the second the actual parameter
                foreach (var parm in ex.ParameterPairs)
                {
                    if (parm.Count > 0 && parm[0] != null && !string.IsNullOrEmpty(parm[0].Item2))
                        thebuilder.AppendFormat("\n - {0}", parm[0].Item2);
                }
            }
            string messagebody = null;
            if (!string.IsNullOrEmpty(thebuilder.ToString()))
                messagebody = thebuilder.ToString();
            var message = messagehead;
            if (!string.IsNullOrEmpty(messagebody))
                message += messagebody;
            return message;
        }

        /// <summary>
        /// Uses the same filter as the message body, so the list holds the same values in the same
        /// order. Returns an empty list when there are none.
        /// </summary>
        public IEnumerable<string> GetErrorExpressions(RallaVik.CsServerException ex)
        {
            var errorExpressions = new List<string>();
            if (ex.ParameterPairs != null && ex.ParameterPairs.Count > 0)
            {
                // Parameters are in pairs where the first value is a Resource key (unused in client) and the second the actual parameter
                foreach (var parm in ex.ParameterPairs)
                {
                    if (parm.Count > 0 && parm[0] != null && !string.IsNullOrEmpty(parm[0].Item2))
                        errorExpressions.Add(parm[0].Item2);
                }
            }

            return errorExpressions;
        }

        #endregion
    }
}
