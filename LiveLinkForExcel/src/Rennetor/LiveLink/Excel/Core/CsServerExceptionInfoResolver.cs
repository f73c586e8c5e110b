using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using RallaVik;

namespace Rennetor.LiveLink.Excel.Core
{
  /// <summary>
  /// Turns a server exception into text for the user. The localiser is required at construction, so
  /// message lookup never needs a null check later.
  /// </summary>
  public class CsServerExceptionInfoResolver : IExceptionInfoResolver
  {
    private readonly ILocalisationResolver _Localisation;

    public CsServerExceptionInfoResolver(ILocalisationResolver localisation)
    {
      if (localisation == null)
      {
        throw new ArgumentNullException("localisation");
      }

      _Localisation = localisation;
    }

    /// <summary>
    /// Creates an error message containing useful information regarding a 'CsServerException'.
    /// The <see name="CsServerException.MessageResource"/> is used to access each error message,
    /// which is extracted from a localised resource file. 
    /// A message displays each individual expression from the list of expressions passed to the server.
    /// </summary>
    /// <param name="ex">
    /// An instance of a 'CsServerException'.
    /// </param>
    /// <returns>
    /// A message informing the user of a 'CsServerException'.
    /// </returns>
    public string GetCsServerExceptionMessage(CsServerException ex)
    {
      // A null or empty resource key gives an empty base message, so the result may be the
      // expression list alone, or empty.
      string msg = string.IsNullOrEmpty(ex.MessageResource) ? string.Empty : _Localisation.LocalizeError(ex.MessageResource);

      StringBuilder sb = new StringBuilder();
      if (ex.ParameterPairs != null && ex.ParameterPairs.Count > 0)
      {
        foreach (List<Tuple<string, string>> paramPair in ex.ParameterPairs)
        {
          // Only the first tuple of each pair list is read, and only its Item2. Lists that are
          // empty, start with null, or have an empty Item2 are skipped.
          if (paramPair.Count > 0 && paramPair[0] != null && !string.IsNullOrEmpty(paramPair[0].Item2))
          {
            // Each expression goes on its own bulleted line, e.g. "Bad unit\n - a+b\n - c".
            sb.AppendFormat("\n - {0}", paramPair[0].Item2);
          }
        }
      }

      if (!string.IsNullOrEmpty(sb.ToString()))
      {
        msg += sb.ToString();
      }

      return msg;
    }

    /// <summary>
    /// Gets each 'CsServerException' parameter Item2. Item2 is used to store the actual expression.
    /// </summary>
    /// <param name="ex">
    /// An instance of a 'CsServerException'.
    /// </param>
    /// <returns>
    /// An array of strings, where each item is an expression.
    /// </returns>
    public IEnumerable<string> GetErrorExpressions(CsServerException ex)
    {
      List<string> errorExpressions = new List<string>();
      if (ex.ParameterPairs != null && ex.ParameterPairs.Count > 0)
      {
        foreach (List<Tuple<string, string>> paramPair in ex.ParameterPairs)
        {
          // Uses the same filter as GetCsServerExceptionMessage, so this list matches the bullets
          // shown there.
          if (paramPair.Count > 0 && paramPair[0] != null && !string.IsNullOrEmpty(paramPair[0].Item2))
          {
            errorExpressions.Add(paramPair[0].Item2);
          }
        }
      }
      // Returns an empty list, never null, when nothing qualifies.
      return errorExpressions;
    }
  }
}
