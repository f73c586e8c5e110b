/*
 * Shows a window for choosing which parameters of the active document take part in
 * synchronization, then stores the choice. CommandOnExecute reads the document's units and builds
 * a display item for each parameter that ParameterInfoHandler.GetMassParameters returns. It marks
 * the items already held in AssocHandler.Parameters as selected and opens the selection window.
 * When the user applies, the shared parameter list is replaced and the per-document save choice is
 * written into the dictionary owned by ShowSynchronizationWindowExternalCommand. Extensible
 * storage is then written or cleared to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling;
using RENNETOR.LiveLink.Revit.GeometryHandling;
using LiveLinkForRevitUtils.AssocHandling;

namespace RENNETOR.LiveLink.Revit.UI
{
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ParameterSelectionsWindowExternalCommand : CommandBase
    {
        private ILogger Logger
        {
            get;
            set;
        }

        /// <summary>
        /// These are the document's unit settings, read at the start of CommandOnExecute.
        /// GetParameterInformation(Parameter) uses them to pick display units, so CommandOnExecute
        /// must set them before that method is called.
        /// </summary>
        private Units units;

        public ParameterSelectionsWindowExternalCommand() 
        {
            Logger = AssocHandler.Logger;
        }

        public override CommandResult CommandOnExecute()
        {
            // The result stays Canceled if an exception is thrown before the window returns,
            // because the catch below only logs.
            CommandResult commandResult = CommandResult.Canceled;
            try
            {
                units = document.GetUnits();

                List<IParameterItem> parameters = GetParameters();
                var storedParameters = AssocHandler.Parameters;
                var currentlySelectedParameters = new List<IParameterItem>();
                // A stored entry is preselected only when a current parameter matches both its Id
                // and its TransferName. Entries with no match are left out, and if several
                // parameters match, only the first is taken.
                foreach(var storedParameter in storedParameters)
                {
                    var selectedParameter = parameters.Where(p => p.Id == storedParameter.Id && p.TransferName == storedParameter.TransferName).FirstOrDefault();
                        
                    if(selectedParameter != null)
                    {
                        currentlySelectedParameters.Add(selectedParameter);
                    }
                }

                // Null means no save choice has been recorded for this document yet.
                bool? documentSaveValue = GetDocumentSaveValue();
                ParameterSelectionsWindowCommand parameterSelectionsWindowCommand = new ParameterSelectionsWindowCommand(parameters, currentlySelectedParameters, documentSaveValue);
                commandResult = parameterSelectionsWindowCommand.Execute();
                // Nothing is stored unless the window reports that settings are to be applied, but
                // the result from Execute is returned either way.
                if (parameterSelectionsWindowCommand.ApplySettings)
                {
                    var newSelection = parameterSelectionsWindowCommand.ParametersToAdd;
                    // The shared list is replaced, not merged: parameters deselected in the window
                    // drop out, and each new entry copies the display values of its chosen item.
                    AssocHandler.Parameters.Clear();
                    AssocHandler.Parameters.AddRange(newSelection.Select(p => new ParameterAssocInfo() {
                        TransferName = p.TransferName,
                        Id = p.Id, 
                        Name = p.Name, 
                        Unit = p.Unit, 
                        Value = p.Value }));
                    bool userSaveSettings = parameterSelectionsWindowCommand.GetSaveSettings();
                    // The save choice goes into the in-memory dictionary first, and then
                    // extensible storage is updated. Storage is written when the user asked to
                    // save and cleared otherwise, and material settings are left untouched in both
                    // cases.
                    SetDocumentSaveSettings(userSaveSettings);
                    UpdateExtensibleStorage(userSaveSettings);
                }
            }
            catch (Exception e)
            {
                if (Logger != null)
                {
                    Logger.LogException(e);
                }
            }

            return commandResult;
        }

        private bool? GetDocumentSaveValue()
        {
            // SetDocumentSaveSettings creates the dictionary only when it first stores a choice,
            // so it may still be null here.
            if (ShowSynchronizationWindowExternalCommand.userSetSaveSettings != null && ShowSynchronizationWindowExternalCommand.userSetSaveSettings.ContainsKey(document))
            {
                return ShowSynchronizationWindowExternalCommand.userSetSaveSettings[document];
            }

            return null;
        }

        private void SetDocumentSaveSettings(bool saveSettings)
        {
            if (ShowSynchronizationWindowExternalCommand.userSetSaveSettings == null)
            {
                ShowSynchronizationWindowExternalCommand.userSetSaveSettings = new Dictionary<Document, bool>();
            }

            // The dictionary is keyed by the Document object, so each open document keeps its own
            // choice and a repeat call overwrites it.
            ShowSynchronizationWindowExternalCommand.userSetSaveSettings[document] = saveSettings;
        }

        private void UpdateExtensibleStorage(bool userSaveSettings)
        {
            if (userSaveSettings == true)
            {
                ExtensibleStorageHandler.StoreSynchronizationSettings(document, storeMaterial: false);
            }
            else
            {
                ExtensibleStorageHandler.ClearSynchronizationSettings(document, clearMaterial: false);
            }
        }

        /// <summary>
        /// Builds one display item for each parameter of the element, in the order
        /// Element.Parameters enumerates them.
        /// </summary>
        public List<IParameterItem> GetParameterInformation(Element element)
        {
            List<IParameterItem> parameters = new List<IParameterItem>();
            foreach (Parameter p in element.Parameters)
            {
                parameters.Add(GetParameterInformation(p));
            }
            
            return parameters;
        }

        /// <summary>
        /// Turns an enum name into text: the UST_ prefix is dropped, _SUP_ becomes ^ and the
        /// remaining underscores become spaces, so a name of the form UST_X_SUP_2 gives X^2.
        /// UST_NONE gives an empty string.
        /// </summary>
        private static string GetSymbolAbbreviation(UnitSymbolType unitSymbolType)
        {
            if (unitSymbolType == UnitSymbolType.UST_NONE)
            {
                return "";
            }

            string str = unitSymbolType.ToString();
            str = str.Replace("UST_", "");
            string str2 = str.Replace("_SUP_", "^").Replace("_", " ");
            return str2;
        }

        /// <summary>
        /// Builds the display item for one parameter: name, transfer name, unit text, owning
        /// element, a list of unit labels, a family formula when one is found, the id and a value
        /// text. Failures while reading unit labels or formulas are logged and leave those fields
        /// unset, so one bad parameter does not stop the list.
        /// </summary>
        public IParameterItem GetParameterInformation(Parameter parameter)
        {
            var parameterDisplay = new ParameterDisplay(parameter.Definition.ParameterGroup);
            parameterDisplay.Name = parameter.Definition.Name;
            parameterDisplay.TransferName = ParameterInfo.GetTransferName(parameter);
            // A parameter without a valid unit type falls back to DUT_GENERAL, which leaves Unit
            // empty. Otherwise the document's display unit for that unit type is used.
            DisplayUnitType unit = UnitUtils.IsValidUnitType(parameter.Definition.UnitType) ? units.GetFormatOptions(parameter.Definition.UnitType).DisplayUnits : DisplayUnitType.DUT_GENERAL;
            parameterDisplay.Unit = "";
            if (unit != DisplayUnitType.DUT_GENERAL)
            {
                // The label of the first real symbol is rewritten in plain characters, so a label
                // such as m² becomes m^2 and ° becomes deg.
                var symbols = FormatOptions.GetValidUnitSymbols(unit).Where(ust => ust != UnitSymbolType.UST_NONE);
                if (symbols.Any())
                {
                    string symbol = LabelUtils.GetLabelFor(symbols.First());
                    parameterDisplay.Unit = symbol.Replace("·", "*").Replace("²", "^2").Replace("³", "^3").Replace("°", "deg");
                }
            }

            parameterDisplay.ElementUniqueId = parameter.Element.UniqueId;
            parameterDisplay.ElementName = parameter.Element.Name;
            
            if (parameter.HasValue && parameter.Definition.ParameterType != Autodesk.Revit.DB.ParameterType.Invalid)
            {
                try
                {
                    if (UnitUtils.IsValidUnitType(parameter.Definition.UnitType))
                    {
                        var str = "";
                        // UnitLabel lists the first real symbol of every valid display unit of the
                        // unit type, each followed by a spaced pipe.
                        System.Collections.Generic.IList<DisplayUnitType> displayUnits = UnitUtils.GetValidDisplayUnits(parameter.Definition.UnitType);
                        foreach (DisplayUnitType unitsTemp in displayUnits)
                        {
                            if (UnitUtils.IsValidDisplayUnit(unitsTemp))
                            {
                                System.Collections.Generic.IList<UnitSymbolType> symbols = FormatOptions.GetValidUnitSymbols(unitsTemp);
                                foreach (UnitSymbolType symbolsTemp in symbols)
                                {
                                    if (symbolsTemp != UnitSymbolType.UST_NONE)
                                    {
                                        str = str + LabelUtils.GetLabelFor(symbolsTemp) + " | ";
                                        break;
                                    }
                                } 
                            }
                        }

                        // Because the array is empty, the first TrimEnd strips whitespace, and
                        // then the last pipe is removed: "m | ft | " becomes "m | ft |" and then
                        // "m | ft ".
                        parameterDisplay.UnitLabel = str.TrimEnd(new char[0]).TrimEnd(new char[] { '|' });
                    }
                }
                catch (Exception e)
                {
                    if (Logger != null)
                    {
                        Logger.LogException(e);
                    }
                }
            }

            try
            {
                if (parameter.Element is FamilyInstance)
                {
                    var fi = parameter.Element as FamilyInstance;
                    var family = fi.Symbol.Family;
                    // EditFamily is only tried while the project is not modifiable, that is, with
                    // no transaction open. With a transaction open, this parameter gets no
                    // formula.
                    if (document.IsModifiable == false)
                    {
                        // The family document is opened only to read the formula. It is closed
                        // without saving in finally, which also runs when the lookup throws.
                        var familyDocument = document.EditFamily(family);
                        if (familyDocument != null)
                        {
                            try
                            {
                                var fp = familyDocument.FamilyManager.GetAssociatedFamilyParameter(parameter);
                                if (fp != null)
                                {
                                   parameterDisplay.Formula = fp.Formula;
                                }
                            }
                            finally
                            {
                                familyDocument.Close(false);
                            }
                        }
                    }
                }
                else if (parameter.Element is Family)
                {
                    // The own parameters of a Family element are looked up in its family document
                    // the same way, but without the modifiable check.
                    var familyDocument = document.EditFamily(parameter.Element as Family);
                    if (familyDocument != null)
                    {
                        try
                        {
                            var fp = familyDocument.FamilyManager.GetAssociatedFamilyParameter(parameter);
                            if (fp != null)
                            {
                                parameterDisplay.Formula = fp.Formula;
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
                if (Logger != null)
                {
                    Logger.LogException(e);
                }
            }

            parameterDisplay.Id = parameter.Id.IntegerValue.ToString();
            // The value text depends on how the parameter stores its data. Numbers are written
            // with the invariant culture, so they always use a dot as the decimal separator.
            switch (parameter.StorageType)
            {
                case StorageType.None:
                    {
                        parameterDisplay.Value = string.Empty;
                        break;
                    }
                case StorageType.Integer:
                    {
                        if (parameter.Definition.ParameterType == Autodesk.Revit.DB.ParameterType.YesNo)
                        {
                            // Yes/No parameters store an integer: 0 gives False and any other
                            // value gives True.
                            if (parameter.AsInteger() == 0)
                            {
                                parameterDisplay.Value = "False";
                            }
                            else
                            {
                                parameterDisplay.Value = "True";
                            }
                        }
                        else
                        {
                            parameterDisplay.Value = parameter.AsInteger().ToString();
                        }

                        break;
                    }
                case StorageType.Double:
                    // angle
                    if (parameter.Definition.UnitType == Autodesk.Revit.DB.UnitType.UT_Angle)
                    {
                        // Angles are stored in radians. For a radians display the raw value is
                        // written, and for degrees it is multiplied by 180/π, so π/2 (about
                        // 1.5708) becomes 90.
                        if (unit == DisplayUnitType.DUT_RADIANS)
                        {
                            parameterDisplay.Value = parameter.AsDouble().ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else if (unit == DisplayUnitType.DUT_DECIMAL_DEGREES)
                        {
                            double value = parameter.AsDouble();
                            value = value * 180 / Math.PI;
                            parameterDisplay.Value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // Any other angle display unit is written as decimal degrees, and Unit
                            // is set to deg so the text and the unit agree.
                            double num = parameter.AsDouble();
                            double num2 = UnitUtils.ConvertFromInternalUnits(num, DisplayUnitType.DUT_DECIMAL_DEGREES);
                            parameterDisplay.Value = num2.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            parameterDisplay.Unit = "deg";
                        }
                    }
                    // length
                    else if (parameter.Definition.UnitType == Autodesk.Revit.DB.UnitType.UT_Length)
                    {
                        // Lengths are stored in feet, so a feet display writes the internal value
                        // unchanged. Fractional display units are turned into decimal ones, and
                        // Unit is set to ft, in or m; for example, 1 internal foot gives 12 in the
                        // inch branch.
                        if (unit == DisplayUnitType.DUT_DECIMAL_FEET || unit == DisplayUnitType.DUT_FEET_FRACTIONAL_INCHES)
                        {
                            double num = parameter.AsDouble();
                            double num3 = UnitUtils.ConvertFromInternalUnits(num, DisplayUnitType.DUT_DECIMAL_FEET);
                            parameterDisplay.Value = num3.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            parameterDisplay.Unit = "ft";
                        }
                        else if (unit == DisplayUnitType.DUT_FRACTIONAL_INCHES || unit == DisplayUnitType.DUT_DECIMAL_INCHES)
                        {
                            double num = parameter.AsDouble();
                            double num3 = UnitUtils.ConvertFromInternalUnits(num, DisplayUnitType.DUT_DECIMAL_INCHES);
                            parameterDisplay.Value = num3.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            parameterDisplay.Unit = "in";
                        }
                        else if (unit == DisplayUnitType.DUT_METERS_CENTIMETERS)
                        {
                            // A meters-and-centimeters display is written as plain meters, so 1
                            // internal foot gives 0.3048.
                            double num = parameter.AsDouble();
                            double num3 = UnitUtils.ConvertFromInternalUnits(num, DisplayUnitType.DUT_METERS);
                            parameterDisplay.Value = num3.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            parameterDisplay.Unit = "m";
                        }
                        else
                        {
                            // Other length units are converted straight to the display unit and
                            // keep the Unit symbol picked above.
                            double num = parameter.AsDouble();
                            double num2 = UnitUtils.ConvertFromInternalUnits(num, unit);
                            parameterDisplay.Value = num2.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                    // other
                    else
                    {
                        // Doubles of any other unit type are written in Revit's internal units,
                        // without conversion.
                        parameterDisplay.Value = parameter.AsDouble().ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    break;

                case StorageType.String:
                    {
                        parameterDisplay.Value = parameter.AsString();
                        break;
                    }
                case StorageType.ElementId:
                    {
                        ElementId elementId = parameter.AsElementId();
                        // Non-negative ids are resolved to the name of the referenced element.
                        // Negative ones, such as the invalid id -1, are written as their number.
                        if (elementId.IntegerValue >= 0)
                        {
                            parameterDisplay.Value = document.GetElement(elementId).Name;
                        }
                        else
                        {
                            parameterDisplay.Value = elementId.IntegerValue.ToString();
                        }
                        break;
                    }

            }

            return parameterDisplay;
        }

        /// <summary>
        /// Collects display items for the parameters that ParameterInfoHandler.GetMassParameters
        /// returns for the current document, keeping their order.
        /// </summary>
        public List<IParameterItem> GetMassParameters()
        {
            List<IParameterItem> parameters = new List<IParameterItem>();
            IList<Parameter> massParameters = ParameterInfoHandler.GetMassParameters(document);
            parameters.AddRange(massParameters.Select(mp => GetParameterInformation(mp)));

            return parameters;
        }

        /// <summary>
        /// The selection window is offered exactly the items from GetMassParameters.
        /// </summary>
        public List<IParameterItem> GetParameters()
        {
            return GetMassParameters();
        }
    }
}
