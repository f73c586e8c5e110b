using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.IO;
using Inventor;
using Rennetor.CadInterface.CsTreeGridView;

namespace Rennetor.CadInterface.CADParameters
{
    public class InventorParameterhandler : CADParameterHandler, IParameterListHandler
    {
        /// <summary>
        /// Holds the feature name shown for a parameter and the node index of its row. It is a
        /// class, not a struct, so updating Idx on a value taken from the dictionary also updates
        /// the stored entry.
        /// </summary>
        class ParamInfo
        {
            private string _featureName;
            private int _idx;

            public ParamInfo(string featureName, int idx)
            {
                _featureName = featureName;
                _idx = idx;
            }

            public string FeatureName
            {
                get { return _featureName; }
                set { _featureName = value; }
            }

            public int Idx
            {
                get { return _idx; }
                set { _idx = value; }
            }
        }
        #region Members

        /// <summary>
        /// The host application.
        /// </summary>
        private Inventor.Application _InventorApplication;

        /// <summary>
        /// Used to convert values to strings with the host applications units.
        /// </summary>
        private Inventor.UnitsOfMeasure _UnitConverter;

        /// <summary>
        /// A reference to the RetrieveParameterList method interface of the
        /// active ParameterListHandler.
        /// </summary>
        MethodInfo _RetrieveParameterListMethod;

        /// <summary>
        /// A reference to the AddToParameterList method interface of the
        /// active ParameterListHandler.
        /// </summary>
        MethodInfo _AddToParameterListMethod;

        /// <summary>
        /// A reference to the RemoveFromParameterList method interface of
        /// the active ParameterListHandler.
        /// </summary>
        MethodInfo _RemoveFromParameterListMethod;

        /// <summary>
        /// A reference to the active ParameterListHandler. This is needed
        /// to remove the parameter names if the corresponding parameters
        /// can't be retrieved from the CAD model.
        /// </summary>
        object _ActiveParameterListHandler;

        /// <summary>
        /// The (internal) name of the property set in which the parameter
        /// names are saved in the associated Inventor files.
        /// </summary>
        string _RennetorParameterPropertySetName = "RennetorPropertySet";

        /// <summary>
        /// The (internal) name of the property in which the parameter names
        /// are saved in the associated Inventor files.
        /// </summary>
        string _RennetorParameterPropertyName = "_RennetorParameterSelectionList";

        /// <summary>
        /// Decimal separator of the Inventor application.
        /// </summary>
        string _DecimalSeparator = ".";

        #endregion


        #region Constructors

        /// <summary>
        /// Constructs a new parameter handler instance, which communicates
        /// with Inventor.
        /// </summary>
        /// <param name="inventorApplication">The Inventor application where the
        ///         extracted parameters are retrieved from.</param>
        public InventorParameterhandler(Inventor.Application inventorApplication)
        {
            // Keeps the application reference; all document access later goes through its
            // ActiveDocument.
            _InventorApplication = inventorApplication;
        }

        #endregion


        #region Implementation of Private Methods

        /// <summary>
        /// Extracts all parameters that depend on a part/sub-assembly feature
        /// and saves them in a dictionary.
        /// </summary>
        /// <param name="featureEnumerator">Enumerator, which iterates over a
        ///         part/sub-assembly feature collection.</param>
        /// <param name="fileName">The file name of the active Inventor document.</param>
        /// <param name="parameterFeatureNameDictionary">The dictionary to save
        ///         the information about the parameters and which features they
        ///         belong to.</param>
        private void ExtractParameters(System.Collections.IEnumerator featureEnumerator,
            string fileName, ref Dictionary<string, ParamInfo> parameterFeatureNameDictionary)
        {
            // The enumerator is walked from its current position, so callers must pass a fresh one
            // from GetEnumerator. Each element is cast to PartFeature, so the collection must hold
            // only part features.
            while (featureEnumerator.MoveNext())
            {
                PartFeature partFeature = (Inventor.PartFeature)featureEnumerator.Current;

                if (partFeature.Parameters.Count > 0)
                {
                    foreach (Inventor.Parameter param in partFeature.Parameters)
                    {
                        if (fileName == "")
                        {
                            parameterFeatureNameDictionary[param.Name] = new ParamInfo(
                                partFeature.Name, 0);
                        }
                        else
                        {
                            parameterFeatureNameDictionary[param.Name + "." + fileName] =
                                new ParamInfo(partFeature.Name, 0);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Extracts all parameters that depend on an assembly/sub-assembly
        /// component pattern and saves them in a dictionary.
        /// </summary>
        /// <param name="patterns">The assembly/sub-assembly pattern collection.</param>
        /// <param name="fileName">The file name of the active Inventor document.</param>
        /// <param name="parameterFeatureNameDictionary">The dictionary to save
        ///         the information about the parameters and which features they
        ///         belong to.</param>
        private void ExtractParameters(Inventor.OccurrencePatterns patterns, string fileName,
            ref Dictionary<string, ParamInfo> parameterFeatureNameDictionary)
        {
            Inventor.ObjectTypeEnum objType;
            string fileExt = "";

            if (fileName != "")
            {
                fileExt = "." + fileName;
            }

            foreach (Inventor.OccurrencePattern pattern in patterns)
            {
                objType = pattern.Type;
                // Only rectangular and circular patterns contribute parameters; other pattern
                // types are skipped.
                switch (objType)
                {
                    case Inventor.ObjectTypeEnum.kRectangularOccurrencePatternObject:
                        {
                            Inventor.RectangularOccurrencePattern rectPattern =
                                (Inventor.RectangularOccurrencePattern)pattern;
                            parameterFeatureNameDictionary[rectPattern.ColumnCount.Name + fileExt] =
                                new ParamInfo(rectPattern.Name, 0);
                            parameterFeatureNameDictionary[rectPattern.ColumnOffset.Name + fileExt] =
                                new ParamInfo(rectPattern.Name, 0);
                            parameterFeatureNameDictionary[rectPattern.RowCount.Name + fileExt] =
                                new ParamInfo(rectPattern.Name, 0);
                            parameterFeatureNameDictionary[rectPattern.RowOffset.Name + fileExt] =
                                new ParamInfo(rectPattern.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kCircularOccurrencePatternObject:
                        {
                            Inventor.CircularOccurrencePattern circPattern =
                                (Inventor.CircularOccurrencePattern)pattern;
                            parameterFeatureNameDictionary[circPattern.AngleOffset.Name + fileExt] =
                                new ParamInfo(circPattern.Name, 0);
                            parameterFeatureNameDictionary[circPattern.ElementCount.Name + fileExt] =
                                new ParamInfo(circPattern.Name, 0);
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Extracts all parameters that depend on a planar sketch and saves
        /// them in a dictionary.
        /// </summary>
        /// <param name="sketches">The part/sub-assembly planar sketches.</param>
        /// <param name="fileName">The file name of the active Inventor document.</param>
        /// <param name="parameterFeatureNameDictionary">The dictionary to save
        ///         the information about the parameters and which features they
        ///         belong to.</param>
        private void ExtractParameters(Inventor.PlanarSketches sketches, string fileName,
            ref Dictionary<string, ParamInfo> parameterFeatureNameDictionary)
        {
            foreach (Inventor.PlanarSketch sketch in sketches)
            {
                string sketchName = sketch.Name;
                // Each driving or driven dimension of a sketch maps its parameter to the sketch
                // name.
                foreach (Inventor.DimensionConstraint dimConstraint in sketch.DimensionConstraints)
                {
                    Inventor.Parameter param = dimConstraint.Parameter;
                    if (fileName == "")
                    {
                        parameterFeatureNameDictionary[param.Name] = new ParamInfo(sketchName, 0);
                    }
                    else
                    {
                        parameterFeatureNameDictionary[param.Name + "." + fileName] =
                            new ParamInfo(sketchName, 0);
                    }
                }
            }
        }


        /// <summary>
        /// Extracts all parameters that depend on an assembly/sub-assembly
        /// constraint and saves them in a dictionary.
        /// </summary>
        /// <param name="assyConstraints">The assembly/sub-assembly constraint
        ///         collection.</param>
        /// <param name="fileName">The file name of the active Inventor document.</param>
        /// <param name="parameterFeatureNameDictionary">The dictionary to save
        ///         the information about the parameters and which features they
        ///         belong to.</param>
        private void ExtractParameters(Inventor.AssemblyConstraints assyConstraints, string fileName,
            ref Dictionary<string, ParamInfo> parameterFeatureNameDictionary)
        {
            Inventor.ObjectTypeEnum objType;
            string fileExt = "";

            if (fileName != "")
            {
                fileExt = "." + fileName;
            }

            foreach (Inventor.AssemblyConstraint assyConstr in assyConstraints)
            {
                // Use Inventor.ObjectTypeEnum to determine whichtype of constraint
                // is to be handled.
                objType = assyConstr.Type;
                // Constraint types without a parameter, including unknown ones, are ignored.
                switch (objType)
                {
                    case Inventor.ObjectTypeEnum.kAngleConstraintObject:
                        {
                            Inventor.AngleConstraint angleConstraint = (Inventor.AngleConstraint)assyConstr;
                            parameterFeatureNameDictionary[angleConstraint.Angle.Name + fileExt] =
                                new ParamInfo(angleConstraint.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kFlushConstraintObject:
                        {
                            Inventor.FlushConstraint flushConstraint = (Inventor.FlushConstraint)assyConstr;
                            parameterFeatureNameDictionary[flushConstraint.Offset.Name + fileExt] =
                                new ParamInfo(flushConstraint.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kInsertConstraintObject:
                        {
                            Inventor.InsertConstraint insertConstraint = (Inventor.InsertConstraint)assyConstr;
                            parameterFeatureNameDictionary[insertConstraint.Distance.Name + fileExt] =
                                new ParamInfo(insertConstraint.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kMateConstraintObject:
                        {
                            Inventor.MateConstraint mateConstraint = (Inventor.MateConstraint)assyConstr;
                            parameterFeatureNameDictionary[mateConstraint.Offset.Name + fileExt] =
                                new ParamInfo(mateConstraint.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kRotateRotateConstraintObject:
                        {
                            Inventor.RotateRotateConstraint rotRotConstraint =
                                (Inventor.RotateRotateConstraint)assyConstr;
                            parameterFeatureNameDictionary[rotRotConstraint.Ratio.Name + fileExt] =
                                new ParamInfo(rotRotConstraint.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kRotateTranslateConstraintObject:
                        {
                            Inventor.RotateTranslateConstraint rotTransConstraint =
                                (Inventor.RotateTranslateConstraint)assyConstr;
                            parameterFeatureNameDictionary[rotTransConstraint.Ratio.Name + fileExt] =
                                new ParamInfo(rotTransConstraint.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kTangentConstraintObject:
                        {
                            Inventor.TangentConstraint tangentConstraint = (Inventor.TangentConstraint)assyConstr;
                            parameterFeatureNameDictionary[tangentConstraint.Offset.Name + fileExt] =
                                new ParamInfo(tangentConstraint.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kTranslateTranslateConstraintObject:
                        {
                            Inventor.TranslateTranslateConstraint transTransConstraint =
                                (Inventor.TranslateTranslateConstraint)assyConstr;
                            parameterFeatureNameDictionary[transTransConstraint.Ratio.Name + fileExt] =
                                new ParamInfo(transTransConstraint.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kUnknowniMateObject:
                        break;
                    default:
                        break;
                }
            }
        }
    

        /// <summary>
        /// Extracts all parameters that depend on an assembly/sub-assembly
        /// iMate definition and saves them in a dictionary.
        /// </summary>
        /// <param name="mateDefs">The assembly/sub-assembly iMate definition collection.</param>
        /// <param name="fileName">The file name of the active Inventor document.</param>
        /// <param name="parameterFeatureNameDictionary">The dictionary to save
        ///         the information about the parameters and which features they
        ///         belong to.</param>
        private void ExtractParameters(Inventor.iMateDefinitions mateDefs, string fileName,
            ref Dictionary<string, ParamInfo> parameterFeatureNameDictionary)
        {
            Inventor.ObjectTypeEnum objType;
            string fileExt = "";

            if (fileName != "")
            {
                fileExt = "." + fileName;
            }

            foreach (Inventor.iMateDefinition mateDef in mateDefs)
            {
                // Use Inventor.ObjectTypeEnum to determine whichtype of constraint
                // is to be handled.
                objType = mateDef.Type;
                // iMate types without a parameter, including unknown ones, are ignored.
                switch (objType)
                {
                    case Inventor.ObjectTypeEnum.kAngleiMateObject:
                        {
                            Inventor.AngleiMateDefinition angleiMateDef = (Inventor.AngleiMateDefinition)mateDef;
                            parameterFeatureNameDictionary[angleiMateDef.Angle.Name + fileExt] =
                                new ParamInfo(angleiMateDef.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kFlushiMateObject:
                        {
                            Inventor.FlushiMateDefinition flushiMateDef = (Inventor.FlushiMateDefinition)mateDef;
                            parameterFeatureNameDictionary[flushiMateDef.Offset.Name + fileExt] =
                                new ParamInfo(flushiMateDef.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kInsertiMateObject:
                        {
                            Inventor.InsertiMateDefinition insertiMateDef = (Inventor.InsertiMateDefinition)mateDef;
                            parameterFeatureNameDictionary[insertiMateDef.Distance.Name + fileExt] =
                                new ParamInfo(insertiMateDef.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kMateiMateObject:
                        {
                            Inventor.MateiMateDefinition mateiMateDef = (Inventor.MateiMateDefinition)mateDef;
                            parameterFeatureNameDictionary[mateiMateDef.Offset.Name + fileExt] =
                                new ParamInfo(mateiMateDef.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kRotateRotateiMateObject:
                        {
                            Inventor.RotateRotateiMateDefinition rotRotiMateDef =
                                (Inventor.RotateRotateiMateDefinition)mateDef;
                            parameterFeatureNameDictionary[rotRotiMateDef.Ratio.Name + fileExt] =
                                new ParamInfo(rotRotiMateDef.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kRotateTranslateiMateObject:
                        {
                            Inventor.RotateTranslateiMateDefinition rotTransiMateDef =
                                (Inventor.RotateTranslateiMateDefinition)mateDef;
                            parameterFeatureNameDictionary[rotTransiMateDef.Ratio.Name + fileExt] =
                                new ParamInfo(rotTransiMateDef.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kTangentiMateObject:
                        {
                            Inventor.TangentiMateDefinition tangentiMateDef = (Inventor.TangentiMateDefinition)mateDef;
                            parameterFeatureNameDictionary[tangentiMateDef.Offset.Name + fileExt] =
                                new ParamInfo(tangentiMateDef.Name, 0);
                        }
                        break;
                    case Inventor.ObjectTypeEnum.kUnknowniMateObject:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Check if the parameter contains an equation. This is not the best
        /// solution but it just checks for a zero-field parameter. One way to
        /// improve this could be to check the parameter type. It is a bit harder
        /// to check this since Inventor parameters are of COM type IDispatch
        /// and thus it can't be checked immediately.
        /// </summary>
        /// <param name="paramExpression">The parameter expression the parameter
        ///         was created with.</param>
        /// <returns>True if the parameter contains an equation, else false.</returns>
        private bool ParameterContainsEquation(string paramExpression)
        {
            int strLength;
            double convertedDouble;

            // Remove trailing units from the string.
            strLength = paramExpression.LastIndexOf(" ");

            if (strLength != -1)
            {
                paramExpression = paramExpression.Substring(0, strLength);
            }

            // This overload of TryParse uses the current culture. Whether "2,54" counts as a
            // number therefore depends on the OS locale.
            return !double.TryParse(paramExpression, out convertedDouble);
        }


        /// <summary>
        /// Removes units from a string with the format "value + units", eg.
        /// "2.54 cm", "2.2 inch" or "4 mm².
        /// </summary>
        /// <param name="str">The string to remove the units from.</param>
        /// <returns>The string without the units.</returns>
        private string RemoveUnitsFromString(string str)
        {
            // Cuts at the first space, so "2.54 cm" becomes "2.54" and "4 mm²" becomes "4". A
            // string without a space is returned unchanged.
            int strLength = str.IndexOf(" ");

            if (strLength != -1) { return str.Substring(0, strLength); }
            else { return str; }
        }


        /// <summary>
        /// Removes units from a string with the format "value + units", eg.
        /// "2.54 cm", "2.2 inch" or "4 mm².
        /// </summary>
        /// <param name="str">The string to remove the units from.</param>
        private void RemoveUnitsFromString(ref string str)
        {
            // Same rule as the overload above, but the string is changed in place.
            int strLength = str.IndexOf(" ");

            if (strLength != -1) { str = str.Substring(0, strLength); }
        }


        /// <summary>
        /// Creates a parent node in the tree structure with the specified text.
        /// These parent nodes are grayed, mark the display and can not be
        /// selected or transferred.
        /// </summary>
        /// <param name="nodes">The nodes collection.</param>
        /// <param name="text">The text for the parent node.</param>
        /// <returns>The newly added node.</returns>
        private TreeDataGridViewNode CreateParentNode(TreeDataGridViewNodeCollection nodes, string text)
        {
            // Seven cells with only the first one set, so the grid needs at least seven columns.
            // The node is read-only with no check box, so it cannot be selected for transfer.
            object[] cellValues = new object[7];
            cellValues[0] = text;
            TreeDataGridViewNode node = nodes.Add(cellValues);

            node.HideCheckBox = true;
            node.ConstantRowColor = true;
            node.ReadOnly = true;

            return node;
        }


        /// <summary>
        /// Adds one or more model parameters to the tree table of parameters.
        /// (Reference docs can be handled as well, in which case a CAD file
        /// name is provided as a matching criterion).
        /// </summary>
        /// <param name="childNodes">The child-node collection the node will
        ///         be inserted to.</param>
        /// <param name="modelParameters">The collection of model parameters to
        ///         add to the tree table.</param>
        /// <param name="parameterFeatureNameDictionary">The dictionary with the
        ///         model parameters (includes features).</param>
        /// <param name="fileName">The file name of the entity to retrieve the
        ///         model parameters from (should only not be empty if a
        ///         reference doc is handled).</param>
        private void AddModelParametersToTable(TreeDataGridViewNodeCollection childNodes,
            Inventor.ModelParameters modelParameters,
            Dictionary<string, ParamInfo> parameterFeatureNameDictionary, string fileName)
        {
            ParamInfo paramInfo;
            string valueStr, paramNameStr;
            TreeDataGridViewNode partNode = CreateParentNode(childNodes, "Model Parameters");
            TreeDataGridViewNodeCollection childNodesSystemNodeCollection= partNode.ChildNodes;

            foreach (Inventor.ModelParameter param in modelParameters)
            {
                // Six is the precision passed to CreateValueString. The value is in the document's
                // database units and is converted to the parameter's own units here.
                valueStr = GetValueString(param._Value, param.Units, (Inventor.Document)param.Parent, 6);

                paramNameStr = param.Name;
                if (fileName != "")
                {
                    paramNameStr = paramNameStr + "." + fileName;
                }
                if (parameterFeatureNameDictionary.ContainsKey(paramNameStr))
                {
                    paramInfo = parameterFeatureNameDictionary[paramNameStr];
                    partNode = childNodesSystemNodeCollection.Add(param.Name, param.Units, param.Expression, valueStr,
                        false, paramInfo.FeatureName, paramNameStr);
                    // Idx is set to the index the node collection assigned to the new row.
                    // PopulateTable later uses it as the row index when it restores the check
                    // marks. Changing it on paramInfo updates the dictionary entry because
                    // ParamInfo is a reference type.
                    paramInfo.Idx = partNode.Index;
                }
                else
                {
                    partNode = childNodesSystemNodeCollection.Add(param.Name, param.Units, param.Expression, valueStr, false,
                        "", paramNameStr);
                    // Parameters used by no feature get an entry with an empty feature name, so
                    // every listed parameter has a key for restoring the selection afterwards.
                    parameterFeatureNameDictionary[paramNameStr] = new ParamInfo("", partNode.Index);
                }

                // Check if the parameter contains an equation. This is not the
                // best solution but it just checks for a zero-field parameter.
                // One way to improve this could be to check the parameter type.
                // It is a bit harder to check this since Inventor parameters are
                // of COM type IDispatch and thus it can't be checked immediately.
                if (ParameterContainsEquation(param.Expression))
                {
                    partNode.DefaultCellStyle.ForeColor = System.Drawing.Color.DarkGray;
                    partNode.ReadOnly = true;
                }
            }
        }


        /// <summary>
        /// Gets the value of a parameter in a string presentation in the
        /// old fashion, i.e. in the CAD document's default unit and eg. no
        /// scientific presentation for large values.
        /// </summary>
        /// <param name="value">The value of the parameter in SI unit.</param>
        /// <param name="unitString">The units the parameter is defined in.</param>
        /// <param name="doc">The document the parameter belongs to.</param>
        /// <param name="precision">The precision to be used when converting to string.</param>
        /// <returns>The parameter value as a string in the old fashion.</returns>
        private string GetValueString(double value, string unitString, Document doc,
            int precision)
        {
            // Worked example: "2,540 cm" is cut to "2,540", becomes "2.540", and parses
            // invariantly to 2.54. It is then reformatted by CreateValueString and finally shown
            // with Inventor's separator, for instance "2,54" when that separator is a comma.
            string valueStr = "";
            try
            {
                // Default version in Inventor.
                valueStr = doc.UnitsOfMeasure.GetPreciseStringFromValue(value, unitString);
                RemoveUnitsFromString(ref valueStr); // Remove eg. "mm" and " cm" from the string
                // Commas are normalised to dots first, so the invariant parse below accepts either
                // locale's output. Thousands separators, if Inventor emits them, would be turned
                // into decimal points too.
                valueStr = valueStr.Replace(',', '.');

                double accuStringInDouble;

                // If parsing fails, the string keeps Inventor's precise text, with the dots
                // normalised. It still goes through the separator step below.
                if (Double.TryParse(valueStr, System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out accuStringInDouble))
                {
                    // A valid number, format it with the requested precision.
                    valueStr = CADParameterHandler.CreateValueString(accuStringInDouble, precision);
                }

                // The final string always uses the separator detected by
                // RetrieveInventorDecimalSeparator, whatever the separator of the intermediate
                // text.
                if (_DecimalSeparator == ",")
                {
                    valueStr = valueStr.Replace(".", _DecimalSeparator);
                }
                else
                {
                    valueStr = valueStr.Replace(",", _DecimalSeparator);
                }

                return valueStr;
            }
            catch (Exception)  // Handle format exception
            {
                return valueStr;
            }
        }


        /// <summary>
        /// Adds one or more user parameters to the tree table of parameters.
        /// (Reference docs can be handled as well, in which case a CAD file
        /// name is provided as a matching criterion).
        /// </summary>
        /// <param name="childNodes">The child-node collection the node will
        ///         be inserted to.</param>
        /// <param name="userParameters">The collection of user parameters to
        ///         add to the tree table.</param>
        /// <param name="parameterFeatureNameDictionary">The dictionary with the
        ///         model parameters (includes features).</param>
        /// <param name="fileName">The file name of the entity to retrieve the
        ///         user parameters from (should only not be empty if a
        ///         reference doc is handled).</param>
        private void AddUserParametersToTable(TreeDataGridViewNodeCollection childNodes,
            Inventor.UserParameters userParameters,
            Dictionary<string, ParamInfo> parameterFeatureNameDictionary, string fileName)
        {
            string numberValueString, paramNameStr;
            ParamInfo paramInfo;
            TreeDataGridViewNode parentNode = CreateParentNode(childNodes, "User Parameters");
            TreeDataGridViewNodeCollection cellCollection = parentNode.ChildNodes;

            foreach (Inventor.UserParameter param in userParameters)
            {
                string unitString = param.Units;
                numberValueString = GetValueString(param._Value, param.Units, (Inventor.Document)param.Parent, 6);

                paramNameStr = param.Name;
                if (fileName != "")
                {
                    paramNameStr = paramNameStr + "." + fileName;
                }
                if (parameterFeatureNameDictionary.ContainsKey(paramNameStr))
                {
                    paramInfo = parameterFeatureNameDictionary[paramNameStr];
                    parentNode = cellCollection.Add(param.Name, param.Units, param.Expression,
                        numberValueString, false, paramInfo.FeatureName, paramNameStr);
                    paramInfo.Idx = parentNode.Index;
                }
                else
                {
                    parentNode = cellCollection.Add(param.Name, param.Units, param.Expression,
                        numberValueString, false, "", paramNameStr);
                    parameterFeatureNameDictionary[paramNameStr] = new ParamInfo("", parentNode.Index);
                }

                // Check if the parameter contains an equation. This is not the
                // best solution but it just checks for a zero-field parameter.
                // One way to improve this could be to check the parameter type.
                // It is a bit harder to check this since Inventor parameters are
                // of COM type IDispatch and thus it can't be checked immediately.
                if (ParameterContainsEquation(param.Expression))
                {
                    parentNode.DefaultCellStyle.ForeColor = System.Drawing.Color.DarkGray;
                    parentNode.ReadOnly = true;
                }

                // The feature column of a user parameter lists the names of parameters that depend
                // on it, for example "d1, d2". The cell starts as "" because the row was added
                // with an empty feature name. When the parameter was already in the dictionary,
                // the feature name shown there is extended.
                DataGridViewCell dependentFeatureNamesCell = parentNode.Cells["featureColumn"];
                // For each user parameter: Get parameters dependent on the parameter and note
                // these in the "Feature" column of the user parameter's row.   
                foreach (var o in param.Dependents)
                {
                    // Dependents may contain objects other than parameters; those are skipped.
                    Parameter dependentParam = o as Parameter;
                    if (dependentParam != null)
                    {
                        // First parameter in the list
                        if ((string)dependentFeatureNamesCell.Value == "")
                        {
                            dependentFeatureNamesCell.Value
                                = (string)dependentFeatureNamesCell.Value + dependentParam.Name;
                        }
                        else
                        {
                            dependentFeatureNamesCell.Value = (string)dependentFeatureNamesCell.Value + ", "
                                + dependentParam.Name;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adds all parameters to the tree table with featured parameters.
        /// (Reference docs can be handled as well, in which case a CAD file
        /// name is provided as a matching criterion).
        /// </summary>
        /// <param name="doc">The document to retrieve the parameters from.</param>
        /// <param name="parentNode">The ancestor node structure the parameters
        ///         and features belong to.</param>
        /// <param name="parametersTreeTable">The tree table to insert the node
        ///         to.</param>
        /// <param name="parameterFeatureNameDictionary">The dictionary with the
        ///         model parameters (includes features).</param>
        private void AddParametersToTable(Inventor.Document doc, TreeDataGridViewNode parentNode,
            TreeDataGridView parametersTreeTable, ref Dictionary<string, ParamInfo> parameterFeatureNameDictionary,
            bool isReferencedDoc)
        {
            ModelParameters modelParameters = null;
            UserParameters userParameters = null;
            TreeDataGridViewNodeCollection nodes;
            string fileName = "";

            // Only referenced documents get the file-name suffix on their keys. The top-level
            // document uses bare names, which is why PopulateTable strips the file part from
            // top-level long names.
            if (isReferencedDoc)
            {
                fileName = GetFullCADFileName(doc.FullFileName);
            }

            if (parentNode == null)
            {
                nodes = parametersTreeTable.Nodes;
            }
            else
            {
                nodes = parentNode.ChildNodes;
            }

            // Document types other than part and assembly add nothing to the table.
            switch (doc.DocumentType)
            {
                case Inventor.DocumentTypeEnum.kPartDocumentObject:
                    {
                        Inventor.PartDocument pd = (Inventor.PartDocument)doc;
                        PartComponentDefinition partDef = pd.ComponentDefinition;
                        modelParameters = pd.ComponentDefinition.Parameters.ModelParameters;
                        userParameters = pd.ComponentDefinition.Parameters.UserParameters;

                        // Find features dependent on user and model part parameters by exploring
                        // features, sketches and mate definitions.
                        ExtractParameters(partDef.Features.GetEnumerator(), fileName,
                            ref parameterFeatureNameDictionary);
                        ExtractParameters(partDef.Sketches, fileName, ref parameterFeatureNameDictionary);
                        ExtractParameters(partDef.iMateDefinitions, fileName, ref parameterFeatureNameDictionary);

                        AddModelParametersToTable(nodes, modelParameters,
                            parameterFeatureNameDictionary, fileName);
                        AddUserParametersToTable(nodes, userParameters,
                            parameterFeatureNameDictionary, fileName);
                    }
                    break;
                case Inventor.DocumentTypeEnum.kAssemblyDocumentObject:
                    {
                        Inventor.AssemblyDocument ad = (Inventor.AssemblyDocument)doc;
                        modelParameters = ad.ComponentDefinition.Parameters.ModelParameters;
                        userParameters = ad.ComponentDefinition.Parameters.UserParameters;

                        Inventor.AssemblyComponentDefinition assyDef =
                            (Inventor.AssemblyComponentDefinition)ad.ComponentDefinition;

                        // Find features dependent on user and model assembly/sub-assembly parametrers
                        // by exploring features, sketches, constraints, mate definitions and patterns.
                        ExtractParameters(assyDef.Features.GetEnumerator(), fileName,
                            ref parameterFeatureNameDictionary);
                        ExtractParameters(assyDef.Sketches, fileName,
                            ref parameterFeatureNameDictionary);
                        ExtractParameters(assyDef.Constraints, fileName,
                            ref parameterFeatureNameDictionary);
                        ExtractParameters(assyDef.iMateDefinitions, fileName,
                            ref parameterFeatureNameDictionary);
                        ExtractParameters(assyDef.OccurrencePatterns, fileName,
                            ref parameterFeatureNameDictionary);

                        AddModelParametersToTable(nodes, modelParameters,
                            parameterFeatureNameDictionary, fileName);
                        AddUserParametersToTable(nodes, userParameters,
                            parameterFeatureNameDictionary, fileName);
                    }
                    break;
            }
        }


        /// <summary>
        /// Retrieves Inventor's decimal separator.
        /// </summary>
        private void RetrieveInventorDecimalSeparator(UnitsOfMeasure unitConverter)
        {
            // Formats 3.5 in metres and reads the character at index 1. For example "3.5 m" gives
            // "." and "3,5 m" gives ",". This relies on the integer part being one digit long.
            string dummyStr = unitConverter.GetStringFromValue(3.5, /* Some arbitrary value */
                "m");

            _DecimalSeparator = dummyStr[1].ToString();
        }

        #endregion


        #region Implementation of Public Methods

        /// <summary>
        /// Retrieves the document's parameters and features and adds them to
        /// a tree structure and inserts it to the specified tree table.
        /// </summary>
        /// <param name="parametersTreeTable">The tree table to insert the node
        ///         to.</param>
        public void PopulateTable(TreeDataGridView parametersTreeTable)
        {
            Inventor.DocumentTypeEnum docType;
            Inventor.Document activeDoc = _InventorApplication.ActiveDocument;
            // Names saved for the active file. For an assembly they are extended below with the
            // long names saved in each referenced file.
            List<string> parameterNameList = RetrieveParameterList(activeDoc.FullFileName);
                // We save parameter names per assembly/component file in Inventor
            DocumentsEnumerator allRefDocuments = null;
            if (activeDoc.DocumentType == Inventor.DocumentTypeEnum.kAssemblyDocumentObject)
            {
                // Get reference docs of current assembly (whose parameters we want to display
                // in the wizard).
                allRefDocuments = ((AssemblyDocument)(activeDoc)).AllReferencedDocuments;
                // Get the parameter names for these documents as well (not only for the main doc).
                parameterNameList = RetrieveParametersFromReferencedDocuments(allRefDocuments, parameterNameList);
            }

            Dictionary<string, ParamInfo> parameterFeatureNameDictionary =
                new Dictionary<string, ParamInfo>();

            // Must be set before RetrieveInventorDecimalSeparator and before any value is
            // formatted, since GetValueString depends on _DecimalSeparator.
            _UnitConverter = activeDoc.UnitsOfMeasure;

            // Retrieve decimal separator to work around Inventor's
            // localized decimal separator bug, which returns the
            // separator defined in the OS (ignoring the localized
            // option in Inventor) when GetStringFromValue is called.
            RetrieveInventorDecimalSeparator(_UnitConverter);

            // Handle assembly/sub-assembly feature/parameters
            docType = activeDoc.DocumentType;

            switch (docType)
            {
                case Inventor.DocumentTypeEnum.kPartDocumentObject:
                    {
                        Inventor.PartDocument partDoc = (Inventor.PartDocument)activeDoc;
                        AddParametersToTable(activeDoc, null, parametersTreeTable, 
                            ref parameterFeatureNameDictionary, false);
                    }
                    break;
                case Inventor.DocumentTypeEnum.kAssemblyDocumentObject:
                    {
                        Inventor.AssemblyDocument assyDoc = (Inventor.AssemblyDocument)activeDoc;
                        string fileName = GetFullCADFileName(assyDoc.FullFileName);

                        TreeDataGridViewNode fileNameParentNode =
                            CreateParentNode(parametersTreeTable.Nodes, fileName);
                        AddParametersToTable(activeDoc, fileNameParentNode, parametersTreeTable,
                            ref parameterFeatureNameDictionary, false);

                        List<Inventor.Document> childDocs = new List<Inventor.Document>();
                        // Reference documents of a document is a high-level overview
                        // so we will not see docs that such a doc references. That should
                        // not be a problem though since all parameters are applicable
                        // (and listed) in all cases.
                        foreach (Inventor.Document childDoc in assyDoc.AllReferencedDocuments)
                        {
                            childDocs.Add(childDoc);
                        }
                        // For some reason we have to reverse the list to get the correct order
                        // for the "(used in...)" list display.
                        childDocs.Reverse();

                        foreach (Inventor.Document childDoc in childDocs)
                        {
                            fileName = GetFullCADFileName(childDoc.FullFileName);

                            // Retrieve the part file occurrences of this file
                            List<string> refDocOccList = new List<string>();
                            // Collects the distinct occurrence names of this file within the
                            // assembly. A part placed twice appears once per distinct occurrence
                            // name.
                            foreach (ComponentOccurrence occ in assyDoc.ComponentDefinition.Occurrences
                                .AllReferencedOccurrences[childDoc])
                            {
                                if (!refDocOccList.Contains(occ.Name))
                                {
                                    refDocOccList.Add(occ.Name);
                                }
                            }

                            StringBuilder refDocOccString = new StringBuilder();
                            refDocOccString.Append("(");
                            foreach (string occName in refDocOccList)
                            {
                                refDocOccString.Append(occName + ", ");
                            }
                            // TrimEnd removes the trailing ", ". For example "(A:1, A:2, " becomes
                            // "(A:1, A:2" and then "(A:1, A:2)". With no occurrences the suffix is
                            // "()".
                            fileName = fileName + " " + refDocOccString.ToString().TrimEnd(new char[] { ' ', ',' }) + ")";

                            fileNameParentNode = CreateParentNode(parametersTreeTable.Nodes, fileName);

                            AddParametersToTable(childDoc, fileNameParentNode, parametersTreeTable,
                                ref parameterFeatureNameDictionary, true);
                        }
                    }
                    break;
            }

            // Restores the check marks of previously chosen parameters. Names not found in the
            // dictionary are ignored.
            string parameterNameAdjusted = "";
            {
                IParameterNameResolver nameResolver = new NameResolver();
                // Check user property sets for selected parameters and enable selection in wizard
                // GUI if parameters of current doc are found.
                foreach (string parameterNameFromFile in parameterNameList)
                {
                    // If parameter is attached to the main assembly, strip the file name from the
                    // parameter name as we don't use long names for the assembly.
                    if (nameResolver.IsLongParameterName(parameterNameFromFile) &&
                        nameResolver.IsTopLevelDocumentParameter(activeDoc.DisplayName, parameterNameFromFile))
                    {
                        // A top-level long name such as "d0.Assy.iam" is cut at the first '.' to
                        // "d0" to match the bare key used for the top-level document.
                        parameterNameAdjusted = parameterNameFromFile.Substring(0,
                            parameterNameFromFile.IndexOf("."));
                    }
                    else
                    {
                        parameterNameAdjusted = parameterNameFromFile;
                    }

                    if (parameterFeatureNameDictionary.ContainsKey(parameterNameAdjusted))
                    {
                        // The Idx stored earlier is used directly as the row index into the grid.
                        parametersTreeTable.Rows[
                            parameterFeatureNameDictionary[parameterNameAdjusted].Idx
                            ].Cells["transferToRennetorColumn"].Value = true;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the parameter names for the doc active in Inventor.
        /// </summary>
        /// <param name="newParameterInfoList">List of parameter names.</param>
        public void SaveParameterNameListForActiveDoc(List<string> newParameterInfoList)
        {
            SaveParameterNameList(newParameterInfoList,
                _InventorApplication.ActiveDocument.FullFileName);
        }

        /// <summary>
        /// Removes the parameters having been saved in the current CAD model.
        /// </summary>
        public void RemoveParameterListFromInventorFile()
        {
            // Deleting a missing property set throws; the exception is ignored, so the call is a
            // no-op when nothing was saved.
            try
            {
                (_InventorApplication.ActiveDocument).PropertySets[
                    _RennetorParameterPropertySetName].Delete();
            }
            catch (Exception)
            {
                // Do nothing.
            }
        }


        /// <summary>
        /// Retrieves the parameters having been saved in the current CAD model.
        /// </summary>
        /// <returns>A new list of parameters saved in the current CAD file,
        ///         or empty if no parameters could be retrieved.</returns>
        public List<string> GetParameterListFromInventorFile()
        {
            Inventor.Property prop = null;
            Inventor.PropertySet propSet = null;
            List<string> parameterList = new List<string>();

            try
            {
                propSet = (_InventorApplication.ActiveDocument).PropertySets[
                    _RennetorParameterPropertySetName];
            }
            catch (Exception)
            {
                return parameterList;
            }

            try
            {
                prop = propSet[_RennetorParameterPropertyName];
                // A property that exists but has no expression counts as nothing saved.
                if (prop.Expression == null)
                {
                    return parameterList;
                }
            }
            catch (Exception)
            {
                return parameterList;
            }

            // The names are stored as one comma-joined string, so a name containing a comma does
            // not round-trip. An empty stored value yields a list with one empty string.
            return new List<string>(prop.Expression.Split(new char[] { ',' }));
        }


        /// <summary>
        /// Loads the parameters from the Inventor file (if any has been saved)
        /// and saves them in the share MPH file for the give CAD file
        /// (overwritting existing list if any parameters were found).
        /// </summary>
        public void LoadParameterListFromInventorFile()
        {
            Inventor.Property prop = null;
            Inventor.PropertySet propSet = null;

            // Check user property sets for saved selected parameters
            try
            {
                propSet = (_InventorApplication.ActiveDocument).PropertySets[
                    _RennetorParameterPropertySetName];
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                prop = propSet[_RennetorParameterPropertyName];
                if (prop.Expression == null)
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }

            // Overwrite existing list if any parameters were found in
            // the Inventor file.
            List<string> newParameterInfoList = new List<string>(
                prop.Expression.Split(new char[] { ',' }));
            // This overwrites the shared list for the active file only when a saved property was
            // found. Every early return leaves the existing list untouched.
            SaveParameterNameList(newParameterInfoList,
                _InventorApplication.ActiveDocument.FullFileName);
        }


        /// <summary>
        /// Load the parameters from the given CAD document (may not be active).
        /// </summary>
        public List<string> LoadParameterListFromInventorFile(Document document)
        {
            PropertySet propSet;
            Property prop;
            List<string> paramNameList = new List<string>();

            try
            {
                // Check user property sets for saved selected parameters
                propSet = document.PropertySets[_RennetorParameterPropertySetName];
                prop = propSet[_RennetorParameterPropertyName];
                if (prop.Expression == null)
                {
                    return paramNameList;
                }
            }
            catch (Exception)
            {
                return paramNameList;
            }

            paramNameList.AddRange(prop.Expression.Split(new char[] { ',' }));

            return paramNameList;
        }

        /// <summary>
        /// Saves the names of the transferred CAD parameters in the current CAD model.
        /// </summary>
        public void SaveParameterListInInventorFile()
        {
            Inventor.PropertySet propSet = null;
            Inventor.Property prop = null;
            string propValueStr = "";

            // Check user property sets for saved selected parameters
            try
            {
                // The property set and the property are created on first use. If either cannot be
                // obtained or created, nothing is written.
                propSet = (_InventorApplication.ActiveDocument).PropertySets[
                    _RennetorParameterPropertySetName];
            }
            catch (Exception)
            {
                // Try to add a new property set upon failure
                try
                {
                    propSet = (_InventorApplication.ActiveDocument).PropertySets.Add(
                        _RennetorParameterPropertySetName);
                }
                catch (Exception)
                {
                    return;
                }
            }

            try
            {
                prop = propSet[_RennetorParameterPropertyName];
            }
            catch (Exception)
            {
                // Try to add a new property upon failure
                try
                {
                    // The property is created with an empty value; the real value is assigned
                    // further below.
                    prop = propSet.Add(propValueStr, _RennetorParameterPropertyName);
                }
                catch (Exception)
                {
                    return;
                }
            }

            if (prop == null)
            {
                return;
            }

            List<string> parameterNameList = RetrieveParameterList(
                _InventorApplication.ActiveDocument.FullFileName);

            // Save the parameters for this file in the Inventor doc.
            propValueStr = string.Join(",", parameterNameList.ToArray());
            prop.Expression = propValueStr;


            // The file names of the parameters may be long, in which case they
            // have the form "<parameter_name>.<referenced_file_name>". When
            // transferring a referenced CAD file, we need to save only the short
            // parameters names in the referenced file (i.e. the <parameter_name> part).
            DocumentsEnumerator _referencedDocs = null;
            if (_InventorApplication.ActiveDocument.DocumentType == Inventor.DocumentTypeEnum.kAssemblyDocumentObject)
            {
                _referencedDocs = _InventorApplication.ActiveDocument.AllReferencedDocuments;
                if (_referencedDocs != null && _referencedDocs.Count > 0)
                {
                    List<string> componentParameterNameList;
                    foreach (Inventor.Document refDoc in _referencedDocs)
                    {
                        componentParameterNameList = new List<string>();
                        // File name without its folder, with the extension lowered to match the
                        // long names built in RetrieveParametersFromReferencedDocuments.
                        string dispDocName = refDoc.FullFileName.Substring(
                            refDoc.FullFileName.LastIndexOf(@"\") + 1);
                        dispDocName = dispDocName.Replace("IPT", "ipt");
                        dispDocName = dispDocName.Replace("IAM", "iam");
                        foreach (string paramName in parameterNameList)
                        {
                            // Matching compares the text after the first '.' with the file name.
                            // The short name kept is the text before the first '.', so
                            // "d3.Bracket.ipt" is stored as "d3" in Bracket.ipt.
                            if (paramName.Substring(paramName.IndexOf(".") + 1) == dispDocName)
                            {
                                componentParameterNameList.Add(paramName.Substring(0, paramName.IndexOf(".")));
                            }
                        }
                        if (componentParameterNameList.Count > 0)
                        {
                            SaveParameterListInInventorFile(refDoc,
                                componentParameterNameList);
                            // The referenced document is marked as changed so Inventor asks to
                            // save it and the new property is kept in that file.
                            refDoc.Dirty = true; // Doc changed, mark to be saved later
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overridden here because the property set is not saved in the Inventor document
        /// in case the MPH file gets deleted etc. The wizard will otherwise seem to work
        /// but the automation will if the properties are no longer valid. Hence we save
        /// them immediately to assure they remain saved in the Inventor file.
        /// </summary>
        /// <param name="document">The Inventor document (assembly or component).</param>
        /// <param name="componentParameterNameList">List of parameter names.</param>
        public void SaveParameterListInInventorFile(Document document, List<string> componentParameterNameList)
        {
            PropertySet propSet;
            Property prop;
            string propValueStr = "";

            // Check user property sets for saved selected parameters
            try
            {
                propSet = document.PropertySets[
                    _RennetorParameterPropertySetName];
            }
            catch (Exception)
            {
                // Try to add a new property set upon failure
                try
                {
                    propSet = document.PropertySets.Add(
                        _RennetorParameterPropertySetName);
                }
                catch (Exception)
                {
                    return;
                }
            }

            try
            {
                prop = propSet[_RennetorParameterPropertyName];
            }
            catch (Exception)
            {
                // Try to add a new property upon failure
                try
                {
                    prop = propSet.Add(propValueStr, _RennetorParameterPropertyName);
                }
                catch (Exception)
                {
                    return;
                }
            }

            if (prop == null)
            {
                return;
            }

            // Save the parameters for this file in the Inventor doc.
            propValueStr = string.Join(",", componentParameterNameList.ToArray());
            prop.Expression = propValueStr;
        }


        /// <summary>
        /// Gets an initiated list of parameter wrapper objects with information
        /// about the parameters with names specified, and optionally adds
        /// the parameters to the transfer parameter list.
        /// </summary>
        /// <param name="inNames">Their names.</param>
        /// <param name="addToCurrentTransferList">Should one add the name to the
        ///         it to the transfer parameter list?</param>
        /// <returns>A list of parameter wrappers.</returns>
        public List<ParameterWrapper> RetrieveParameterInfoListForCurrentDoc(string[] inNames, bool addToCurrentTransferList = true)
        {
            List<ParameterWrapper> parameterInfoList = new List<ParameterWrapper>(inNames.Length);

            List<string> parameterNameList1 = null;
            DocumentsEnumerator refDocs = null;            
            Inventor.Document currentCADDoc = (Inventor.Document)(_InventorApplication.ActiveDocument);

            if (addToCurrentTransferList)
            {
                if (_ActiveParameterListHandler == null)
                {
                    parameterNameList1 = RetrieveParameterList(currentCADDoc.FullFileName);
                }
                else
                {
                    parameterNameList1 = (List<string>)
                        _RetrieveParameterListMethod.Invoke(
                        _ActiveParameterListHandler, new object[] { currentCADDoc.FullFileName });
                }
            }


            if (currentCADDoc.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
            {
                refDocs = ((AssemblyDocument)currentCADDoc).AllReferencedDocuments;
            }

            if (inNames != null)
            {    
                ParameterWrapper pw = null;
                IParameterNameResolver nameResolver = new NameResolver();
                string fullParameterName;
                foreach (string parameterInName in inNames)
                {
                    fullParameterName = nameResolver.ExtractShortParameterName(parameterInName);
                    string docName = nameResolver.IsLongParameterName(parameterInName)
                        ? nameResolver.ExtractDocumentName(parameterInName) : string.Empty;

                    // The active document's file name is compared case-sensitively here.
                    // Referenced documents are compared case-insensitively in
                    // RetrieveParameterInfoFromReferencedDocs.
                    if (docName == "" || System.IO.Path.GetFileName(currentCADDoc.FullFileName) == docName)  // Current document?
                    {
                        pw = RetrieveParameterInfo(fullParameterName, fullParameterName, currentCADDoc);
                        if (pw != null)
                        {
                            // A top-level long name keeps its long form on the wrapper, while the
                            // lookup itself used the short name.
                            if (nameResolver.IsLongParameterName(parameterInName)
                                && nameResolver.IsTopLevelDocumentParameter(currentCADDoc.DisplayName, parameterInName))
                            {
                                pw.Name = parameterInName;
                            }
                            parameterInfoList.Add(pw);
                            if (addToCurrentTransferList)
                            {
                                if (!parameterNameList1.Contains(parameterInName))
                                {
                                    if (_ActiveParameterListHandler == null)
                                    {
                                        parameterNameList1.Add(parameterInName);
                                    }
                                    else
                                    {
                                        _AddToParameterListMethod.Invoke(
                                            _ActiveParameterListHandler, new object[] { currentCADDoc.FullFileName, parameterInName });
                                    }
                                }
                                // Only one spelling is kept per top-level parameter. For a long
                                // name the short form is removed, and for a short name
                                // "<name>.<display name>" is removed.
                                if (nameResolver.IsLongParameterName(parameterInName)
                                    && nameResolver.IsTopLevelDocumentParameter(currentCADDoc.DisplayName, parameterInName))
                                {
                                    parameterNameList1.Remove(fullParameterName);
                                }
                                else if (!nameResolver.IsLongParameterName(parameterInName))
                                {
                                    parameterNameList1.Remove(string.Format("{0}.{1}", parameterInName,
                                        currentCADDoc.DisplayName));
                                }
                            }
                        }
                    }
                    else if (refDocs != null && docName != "")
                    {
                        // Parameters of referenced files are looked up only in assemblies. In that
                        // case the long name is added directly to the local list, even when a
                        // handler is active.
                        pw = RetrieveParameterInfoFromReferencedDocs(parameterInName, fullParameterName,
                            docName, refDocs);
                        if (pw != null)
                        {
                            parameterInfoList.Add(pw);
                            if (addToCurrentTransferList)
                            {
                                if (!parameterNameList1.Contains(parameterInName))
                                {
                                    parameterNameList1.Add(parameterInName);
                                }
                            }
                        }
                    }
                }
            }

            return parameterInfoList;
        }

        /// <summary>
        /// Only assemblies pass referenced documents. A null or empty enumerator returns the list
        /// unchanged.
        /// </summary>
        private List<string> RetrieveParametersFromReferencedDocuments(DocumentsEnumerator referencedDocs,
                    List<string> parameterNameList)
        {
            if (referencedDocs != null && referencedDocs.Count > 0)
            {
                List<string> tempReferencedDocParameterList;
                StringBuilder tempParamName;
                string tempDisplayDocName;

                foreach (Inventor.Document refDoc in referencedDocs)
                {
                    tempReferencedDocParameterList =
                        LoadParameterListFromInventorFile(refDoc);
                    if (tempReferencedDocParameterList != null && tempReferencedDocParameterList.Count > 0)
                    {
                        foreach (string paramName in tempReferencedDocParameterList)
                        {
                            tempParamName = new StringBuilder();
                            tempParamName.Append(paramName);
                            tempParamName.Append(".");
                            tempDisplayDocName = refDoc.FullFileName.Substring(
                                refDoc.FullFileName.LastIndexOf(@"\") + 1);
                            // Only the uppercase forms "IPT" and "IAM" are lowered; a mixed-case
                            // extension such as "Ipt" stays as it is. The result must match the
                            // names written by SaveParameterListInInventorFile, which lowers
                            // extensions the same way.
                            tempDisplayDocName = tempDisplayDocName.Replace("IPT", "ipt");
                            tempDisplayDocName = tempDisplayDocName.Replace("IAM", "iam");
                            tempParamName.Append(tempDisplayDocName);
                            if (!parameterNameList.Contains(tempParamName.ToString()))
                            {
                                parameterNameList.Add(tempParamName.ToString());
                            }
                        }
                    }
                }
            }

            return parameterNameList;
        }


        /// <summary>
        /// Gets an initiated list of parameter wrapper objects fully describing
        /// the parameters selected for transfer.
        /// </summary>
        /// <returns>A list of initiated parameter wrapper objects which fully
        ///         describes the selected parameters for transfer.</returns>
        public List<ParameterWrapper> RetrieveParameterInfoListForCurrentDoc()
        {
            List<string> parameterNameList = null;
            DocumentsEnumerator refDocs = null;
            Inventor.Document currentCADDoc = (Inventor.Document)(_InventorApplication.ActiveDocument);

            if (currentCADDoc.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
            {
                refDocs = ((AssemblyDocument)currentCADDoc).AllReferencedDocuments;
            }

            // Without a handler, the local list is used, extended with names saved in referenced
            // files. With a handler, its own list is used as it is.
            if (_ActiveParameterListHandler == null)
            {
                parameterNameList = RetrieveParameterList(currentCADDoc.FullFileName);
                parameterNameList = RetrieveParametersFromReferencedDocuments(refDocs, parameterNameList);
            }
            else
            {
                parameterNameList = (List<string>)_RetrieveParameterListMethod.Invoke(
                    _ActiveParameterListHandler, new object[] { currentCADDoc.FullFileName });
            }

            List<ParameterWrapper> parameterInfoList =
                new List<ParameterWrapper>(parameterNameList.Count);
            List<string> parametersRemovedList = new List<string>();

            string shortParameterName, docNameStripped;
            ParameterWrapper pw = null;
            IParameterNameResolver nameResolver = new NameResolver();
            foreach (string parameterName in parameterNameList)
            {
                shortParameterName = nameResolver.ExtractShortParameterName(parameterName);
                docNameStripped = nameResolver.IsLongParameterName(parameterName)
                    ? nameResolver.ExtractDocumentName(parameterName) : string.Empty;

                // Names of the active document are resolved there; other long names are resolved
                // in the referenced document with the matching file name.
                if (docNameStripped == "" || System.IO.Path.GetFileName(currentCADDoc.FullFileName) == docNameStripped)  // Current document?
                {
                    pw = RetrieveParameterInfo(parameterName, shortParameterName, currentCADDoc);
                    if (pw != null)
                    {
                        parameterInfoList.Add(pw);
                    }
                    else
                    {
                        // Names that no longer resolve are gathered and then removed from the
                        // selection, so stale check boxes disappear. The short name is what gets
                        // removed.
                        parametersRemovedList.Add(shortParameterName);
                    }
                }
                else
                {
                    // Try to retrieve parameter info from referenced documents
                    if (refDocs != null && docNameStripped != "")
                    {
                        pw = RetrieveParameterInfoFromReferencedDocs(parameterName,
                            shortParameterName, docNameStripped, refDocs);
                        if (pw != null)
                        {
                            parameterInfoList.Add(pw);
                        }
                    }

                    // pw also stays null when the document is not an assembly, so such names are
                    // treated as unavailable.
                    if (pw == null)
                    {
                        parametersRemovedList.Add(shortParameterName);
                    }
                }
            }

            // Remove non-available parameters from selection list (including check-boxes)
            if (parametersRemovedList.Count > 0)
            {
                foreach (string parameterName in parametersRemovedList)
                {
                    if (_ActiveParameterListHandler == null)
                    {
                        parameterNameList.Remove(parameterName);
                    }
                    else
                    {
                        _RemoveFromParameterListMethod.Invoke(
                            _ActiveParameterListHandler, new object[] { currentCADDoc.FullFileName, parameterName });
                    }
                }
            }

            return parameterInfoList;
        }


        /// <summary>
        /// Converts an Inventor unit string to a Rennetor unit string.
        /// </summary>
        /// <param name="inventorUnitString">The Inventor unit string to convert.</param>
        /// <returns>The converted string or the original Inventor string
        ///         if no Rennetor equivalent was found.</returns>
        private string TranslateToRennetorUnitStr(string inventorUnitString)
        {
            if (inventorUnitString == "micron")
            {
                return "um";
            }
            else if (inventorUnitString == "nauticalMile")
            {
                return "nmi";
            }
            else if (inventorUnitString == "microin")
            {
                return "uin";
            }
            else
            {
                return inventorUnitString;
            }
        }

        /// <summary>
        /// Gets information about the parameter.
        /// </summary>
        /// <param name="fullParameterName">The full name of the parameter.</param>
        /// <param name="strippedParameterName">The name of the parameter with the
        ///         Inventor doc name ending stripped off.</param>
        /// <param name="doc">Inventor document.</param>
        /// <returns>Information about the parameter, if the parameter does not
        ///         belong to the doc parameter, null is returned.</returns>
        private ParameterWrapper RetrieveParameterInfo(string fullParameterName,
            string strippedParameterName, Document doc)
        {
            string valueStr;
            ModelParameter modelParam;
            UserParameter userParam;
            ParameterWrapper pw;
            Parameters docParams;

            // Only part and assembly documents have parameters here; any other type returns null.
            if (doc.DocumentType == DocumentTypeEnum.kPartDocumentObject)
            {
                docParams = ((PartDocument)doc).ComponentDefinition.Parameters;
            }
            else if (doc.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
            {
                docParams = ((AssemblyDocument)doc).ComponentDefinition.Parameters;
            }
            else
            {
                return null;
            }

            // Look for model parameter with specified name
            try
            {
                // The indexer throws for an unknown name. The exception is caught so the lookup
                // falls through to the user parameters, and finally to null.
                modelParam = docParams.ModelParameters[strippedParameterName];

                // Default version in Inventor.
                valueStr = doc.UnitsOfMeasure.GetPreciseStringFromValue(
                    modelParam._Value, modelParam.Units);
                RemoveUnitsFromString(ref valueStr);
                // Transferred values always use '.' as the separator, independent of the Inventor
                // or OS locale, and are not reformatted by CreateValueString.
                valueStr = valueStr.Replace(",", ".");

                pw = new ParameterWrapper(fullParameterName, valueStr,
                    TranslateToRennetorUnitStr(modelParam.Units));

                return pw;
            }
            catch (Exception)
            { }

            // Look for user parameter with specified name
            try
            {
                userParam = docParams.UserParameters[strippedParameterName];

                // Default version in Inventor.
                valueStr = doc.UnitsOfMeasure.GetPreciseStringFromValue(
                    userParam._Value, userParam.Units);
                RemoveUnitsFromString(ref valueStr);
                valueStr = valueStr.Replace(",", ".");

                pw = new ParameterWrapper(fullParameterName, valueStr,
                    TranslateToRennetorUnitStr(userParam.Units));

                return pw;
            }
            catch (Exception)
            { }

            // Unable to find parameter with desired name, return null
            return null;
        }


        /// <summary>
        /// Retrieves information about a parameter from referenced CAD documents.
        /// </summary>
        /// <param name="fullParameterName">The name of the parameter.</param>
        /// <param name="strippedParameterName">The document name of the parameter.</param>
        /// <param name="cadFileName">CAD file where the parameter belongs.</param>
        /// <param name="referencedDocs">Referenced documents of the main document to
        ///         look for parameters in.</param>
        /// <returns>Information about the parameter with the information set
        ///         accordingly.</returns>
        private ParameterWrapper RetrieveParameterInfoFromReferencedDocs(
            string fullParameterName, string strippedParameterName, string cadFileName,
            DocumentsEnumerator referencedDocs)
        {
            string refDocName;

            foreach (Inventor.Document referencedDoc in referencedDocs)
            {
                refDocName = System.IO.Path.GetFileName(referencedDoc.FullFileName);

                // Use the OrdinalIgnoreCase to avoid creating a new string to
                // do a comparison ignoring case sensitivity,
                // i.e. "refDocName.ToUpper() == docNameStripped.ToUpper()";
                if (refDocName.Equals(cadFileName, StringComparison.OrdinalIgnoreCase))
                {
                    return RetrieveParameterInfo(fullParameterName, strippedParameterName, referencedDoc);
                }
            }

            // CAD file not listed as a referenced file, return null
            return null;
        }


        /// <summary>
        /// Sets the active parameter name handler.
        /// </summary>
        /// <param name="activeParameterListHandler">The handler.</param>
        public void SetActiveParameterListHandler(object activeParameterListHandler)
        {
            // A null argument leaves any previously set handler in place.
            if (activeParameterListHandler == null)
            {
                return;
            }

            _ActiveParameterListHandler = activeParameterListHandler;

            // Save references to methods
            Type parameterListHandler = activeParameterListHandler.GetType();
            _RetrieveParameterListMethod = parameterListHandler.GetMethod("RetrieveParameterList");
            _AddToParameterListMethod = parameterListHandler.GetMethod("AddToParameterList");
            _RemoveFromParameterListMethod = parameterListHandler.GetMethod("RemoveFromParameterList");
            // The handler is used only if all three methods are found by name; otherwise it is
            // dropped and the local list is used instead. The signatures are not checked, so
            // Invoke fails at call time if the arguments do not fit.
            if (_RetrieveParameterListMethod == null || _AddToParameterListMethod == null
                || _RemoveFromParameterListMethod == null)
            {
                _ActiveParameterListHandler = null;
            }
        }

        /// <summary>
        /// Gets a reference to this (IParameterListHandler implementation)
        /// </summary>
        /// <returns>A reference to this (IParameterListHandler implementation)</returns>
        public object GetParameterListHandler() { return this; }

        #endregion
    }
}
