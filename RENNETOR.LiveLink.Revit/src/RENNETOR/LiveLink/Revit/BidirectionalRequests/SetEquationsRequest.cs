using System;
using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.GeometryHandling;
using RENNETOR.LiveLink.Revit.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// Sets external parameters from RENNETOR
    /// </summary>
    public class SetEquationsRequest : BidirectionalExternalRequest
    {
        private readonly int _NEquations;
        private readonly string[] _Names;
        private readonly string[] _Values;

        /// <summary>
        /// Constructor - sets up the various parameter names and values the are to be changed and sets the enumerated value for LiveLinkFileInterfaceOperation.SetEquations 
        /// The SetEquations does exactly what it says -> it allows parameters connected to a document to be changed externally (for instance from our LiveLink product in RENNETOR)
        /// </summary>
        /// <param name="nEquations">Number of equations to be handled = lenght of both arrays</param>
        /// <param name="names">Array containing all the names of the parameters</param>
        /// <param name="values">Array containing all the values of the parameters</param>
        /// <param name="bidirectionalBase">root class is BidirectionalHandler</param>
        public SetEquationsRequest(int nEquations, string[] names, string[] values, BackgroundBidirectionalHandler bidirectionalBase)
            : base(RequestedOperation.SetEquations, bidirectionalBase)
        {
            _Values = values;
            _Names = names;
            _NEquations = nEquations;
        }

        /// <summary>
        /// Always returns 1; the outcome is reported through LastWarnings and LastError.
        /// </summary>
        public int SetEquations(UIApplication uiApplication)
        {
     
            IEnumerable<string> tmpParameterNames = _Names;
            IEnumerable<string> tmpParameterValues = _Values;


            var pairsFromAPI = new Dictionary<string, string>();

            // Names must be unique and values at least as many as names: Dictionary.Add throws on
            // a duplicate and ElementAt throws past the end. Neither is caught here.
            for (var i = 0; i < tmpParameterNames.Count(); i++)
            {
                pairsFromAPI.Add(tmpParameterNames.ElementAt(i), tmpParameterValues.ElementAt(i));
            }


            // Location / orientation parameters are not set as document parameters
            string[] locationParams = new[] {"Latitude", "Longitude", "TimeZone", "AngleToNorth( from negative Y-axis)", "Elevation"};

            // Location names are removed from both the name list and the dictionary so they are
            // neither set nor reported as not found.
            foreach (var parameterName in locationParams)
            {
                if (pairsFromAPI.ContainsKey(parameterName))
                {
                    tmpParameterNames = tmpParameterNames.Where(n => n != parameterName).ToArray();
                    pairsFromAPI.Remove(parameterName);
                }
            }

            // If there are parameters in the Revit document to be optimized - set the relevant information required to optimize these
            // in to be relevant parameters of the ParameterInfoHandler class
            if (tmpParameterNames.Any())
            {
                // The pending parameters are set before SetParameters and cleared in the finally
                // block, so later requests start empty.
                ParameterInfoHandler.SetParametersToUpdate(pairsFromAPI);
                try
                {
                    var setParameterInfoResult = new SetParameterInfoResult();
                    setParameterInfoResult = ParameterInfoHandler.SetParameters(uiApplication.ActiveUIDocument.Document);

                    if (setParameterInfoResult.HasErrors)
                    {
                        LastError = "Internal_error";
                    }
                    else
                    {
                        LastError = string.Empty;
                    }

                    // The names left are those SetParameters could not find.
                    tmpParameterNames = setParameterInfoResult.NamesNotFound.ToArray();
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }
                finally
                {
                    ParameterInfoHandler.ResetParametersToUpdate();
                }
            }

            // If SetParameters threw, every name is still here and is reported as not found.
            if (tmpParameterNames.Any())
            {
                // For example, Width and Height join to "Width, Height".
                var concatenedString = tmpParameterNames.Aggregate((first, second) => { return $"{first}, {second}"; });
                // The other product name in the shared message is replaced with "Revit", and "#"
                // is replaced with the list.
                var warning = errorDialogUtils.Localization.LocalizeError("The_following_parameters_were_not_found_in_SolidWorks_X")
                    .Replace("SolidWorks", "Revit")
                    .Replace("#", concatenedString);

                // Overwrites any warnings already present.
                LastWarnings = warning;
            }

            if (!string.IsNullOrEmpty(LastWarnings))
            {
                // Two NUL characters end the warnings string, but only when there are warnings.
                LastWarnings = LastWarnings + '\0' + '\0';
            }


            return 1;
        }

        /// <summary>
        /// Execute the request to set the parameters in the remote Revit document (for instance from an external application)
        /// </summary>
        public override void Execute(UIApplication uiapp)
        {
            Result = SetEquations(uiapp);
        }
    }
}
