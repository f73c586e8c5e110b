using RENNETOR.LiveLink.Revit.GeometryHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using UIApplication = Autodesk.Revit.UI.UIApplication;
using RENNETOR.LiveLink.Revit.Interfaces;
using Autodesk.Revit.DB;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// Implementation of a different Live Link file interface request that gets the parameter information
    /// </summary>
    public class GetParameterInfoRequest : BidirectionalExternalRequest
    {
        private readonly string[] _InNames;
        private readonly string _Warning;

        /// <summary>
        /// Setup the different member variables used as well as set the enumerated value for LiveLinkFileInterfaceOperation.GetParameterInformation
        /// </summary>
        /// <param name="inNames">Parameter names</param>
        /// <param name="warning">Warning if any</param>
        /// <param name="bidirectionalBase">root class for this bidirectional event</param>
        public GetParameterInfoRequest(string[] inNames, ref string warning, BackgroundBidirectionalHandler bidirectionalBase)
            : base(RequestedOperation.GetParameterInformation, bidirectionalBase)
        {
            _Warning = warning;
            _InNames = inNames;
        }

        /// <summary>
        /// Returns the location entries followed by the parameter entries, or an empty list on any
        /// failure.
        /// </summary>
        private List<string> GetParameterInfo(UIApplication uiapp)
        {
            var result = new List<string>();

            try
            {
                var uidoc = uiapp.ActiveUIDocument;
                
                if (uidoc == null)
                {
                    // A missing UI document is reported with this exact message, which the catch
                    // below matches to set the error code.
                    throw new NullReferenceException("No active configuration found.");
                }

                using (var t = new Transaction(uidoc.Document))
                {
                    // The configuration is set before the transaction starts, so this call is
                    // outside it.
                    SetActiveConfiguration(uidoc.Document);
                    t.Start("Get parameter info.");
                    result = ParameterInfoHandler.GetLocation(uidoc.Document);
                    var parameterInfo = ParameterInfoHandler.GetParameterInfo();
                    if (parameterInfo != null)
                        result.AddRange(parameterInfo);
                    // Committed though only reads happen inside it.
                    t.Commit();
                }
            }
            catch (NullReferenceException e)
            {
                Logger.LogException(e);
                // Other null references are only logged and leave LastError untouched.
                if (e.Message == "No active configuration found.")
                {
                    LastError = "No_active_configuration_found";
                    Logger.LogException(e);
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }

            return result;
        }

        /// <summary>
        /// Execute the request to get the parameter information from the active configuration - this request does not change
        /// anything in the  remote Revit document 
        /// </summary>
        public override void Execute(UIApplication uiapp)
        {
            Result = GetParameterInfo(uiapp);
        }
    }
}
