/*
 * Lets the user pick which mass parameters of the active document take part in the association,
 * and persists that choice. CommandOnExecute runs through CommandBase.Execute after document is
 * set. It caches the document units, converts each mass parameter into an IParameterItem,
 * preselects those already in AssocHandler.Parameters, and shows ParameterSelectionsWindowCommand.
 * If the user applies, the shared list is replaced, the per-document save choice is recorded, and
 * extensible storage is written or cleared. Everything runs inside one manual transaction, which
 * is committed even when a step throws.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using System.Linq;
using Autodesk.Revit.DB;
using RENNETOR.LiveLink.Revit.GeometryHandling;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils.AssocHandling;

namespace RENNETOR.LiveLink.Revit.UI
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ParameterSelectionsWindowExternalCommand : RENNETOR.LiveLink.Revit.CommandBase
    {
        /// <summary>
        /// Read in CommandOnExecute; GetParameterInformation calls GetFormatOptions on it, so it
        /// must be assigned before any parameter is converted.
        /// </summary>
        Autodesk.Revit.DB.Units units;
        private ILogger Logger { get; set; }

        public ParameterSelectionsWindowExternalCommand()
        {
            // Taken once at construction from the association handler; it may be null, which is
            // why every log call below checks it first.
            Logger = LiveLinkForRevitUtils.AssocHandling.AssocHandler.Logger;
        }

        public override RENNETOR.LiveLink.Revit.UI.CommandResult CommandOnExecute()
        {
            // Stays Failed if anything throws before the window returns a result.
            UI.CommandResult commandResult = UI.CommandResult.Failed;

            // One transaction spans the reading, the window and the storage updates. It is
            // committed after the try block whether or not an exception was caught.
            using (Transaction transaction = new Transaction(document, "ParameterSelectionsWindowCommandExecuteTransaction"))
            {
                transaction.Start();

                try
                {
                    units = document.GetUnits();  // instantiate Units object to be used by GetParameterInformation.  
                    var parameters = GetParameters();

                    var list = LiveLinkForRevitUtils.AssocHandling.AssocHandler.Parameters;

                    List<IParameterItem> parametersToSelect = new List<IParameterItem>();
                    foreach (ParameterAssocInfo pai in list)
                    {
                        // An earlier association is preselected only when a current parameter has
                        // both the same Id and the same TransferName. Associations with no match
                        // are dropped from the preselection, and a repeated entry in the list adds
                        // the same item twice.
                        IParameterItem parameterInfo = parameters.Where(p => p.Id == pai.Id && p.TransferName == pai.TransferName).FirstOrDefault();
                        if (parameterInfo != null) parametersToSelect.Add(parameterInfo);
                    }
                    // Null means the user has made no save choice for this document yet.
                    var userSaveSettings = GetDocumentSaveValue();

                    var parametersWindow = new ParameterSelectionsWindowCommand(parameters, parametersToSelect, userSaveSettings);
                    commandResult = parametersWindow.Execute();
                    // If the window closes without applying, the shared list, the save choice and
                    // extensible storage are all left untouched.
                    if (parametersWindow.ApplySettings)
                    {
                        var parametersToAdd = parametersWindow.ParametersToAdd;
                        // Clearing first makes the new selection replace the old one instead of
                        // merging with it. Only TransferName, Id, Name, Unit and Value are copied,
                        // so Formula and UnitLabel are not kept.
                        LiveLinkForRevitUtils.AssocHandling.AssocHandler.Parameters.Clear();
                        LiveLinkForRevitUtils.AssocHandling.AssocHandler.Parameters.AddRange(parametersToAdd.Select(p => new ParameterAssocInfo()
                        {
                            TransferName = p.TransferName,
                            Id = p.Id,
                            Name = p.Name,
                            Unit = p.Unit,
                            Value = p.Value
                        }));
                        // The save choice is both remembered in memory for this document and
                        // applied to extensible storage: true stores the synchronization settings,
                        // false clears them.
                        var userSaveSettings2 = parametersWindow.GetSaveSettings();
                        SetDocumentSaveSettings(userSaveSettings2);
                        UpdateExtensibleStorage(userSaveSettings2);
                    }
                }
                catch (Exception e)
                {
                    if (Logger != null)
                    {
                        Logger.LogException(e);
                    }
                }

                // Also reached after a caught exception, so any changes made before the failure
                // are committed.
                transaction.Commit();
            }

            // Returns a CommandResult
            return commandResult;
        }

        // User save settings are stored per document, to show them again from where they came.
        // Only set when the user explicitly chooses to save/not save settings.
        private bool? GetDocumentSaveValue()
        {
            // The dictionary is keyed by Document and shared with
            // ShowSynchronizationWindowExternalCommand; a null dictionary and a missing key both
            // give null.
            if (ShowSynchronizationWindowExternalCommand.userSetSaveSettings != null &&
                ShowSynchronizationWindowExternalCommand.userSetSaveSettings.ContainsKey(document))
                return ShowSynchronizationWindowExternalCommand.userSetSaveSettings[document];

            return null;
        }

        private void SetDocumentSaveSettings(bool saveSettings)
        {
            // Created on the first saved choice; later calls overwrite the entry for the same
            // document.
            if (ShowSynchronizationWindowExternalCommand.userSetSaveSettings == null)
                ShowSynchronizationWindowExternalCommand.userSetSaveSettings = new Dictionary<Document, bool>();

            ShowSynchronizationWindowExternalCommand.userSetSaveSettings[document] = saveSettings;
        }

        private void UpdateExtensibleStorage(bool userSaveSettings)
        {
            if (userSaveSettings)
                Utils.ExtensibleStorageHandling.ExtensibleStorageHandler.StoreSynchronizationSettings(document, false);
            else
                Utils.ExtensibleStorageHandling.ExtensibleStorageHandler.ClearSynchronizationSettings(document, false);
        }

        /// <summary>
        /// Returns one item per parameter in the element's Parameters set, in the order Revit
        /// enumerates them. Each goes through the single-parameter overload below, so units must
        /// already be set.
        /// </summary>
        public List<IParameterItem> GetParameterInformation(Element element)
        {
            List<IParameterItem> parameterInformation = new List<IParameterItem>();

            foreach (Parameter parameter in element.Parameters)
            {
                parameterInformation.Add(GetParameterInformation(parameter));
            }
            return parameterInformation;
        }

        private static string GetSymbolAbbreviation(UnitSymbolType unitSymbolType)
        {
            // Turns an enum name into short text, e.g. UST_M_SUP_2 becomes M_SUP_2 and then M^2.
            // Replacing _SUP_ before the remaining underscores is what keeps the exponent marker;
            // every other underscore becomes a space. UST_NONE gives an empty string.
            if (unitSymbolType == UnitSymbolType.UST_NONE)
                return "";
            var unitSymbolTypeString = unitSymbolType.ToString();
            unitSymbolTypeString = unitSymbolTypeString.Replace("UST_", "");
            var abbreviation = unitSymbolTypeString.Replace("_SUP_", "^").Replace("_", " ");
            return abbreviation;
        }

        /// <summary>
        /// Get parameter information
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>

        public IParameterItem GetParameterInformation(Parameter parameter)
        {
            var parameterInformation = new ParameterDisplay(parameter.Definition.ParameterGroup);
            parameterInformation.Name = parameter.Definition.Name;
            parameterInformation.TransferName = ParameterInfo.GetTransferName(parameter);

            // A parameter whose UnitType is not a valid unit type gets DUT_GENERAL, which below
            // means no Unit text is derived.
            DisplayUnitType displayUnitType = UnitUtils.IsValidUnitType(parameter.Definition.UnitType)
                ? units.GetFormatOptions(parameter.Definition.UnitType).DisplayUnits
                : DisplayUnitType.DUT_GENERAL;
            parameterInformation.Unit = "";
            if (displayUnitType != DisplayUnitType.DUT_GENERAL)
            {
                // Unit text comes from the first symbol other than UST_NONE that Revit allows for
                // the display unit; if there is none, Unit stays empty.
                var symbolsNotNone = FormatOptions.GetValidUnitSymbols(displayUnitType).Where(ust => ust != UnitSymbolType.UST_NONE);
                if (symbolsNotNone.Any())
                {
                    var label = LabelUtils.GetLabelFor(symbolsNotNone.First());
                    // Rewrites Revit's label characters in ASCII notation, e.g. kg·m² becomes
                    // kg*m^2 and ° becomes deg.
                    parameterInformation.Unit = label.Replace("·", "*").Replace("²", "^2").Replace("³", "^3").Replace("°", "deg");
                }
            }
            parameterInformation.ElementUniqueId = parameter.Element.UniqueId;
            parameterInformation.ElementName = parameter.Element.Name;

            // UnitLabel is filled only when the parameter has a value and a valid parameter type;
            // otherwise it keeps its empty default.
            if (parameter.HasValue && parameter.Definition.ParameterType != Autodesk.Revit.DB.ParameterType.Invalid)
            {
                try
                {
                    if (UnitUtils.IsValidUnitType(parameter.Definition.UnitType))
                    {
                        var label = "";
                        var validDisplayUnits = UnitUtils.GetValidDisplayUnits(parameter.Definition.UnitType);
                        // For each valid display unit, appends the label of its first non-None
                        // symbol followed by " | ".
                        foreach (var validDisplayUnit in validDisplayUnits)
                        {
                            if (UnitUtils.IsValidDisplayUnit(validDisplayUnit))
                            {
                                var symbols = FormatOptions.GetValidUnitSymbols(validDisplayUnit);
                                foreach (var unitSymbolType in symbols)
                                {
                                    if (unitSymbolType != UnitSymbolType.UST_NONE)
                                    {
                                        label += LabelUtils.GetLabelFor(unitSymbolType) + " | ";
                                        break;
                                    }
                                }
                            }
                        }
                        // Trims the trailing separator: labels m and cm give "m | cm | ", then "m
                        // | cm |" after TrimEnd(), then "m | cm " after TrimEnd('|'), which keeps
                        // one trailing space.
                        parameterInformation.UnitLabel = label.TrimEnd().TrimEnd('|');
                    }
                }
                catch (Exception e)
                {
                    // A failure here is only logged; Formula, Id and Value are still filled below.
                    if (Logger != null)
                        Logger.LogException(e);
                }
            }

            try
            {
                // get formula and type for family element
                if (parameter.Element is Autodesk.Revit.DB.FamilyInstance)
                {
                    var familyInstance = parameter.Element as Autodesk.Revit.DB.FamilyInstance;
                    var family = familyInstance.Symbol.Family;
                    // The formula lives in the family document, so the family is opened with
                    // EditFamily, queried and closed again. For a family instance this happens
                    // only while the document is not modifiable.
                    if (!document.IsModifiable)
                    {
                        var familyDocument = document.EditFamily(family);

                        if (familyDocument != null)
                        {
                            try
                            {
                                // A null result means the parameter has no associated family
                                // parameter, and Formula keeps its empty default.
                                var fp = familyDocument.FamilyManager.GetAssociatedFamilyParameter(parameter);

                                if (fp != null)
                                {
                                    parameterInformation.Formula = fp.Formula;
                                }
                            }
                            finally
                            {
                                // Runs in finally, so the opened family document is closed without
                                // saving even if the lookup throws.
                                familyDocument.Close(false);
                            }
                        }
                    }
                }
                else if (parameter.Element is Autodesk.Revit.DB.Family)
                {
                    var familyDocument = document.EditFamily(parameter.Element as Autodesk.Revit.DB.Family);
                    if (familyDocument != null)
                    {
                        try
                        {
                            var fp = familyDocument.FamilyManager.GetAssociatedFamilyParameter(parameter);
                            if (fp != null)
                            {
                                parameterInformation.Formula = fp.Formula;
                            }
                        }
                        finally
                        {
                            familyDocument.Close(false);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure in opening or reading the family is logged; the remaining fields are
                // still filled.
                if (Logger != null)
                    Logger.LogException(e);
            }
            // Stored as the text of the integer element id; CommandOnExecute compares this string
            // with ParameterAssocInfo.Id.
            parameterInformation.Id = parameter.Id.IntegerValue.ToString();
            // Value is always text. Every double is formatted with the invariant culture, so the
            // decimal separator is a dot whatever the system locale is.
            switch (parameter.StorageType)
            {
                case Autodesk.Revit.DB.StorageType.None:
                    parameterInformation.Value = string.Empty;
                    break;
                case Autodesk.Revit.DB.StorageType.Integer:
                    parameterInformation.Value = parameter.AsInteger().ToString();
                    break;
                case Autodesk.Revit.DB.StorageType.Double:
                    if (parameter.Definition.UnitType == Autodesk.Revit.DB.UnitType.UT_Angle) // is "degrees" or "radians"
                    {
                        // For the display unit whose enum value is 214, the stored double is
                        // written unconverted, and Unit keeps the text set above.
                        if ((int)displayUnitType == 214)
                        {
                            parameterInformation.Value = parameter.AsDouble().ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else if (displayUnitType == Autodesk.Revit.DB.DisplayUnitType.DUT_DECIMAL_DEGREES)  // storageToDisplayUnitFactor = 0.017453292519943295,
                        {
                            double valueInRadians = parameter.AsDouble();
                            // Converts radians to degrees: 1.5707963 / 0.0174533 gives about 90.
                            double displayValue = valueInRadians / 0.017453292519943295;
                            parameterInformation.Value = displayValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else  // any other display unit for angles
                        {
                            // Every other angle display unit is converted to degrees, and Unit is
                            // forced to deg, replacing the symbol label set above.
                            double valueInInternalUnit = parameter.AsDouble();

                            // Getting degree conversion
                            double valueInDegrees = UnitUtils.ConvertFromInternalUnits(valueInInternalUnit, DisplayUnitType.DUT_DECIMAL_DEGREES);

                            parameterInformation.Value = valueInDegrees.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            parameterInformation.Unit = "deg";
                        }
                    }
                    else if (parameter.Definition.UnitType == Autodesk.Revit.DB.UnitType.UT_Length) // is an internal length
                    {
                        // Both feet display units report the value in decimal feet with Unit ft;
                        // the fractional format is not reproduced.
                        if (displayUnitType == DisplayUnitType.DUT_DECIMAL_FEET || displayUnitType == DisplayUnitType.DUT_FEET_FRACTIONAL_INCHES)
                        {
                            double valueInInternalUnit = parameter.AsDouble();
                            double valueInFeet = UnitUtils.ConvertFromInternalUnits(valueInInternalUnit, Autodesk.Revit.DB.DisplayUnitType.DUT_DECIMAL_FEET);
                            parameterInformation.Value = valueInFeet.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            parameterInformation.Unit = "ft";
                        }
                        else if (displayUnitType == DisplayUnitType.DUT_FRACTIONAL_INCHES || displayUnitType == DisplayUnitType.DUT_DECIMAL_INCHES)
                        {
                            // Both inch display units report decimal inches with Unit in, e.g. an
                            // internal 0.5 becomes 6.
                            double valueInInternalUnit = parameter.AsDouble();
                            double valueInInches = UnitUtils.ConvertFromInternalUnits(valueInInternalUnit, Autodesk.Revit.DB.DisplayUnitType.DUT_DECIMAL_INCHES);
                            parameterInformation.Value = valueInInches.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            parameterInformation.Unit = "in";
                        }
                        else if (displayUnitType == DisplayUnitType.DUT_METERS_CENTIMETERS) // metric setting of measure, converted to meters
                        {
                            // For example, an internal 1 becomes 0.3048 with Unit m.
                            double valueInInternalUnit = parameter.AsDouble();
                            double valueInMeters = UnitUtils.ConvertFromInternalUnits(valueInInternalUnit, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
                            parameterInformation.Value = valueInMeters.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            parameterInformation.Unit = "m";
                        }
                        else
                        {
                            // Any other length unit is converted to the document's display unit,
                            // and Unit keeps the symbol label from above, which may be empty.
                            double valueInInternalUnit = parameter.AsDouble();
                            // no need to convert the values manually as revit internal unit conversion is used
                            double valueInDisplayUnits = UnitUtils.ConvertFromInternalUnits(valueInInternalUnit, displayUnitType);
                            parameterInformation.Value = valueInDisplayUnits.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        // Doubles of any other unit type are written as stored, in internal units,
                        // without conversion.
                        parameterInformation.Value = parameter.AsDouble().ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    break;
                case Autodesk.Revit.DB.StorageType.String:
                    parameterInformation.Value = parameter.AsString();
                    break;
                case Autodesk.Revit.DB.StorageType.ElementId:
                    Autodesk.Revit.DB.ElementId elementId = parameter.AsElementId();
                    // A non-negative id is replaced by the referenced element's Name; a negative
                    // one, such as -1, is written as the number itself.
                    if (elementId.IntegerValue >= 0)
                        parameterInformation.Value = document.GetElement(elementId).Name;
                    else
                        parameterInformation.Value = elementId.IntegerValue.ToString();
                    break;
            }

            return parameterInformation;
        }

        public List<IParameterItem> GetMassParameters()
        {
            List<IParameterItem> massParameterInformation = new List<IParameterItem>();

            // Each mass parameter from ParameterInfoHandler is converted with
            // GetParameterInformation, so units must be set first.
            var massParameters = ParameterInfoHandler.GetMassParameters(document);
            massParameterInformation.AddRange(massParameters.Select(mp => GetParameterInformation(mp)));
            return massParameterInformation;
        }

        public List<IParameterItem> GetParameters()
        {
            return GetMassParameters();
        }
    }
}
