using System;
using System.Collections.Generic;
using SolidEdgeFramework;
using SolidEdgeAssembly;
using SolidEdgeAddIn.Common;
using Rennetor.SolidEdgeAddIn.Common;
using System.Text;
using System.Runtime.InteropServices;
using SolidEdgeAddIn.UserControls;
using Rennetor.CadInterface;
using Rennetor.CadInterface.CADParameters;
using Rennetor.CadInterface.CsTreeGridView;
using System.Windows.Forms;
using Dimension = SolidEdgeFrameworkSupport.Dimension;
using DimTypeConstants = SolidEdgeFrameworkSupport.DimTypeConstants;

namespace Rennetor.SolidEdgeAddIn.CADParameters
{
  /// <summary>
  /// SolidEdge-specific implementation of IParameterListHandler
  /// </summary>
  public class SEParameterHandler : CADParameterHandler, IParameterListHandler
  {
    #region Private Variables

    /// <summary>
    /// The name of the storage we save the parameter list in
    /// </summary>
    private const String _solidEdgeDocStorageName = "SolidEdgeDocParameterList";

    /// <summary>
    /// The name of the stream we save the parameter list in
    /// </summary>
    private const string _solidEdgeDocStreamName = "OriginalSolidEdgeFileStream";

    /// <summary>
    /// Unit family of lengths
    /// </summary>
    private const int _lengthUnitFamily = 1;

    /// <summary>
    /// Unit family of angles
    /// </summary>
    private const int _angularUnitFamily = 2;

    /// <summary>
    /// Unit family used for parameters without a known unit
    /// </summary>
    private const int _unknownUnitFamily = 58;

    /// <summary>
    /// Length unit for inches shown as fractions
    /// </summary>
    private const int _inchFractionsUnit = 4;

    /// <summary>
    /// Length unit for inches shown as decimals
    /// </summary>
    private const int _inchDecimalsUnit = 5;

    /// <summary>
    /// Open mode for the add-in storage that creates it if it does not exist
    /// </summary>
    private const int _addInsStorageCreateIfNotExist = 17;

    /// <summary>
    /// Open mode for the add-in storage for reading
    /// </summary>
    private const int _addInsStorageOpenForRead = 0;

    private const uint STGM_READ = 0x0;
    private const uint STGM_WRITE = 0x1;
    private const uint STGM_SHARE_EXCLUSIVE = 0x10;
    private const uint STGM_CREATE = 0x1000;
    private const int STGC_OVERWRITE = 1;
    private const int STGC_CONSOLIDATE = 8;

    /// <summary>
    /// We can override the standard parameter list handling with a proxy handler
    /// </summary>
    private object _ActiveParameterListHandler;

    /// <summary>
    /// The method that the active parameter list handler is expected to have for retrieving the parameter list from file
    /// </summary>
    private System.Reflection.MethodInfo _RetrieveParameterListMethod;

    /// <summary>
    /// The method that the active parameter list handler is expected to have for adding a parameter to the parameter list
    /// </summary>
    private System.Reflection.MethodInfo _AddToParameterListMethod;

    /// <summary>
    /// The method that the active parameter list handler is expected to have for removing a parameter from the parameter list
    /// </summary>
    private System.Reflection.MethodInfo _RemoveFromParameterListMethod;

    /// <summary>
    /// A pointer to the table that contains the list of parameters and selection checkboxes
    /// </summary>
    private TreeDataGridView _ParametersTable;

    /// <summary>
    /// A pointer to the SolidEdge application
    /// </summary>
    private readonly SolidEdgeFramework.Application _Application;

    /// <summary>
    /// A dictionary that maps from a unit in SolidEdge to an equivalent unit string in RENNETOR
    /// </summary>
    private Dictionary<int, string> _LengthUnitsTranslationDictionary;

    /// <summary>
    /// A dictionary that maps a dimension type to its corresponding unit family
    /// </summary>
    private Dictionary<DimTypeConstants, int> _UnitTypeFromDimensionTypeDictionary;

    /// <summary>
    /// The name of the document that is active in SolidEdge
    /// </summary>
    private string _ActiveDocFileNamePath;

    /// <summary>
    /// If the active SolidEdge document is a part or assembly in edit-context place, this references
    /// a pointer to the topmost document.
    /// </summary>
    private SolidEdgeDocument _TopLevelDocument;

    /// <summary>
    /// A dictionary that maps a document name to a property on whether the save parameter setting should be used for this document
    /// </summary>
    private Dictionary<string, global::SolidEdgeAddIn.Properties.Settings> _ParametersLoadedFromFile = new Dictionary<string, global::SolidEdgeAddIn.Properties.Settings>();

    /// <summary>
    /// Gets a property on whether the save parameter setting should be used for this document
    /// </summary>
    /// <param name="docName">The CAD file name</param>
    public bool GetFileSaveSettingProperty(string docName)
    {
      // Files without a settings entry default to saving the parameter list.
      if (_ParametersLoadedFromFile.ContainsKey(docName))
      {
        return _ParametersLoadedFromFile[docName].SaveParameterListInSEFile;
      }
      return true; // default
    }

    /// <summary>
    /// Sets a property on whether the save parameter setting should be used for this document
    /// </summary>
    /// <param name="docName">The CAD file name</param>
    /// <param name="saveParameterProperty">Whether the save parameter list should be used</param>
    public void SetFileSaveSettingProperty(string docName, bool saveParameterProperty)
    {
      if (_ParametersLoadedFromFile.ContainsKey(docName))
      {
        _ParametersLoadedFromFile[docName].SaveParameterListInSEFile = saveParameterProperty;
      }
      else
      {
        global::SolidEdgeAddIn.Properties.Settings newSettings = new global::SolidEdgeAddIn.Properties.Settings();
        newSettings.SaveParameterListInSEFile = saveParameterProperty;
        // Save persists the user settings, so the last value set here can carry over to later
        // sessions.
        newSettings.Save();
        _ParametersLoadedFromFile.Add(docName, newSettings);
      }
    }
      
    /// <summary>
    /// What constant to offset angular units with, to distinguish them from lengths
    /// in the translation dictionary.
    /// </summary>
    private int _AngularUnitsTranslationDictionaryOffset = 100;

    /// <summary>
    /// The common numeric format between SolidEdge and RENNETOR
    /// </summary>
    private readonly System.Globalization.NumberFormatInfo _NumberFormat = System.Globalization.CultureInfo.InvariantCulture.NumberFormat;

    /// <summary>
    /// The decimal separator used in SolidEdge
    /// </summary>
    private string _DecimalSeparator = ".";

    private string _EditDocumentFileName = "";

    #endregion

    #region Public Interface

    public SEParameterHandler(SolidEdgeFramework.Application application)
    {
      _Application = application;
      InitializeDictionaries();
    }

    /// <summary>
    /// Needs to be called before performing commands on the handler
    /// </summary>
    public void Initialize()
    {
      // When editing in place, names are qualified with the edited document's name, while storage
      // and lookups use the top-level document.
      SolidEdgeDocument document = ((SolidEdgeDocument)_Application.ActiveDocument);
      if (document.InPlaceActivated)
      {
        this._EditDocumentFileName = document.Name;
        document = BidirectionalHandler.GetTopLevelDocument(document);
        this._TopLevelDocument = document;
      }
      else
      {
        this._EditDocumentFileName = "";
        this._TopLevelDocument = null;
      }
      // Holds the path of the top-level document when editing in place, and the path of the active
      // document otherwise.
      _ActiveDocFileNamePath = document.FullName;
    }

    private void InitializeDictionaries()
    {
      _LengthUnitsTranslationDictionary = new Dictionary<int, string>();
      _LengthUnitsTranslationDictionary.Add(15, "m");
      _LengthUnitsTranslationDictionary.Add(16, "cm");
      _LengthUnitsTranslationDictionary.Add(17, "mm");
      _LengthUnitsTranslationDictionary.Add(18, "km");
      _LengthUnitsTranslationDictionary.Add(19, "nm");
      _LengthUnitsTranslationDictionary.Add(1, "ft");
      _LengthUnitsTranslationDictionary.Add(3, "ft");
      _LengthUnitsTranslationDictionary.Add(0, "in");
      _LengthUnitsTranslationDictionary.Add(2, "in");
      _LengthUnitsTranslationDictionary.Add(6, "yd");
      _LengthUnitsTranslationDictionary.Add(7, "mi");
      _LengthUnitsTranslationDictionary.Add(10, "mil");
      _LengthUnitsTranslationDictionary.Add(_inchFractionsUnit, "in");
      _LengthUnitsTranslationDictionary.Add(_inchDecimalsUnit, "in");
      _LengthUnitsTranslationDictionary.Add(_AngularUnitsTranslationDictionaryOffset, "rad");
      _LengthUnitsTranslationDictionary.Add(_AngularUnitsTranslationDictionaryOffset + 1, "deg");
      _LengthUnitsTranslationDictionary.Add(_AngularUnitsTranslationDictionaryOffset + 6, "deg");

      _UnitTypeFromDimensionTypeDictionary = new Dictionary<DimTypeConstants, int>();
      _UnitTypeFromDimensionTypeDictionary.Add((DimTypeConstants)1, _lengthUnitFamily);
      _UnitTypeFromDimensionTypeDictionary.Add((DimTypeConstants)2, _lengthUnitFamily);
      _UnitTypeFromDimensionTypeDictionary.Add((DimTypeConstants)5, _lengthUnitFamily);
      _UnitTypeFromDimensionTypeDictionary.Add((DimTypeConstants)9, _lengthUnitFamily);
      _UnitTypeFromDimensionTypeDictionary.Add((DimTypeConstants)4, _lengthUnitFamily);
      _UnitTypeFromDimensionTypeDictionary.Add((DimTypeConstants)6, _lengthUnitFamily);
      _UnitTypeFromDimensionTypeDictionary.Add((DimTypeConstants)10, _lengthUnitFamily);
      _UnitTypeFromDimensionTypeDictionary.Add((DimTypeConstants)3, _angularUnitFamily);
      _UnitTypeFromDimensionTypeDictionary.Add((DimTypeConstants)7, _angularUnitFamily);
    }

    /// <summary>
    /// Retrieves the parameter info list from the selected/active document
    /// </summary>
    /// <param name="inNames">Parameter names that were selected</param>
    public List<ParameterWrapper> RetrieveParameterInfoListForCurrentDoc(string[] inNames, bool addToCurrentTransferList = true)
    {
      List<ParameterWrapper> parameterList = new List<ParameterWrapper>(inNames != null ? inNames.Length : 0);
      ParameterWrapper parameterWrapper = null;

      string strippedName;
      string parameterFileName;
      IParameterNameResolver nameResolver = new NameResolver();

      List<SolidEdgeFramework.SolidEdgeDocument> occurrenceDocumentList = null;

      SolidEdgeDocument doc;
      // In-place editing reads from the top-level document, so that parameters from the whole
      // assembly resolve.
      if (_TopLevelDocument != null) {
        doc = _TopLevelDocument;
      } else {
        doc = ((SolidEdgeDocument)_Application.ActiveDocument);
      }
      List<string> parameterListFromFile = null;
      if (addToCurrentTransferList)
      {
        if (_ActiveParameterListHandler == null)
        {
          parameterListFromFile = RetrieveParameterList(doc.FullName);
        }
        else
        {
          parameterListFromFile = (List<string>)
            _RetrieveParameterListMethod.Invoke(_ActiveParameterListHandler, new object[] { doc.FullName });
        }
      }


      // Get the file name from the path
      string cadFileName = doc.Name;

      if (inNames != null)
      {
        foreach (string longParameterName in inNames)
        {
          parameterWrapper = null;
          // Reference parameter, check for full and short name
          strippedName = nameResolver.ExtractShortParameterName(longParameterName);
          parameterFileName = String.Empty;
          if (nameResolver.IsLongParameterName(longParameterName))
          {
            // Get the file name
            parameterFileName = nameResolver.ExtractDocumentName(longParameterName);
          }

          // Parameter is in this document and controls this document geometry or it's an assembly parameter 
          if (parameterFileName == "")
          {
            parameterWrapper = RetrieveParameterInfo(strippedName, "", doc);
          }
          // The parameter belongs to this file, get the corresponding feature
          else if (cadFileName.Equals(parameterFileName, StringComparison.OrdinalIgnoreCase))
          {
            parameterWrapper = RetrieveParameterInfo(strippedName, cadFileName, doc);
          }
          else if (doc.Type == DocumentTypeConstants.igAssemblyDocument)
          {
            // Occurrence documents are collected once, only on the first cross-file reference, and
            // reused for the rest of the loop.
            if (occurrenceDocumentList == null)
            {
              occurrenceDocumentList = new List<SolidEdgeDocument>();
              BidirectionalHandler.RetrieveOccurrenceDocuments(((AssemblyDocument)doc).Occurrences, ref occurrenceDocumentList);
            }
            // Assembly, recursively check active references
            parameterWrapper = RetrieveParameterInfoFromReferencedDocs(strippedName, parameterFileName, occurrenceDocumentList);
          }

          if (parameterWrapper != null)
          {
            if (nameResolver.IsLongParameterName(longParameterName)
              && nameResolver.IsTopLevelDocumentParameter(System.IO.Path.GetFileName(doc.FullName), longParameterName))
            {
              parameterWrapper.Name = longParameterName;
            }

            parameterList.Add(parameterWrapper);

            if (addToCurrentTransferList) // add to the parameter transfered list.
            {
              // parameterListFromFile is only filled when addToCurrentTransferList is true, and
              // this code only runs under that same flag, so the list is not null here. It is
              // null, though, if the proxy returned null.
              if (!parameterListFromFile.Contains(longParameterName))
              {
                if (_ActiveParameterListHandler == null)
                {
                  parameterListFromFile.Add(longParameterName);
                }
                else
                {
                  _AddToParameterListMethod.Invoke(_ActiveParameterListHandler, new object[] { _ActiveDocFileNamePath, longParameterName });
                }
              }
              // Removes the other spelling of the same parameter so that only one form is stored:
              // a qualified top-level name replaces its short name, and a short name replaces
              // "name.file".
              if (nameResolver.IsLongParameterName(longParameterName) && nameResolver.IsTopLevelDocumentParameter(System.IO.Path.GetFileName(doc.FullName), longParameterName))
              {
                parameterListFromFile.Remove(strippedName);
              }
              else if (!nameResolver.IsLongParameterName(longParameterName))
              {
                parameterListFromFile.Remove(longParameterName + "." + System.IO.Path.GetFileName(doc.FullName));
              }
            }
          }
        }
      }
      return parameterList;
    }

    /// <summary>
    /// Override for updating when the parameter is no longer in the list of parameters relevant for the RENNETOR model
    /// </summary>
    /// <returns></returns>
    public List<ParameterWrapper> RetrieveParameterInfoListForCurrentDoc()
    {
      SolidEdgeDocument doc;
      if (_TopLevelDocument != null)
      {
        doc = _TopLevelDocument;
      }
      else
      {
        doc = ((SolidEdgeDocument)_Application.ActiveDocument);
      }

      List<string> parameterListFromFile = null;
      if (_ActiveParameterListHandler == null)
      {
        parameterListFromFile = RetrieveParameterList(_ActiveDocFileNamePath);
      }
      else
      {
        parameterListFromFile = (List<string>)
          _RetrieveParameterListMethod.Invoke(_ActiveParameterListHandler, new object[] { _ActiveDocFileNamePath });
      }

      ParameterWrapper parameterWrapper = null;
      string strippedName;
      string parameterFileName;
      List<ParameterWrapper> parameterList = new List<ParameterWrapper>();

      List<string> nonExistentParameters = new List<string>();

      List<SolidEdgeFramework.SolidEdgeDocument> occurrenceDocumentList = null;
      foreach (string longParameterName in parameterListFromFile)
      {
        parameterWrapper = null;
        // Reference Parameter.
        StripOfFileName(longParameterName, out strippedName, out parameterFileName);
        // Feature is in this document
        if (parameterFileName == "")
        {
          parameterWrapper = RetrieveParameterInfo(strippedName, "", doc);
        }
        // The feature belongs to this file, get the corresponding feature
        else if (System.IO.Path.GetFileName(_ActiveDocFileNamePath).Equals(parameterFileName, StringComparison.OrdinalIgnoreCase))
        {
          parameterWrapper = RetrieveParameterInfo(strippedName, parameterFileName, doc);
        }
        // Assembly, recursively check active references
        else if (doc.Type == DocumentTypeConstants.igAssemblyDocument)
        {
          if (occurrenceDocumentList == null)
          {
            occurrenceDocumentList = new List<SolidEdgeDocument>();
            BidirectionalHandler.RetrieveOccurrenceDocuments(((AssemblyDocument)doc).Occurrences, ref occurrenceDocumentList);
          }
          parameterWrapper = RetrieveParameterInfoFromReferencedDocs(strippedName, parameterFileName, occurrenceDocumentList);
        }

        if (parameterWrapper != null)
        {
          parameterList.Add(parameterWrapper);
        }
        else
        {
          // The stripped name is recorded, so removal only matches entries that were stored
          // without a file suffix.
          nonExistentParameters.Add(strippedName);
        }
      }

      // Remove non existing parameters
      if (nonExistentParameters.Count > 0)
      {
        // Removing after the loop avoids changing parameterListFromFile while it is being
        // enumerated.
        foreach (string include in nonExistentParameters)
        {
          if (_ActiveParameterListHandler == null)
          {
            parameterListFromFile.Remove(include);
          }
          else
          {
            _RemoveFromParameterListMethod.Invoke(_ActiveParameterListHandler, new object[] { _ActiveDocFileNamePath, include });
          }
        }
      }

      return parameterList;
    }
    #endregion

    #region Public Members

    /// <summary>
    /// Gets the SolidEdge application
    /// </summary>
    public SolidEdgeFramework.Application Application
    {
      get { return _Application; }
    }

    /// <summary>
    /// Adds a parameter to the parameter list
    /// </summary>
    /// <param name="parameterName">Parameter to be added</param>
    public void AddToParameterListForActiveDoc(string parameterName)
    {
      // While editing in place, names are stored with the edited document's name, as "name.file",
      // in the top-level document's list.
      if (_EditDocumentFileName != "")
      {
        AddToParameterList(this._ActiveDocFileNamePath, parameterName + "." + this._EditDocumentFileName);
      }
      else
      {
        AddToParameterList(this._ActiveDocFileNamePath, parameterName);
      }
    }

    /// <summary>
    /// Removes a parameter from the parameter list
    /// </summary>
    /// <param name="parameterName">Parameter to be removed</param>
    public void RemoveFromParameterListForActiveDoc(string parameterName)
    {
      if (_EditDocumentFileName != "")
      {
        RemoveFromParameterList(this._ActiveDocFileNamePath, parameterName + "." + this._EditDocumentFileName);
      }
      else
      {
        RemoveFromParameterList(this._ActiveDocFileNamePath, parameterName);
      }
    }
    #endregion

    /// <summary>
    /// Gets a string representing a unit in RENNETOR from the unit used in the SolidEdge document
    /// </summary>
    /// <param name="unitsType">The actual unit type</param>
    /// <param name="doc">The handle to the SolidEdge document</param>
    /// <returns>Length unit string in RENNETOR</returns>
    private string TranslateToRennetorUnitStr(int unitsType, SolidEdgeDocument doc)
    {
      String unit = "";
      // Angular unit, add the offset
      if (unitsType == _angularUnitFamily)
      {
        // Angular unit codes are shifted by the offset so they share one dictionary with length
        // codes without clashing. Example: degrees code 1 looks up key 101 and gets "deg", while
        // length code 1 gets "ft".
        if (_LengthUnitsTranslationDictionary.TryGetValue(doc.UnitsOfMeasure.Item(unitsType).Units + _AngularUnitsTranslationDictionaryOffset, out unit)) return unit;
      }
      // Length unit, no offset
      else if (unitsType == _lengthUnitFamily)
      {
        if (_LengthUnitsTranslationDictionary.TryGetValue(doc.UnitsOfMeasure.Item(unitsType).Units, out unit)) return unit;
      }
      // An unknown family or a code missing from the dictionary yields an empty string, which is
      // read as unitless.
      return unit;
    }

    /// <summary>
    /// Translates a user unit value (see _DecimalSeparator) to a database value, the
    /// string parameter will go out of scope after the call
    /// </summary>
    /// <param name="valueInUserUnits">The parameter value in user units (from the UI)</param>
    /// <param name="unitType">The unit type, either length (1) or angle (2)</param>
    /// <param name="unitsOfMeasure">The handle to the COM interface for converting between units</param>
    /// <returns>The value in database units</returns>
    private double ComputeDBValue(ref string valueInUserUnits, int unitType, UnitsOfMeasure unitsOfMeasure)
    {
      if (unitType == _lengthUnitFamily)
      {
        // Inch units are converted by hand with 0.0254 per inch; every other unit goes through
        // ParseUnit. Example: "2" in decimal inches gives 0.0508.
        if (unitsOfMeasure.Item(_lengthUnitFamily).Units == _inchFractionsUnit
        ||  unitsOfMeasure.Item(_lengthUnitFamily).Units == _inchDecimalsUnit)
        {
          // Parsed with the invariant culture, matching the formatting side.
          return 0.0254 * Double.Parse(valueInUserUnits, _NumberFormat);
        }
      }

      return (double)unitsOfMeasure.ParseUnit(unitType, valueInUserUnits);
    }

    /// <summary>
    /// Sets a Dimension or variable parameter's value in user units
    /// </summary>
    /// <param name="parameter">The Dimension or variable object</param>
    /// <param name="valueInUserUnits">The value in user units from the UI</param>
    /// <param name="unitsOfMeasure">The units of measure to be used for conversion</param>
    public void SetParameterValue(Object parameter, string valueInUserUnits, UnitsOfMeasure unitsOfMeasure)
    {
      // If we are dealing with a dimension
      Dimension dimension = parameter as Dimension;
      if (dimension != null)
      {
        // The formula is cleared first; a driven value would otherwise keep following its formula
        // instead of the new value.
        if (dimension.Formula != "")
        {
          dimension.Formula = "";
        }
        // Dimensions carry no unit family of their own, so the family comes from the dimension
        // type map.
        dimension.Value = ComputeDBValue(ref valueInUserUnits, GetUnitTypeFromDimensionType(dimension.DimensionType), unitsOfMeasure);
      }
      // If we are dealing with a variable
      else
      {
        variable variableOrEquation = parameter as variable;
        if (variableOrEquation != null)
        {
          if (variableOrEquation.Formula != "")
          {
            variableOrEquation.Formula = "";
          }
          variableOrEquation.Value = ComputeDBValue(ref valueInUserUnits, variableOrEquation.UnitsType, unitsOfMeasure);
        }
        else
        {
          // Only Dimension and variable COM objects are accepted; anything else throws instead of
          // being skipped.
          throw new Exception("SEParameterHandler.SetParameterValue(): Could not cast object as Dimension or variable!");
        }
      }
    }

    /// <summary>
    /// Gets the parameter value in user units from the value in database units,
    /// </summary>
    /// <param name="dbValue">The database value</param>
    /// <param name="unitsType">The unit type, either length (1) or angle (2)</param>
    /// <returns>The converted value as a string</returns>
    public string GetValueInUserUnitsStr(double dbValue, int unitsType, SolidEdgeDocument doc)
    {
      double valueInUserUnits;
      double conversionFactor = 1.0;
      // Inch based lengths are converted explicitly
      if (unitsType == _lengthUnitFamily)
      {
        if (doc.UnitsOfMeasure.Item(_lengthUnitFamily).Units == _inchFractionsUnit
        ||  doc.UnitsOfMeasure.Item(_lengthUnitFamily).Units == _inchDecimalsUnit)
        {
          conversionFactor = 0.0254;
        }
        else
        {
          // ParseUnit of "1" gives the size of one user unit in database units, so dividing by it
          // converts back. Example: with millimetres the factor is 0.001, and 0.05 becomes "50".
          conversionFactor = (double)doc.UnitsOfMeasure.ParseUnit(unitsType, "1");
        }
      }
      else
      {
        conversionFactor = (double)doc.UnitsOfMeasure.ParseUnit(unitsType, "1");
      }


      // A conversion factor of zero would give infinity or NaN here; no check is made for it.
      valueInUserUnits = dbValue / conversionFactor;

      // Formatted with the invariant culture so the value always uses '.' whatever the system
      // locale is.
      string str = valueInUserUnits.ToString(_NumberFormat);
      return str;
    }

    /// <summary>
    /// Returns the parameter name, value, and formula from a variable in a SolidEdge document
    /// </summary>
    private ParameterWrapper GetParameterInfoFromVariable(Object parameter, SolidEdgeDocument doc, String fileName)
    {
      string value;
      string unit;
      string name;
      string type;
      string formula;
      int unitType;
      int unitTypeRef = -1; // only relevant for length units

      // Dimension
      Dimension dimension = parameter as Dimension;
      if (dimension != null)
      {
        unitType = GetUnitTypeFromDimensionType(dimension.DimensionType);
        value = GetValueInUserUnitsStr(dimension.Value, unitType, doc);
        unit = TranslateToRennetorUnitStr(unitType, doc);
        name = dimension.DisplayName;
        type = "Dim";
        formula = dimension.Formula;
      }
      // Variable
      else
      {
        variable variableOrEquation = parameter as variable;
        if (variableOrEquation != null)
        {
          unitType = variableOrEquation.UnitsType;
          value = GetValueInUserUnitsStr(variableOrEquation.Value, unitType, doc);
          unit = TranslateToRennetorUnitStr(unitType, doc);
          name = variableOrEquation.DisplayName;
          type = "Var";
          formula = variableOrEquation.Formula;
        }
        else
        {
          // Variable is not valid, return empty wrapper
          return null;
        }
      }
      // A non-empty file name makes the name qualified as "name.file". This is the same form that
      // StripOfFileName splits and that the stored list holds.
      if (fileName != "")
        return new ParameterWrapper(name + "." + fileName, value, unit, type, formula, unitType, unitTypeRef);
      return new ParameterWrapper(name, value, unit, type, formula, unitType, unitTypeRef);
    }

    /// <summary>
    /// Returns the parameter name, value, and formula from a variable in an SolidEdge document
    /// </summary>
    private ParameterWrapper GetParameterInfoFromVariableList(Object parameter, SolidEdgeDocument doc)
    {
      string value;
      string unit;
      string name;
      string type;
      string formula;
      int unitType = -1;
      int unitTypeRef = -1; // only relevant for length units

      UnitsOfMeasure unitsOfMeasure = null;
      unitsOfMeasure = doc.UnitsOfMeasure;

      // Dimension
      Dimension dimension = parameter as Dimension;
      if (dimension != null)
      {
        unitType = GetUnitTypeFromDimensionType(dimension.DimensionType);
        if (unitType != _unknownUnitFamily)
        {
          unit = (string)unitsOfMeasure.FormatUnit(unitType, 0);
          // FormatUnit returns "value unit", so the second space-separated token is the unit text.
          // A unit string with no space makes index 1 throw, which AddParametersToTable catches
          // and then skips the parameter.
          unit = unit.Split(new char[] { ' ' })[1];

          if (unitType == _lengthUnitFamily)
            unitTypeRef = unitsOfMeasure.Item(unitType).Units;
          else if (unitType == _angularUnitFamily)
            unitTypeRef = unitsOfMeasure.Item(unitType).Units;
          else
            unitTypeRef = -1;
        }
        else // unitless (integers, strings, etc)
          unit = "";
        value = (string)unitsOfMeasure.FormatUnit(unitType, dimension.Value);
        name = dimension.DisplayName;
        type = "Dim";
        formula = dimension.Formula;
      }
      // Variable
      else
      {
        variable variableOrEquation = parameter as variable;
        if (variableOrEquation != null)
        {
          unitType = variableOrEquation.UnitsType;
          if (unitType != _unknownUnitFamily)
          {
            unit = (string)unitsOfMeasure.FormatUnit(unitType, variableOrEquation.Value);
            // Same "value unit" split as for dimensions; only the token after the first space is
            // kept, so a unit that contains a space is cut short.
            unit = unit.Split(new char[] { ' ' })[1];

            if (unitType == _lengthUnitFamily)
              unitTypeRef = unitsOfMeasure.Item(unitType).Units;
            else if (unitType == _angularUnitFamily)
              unitTypeRef = unitsOfMeasure.Item(unitType).Units;
            else
              unitTypeRef = -1;
          }
          else // unitless (integers, strings, etc)
            unit = "";

          value = (string)unitsOfMeasure.FormatUnit(unitType, variableOrEquation.Value);
          name = variableOrEquation.DisplayName;
          type = "Var";
          formula = variableOrEquation.Formula;
        }
        else
        {
          // Variables not supported
          return null;
        }
      }
      return new ParameterWrapper(name, value, unit, type, formula, unitType, unitTypeRef);
    }

    /// <summary>
    /// Returns the unit family type given the dimension type
    /// </summary>
    public int GetUnitTypeFromDimensionType(DimTypeConstants dimensionType)
    {
      // Maps from dimension type to unit family type
      int unitFamilyType;
      if (_UnitTypeFromDimensionTypeDictionary.TryGetValue(dimensionType, out unitFamilyType)) 
      { 
        return unitFamilyType;
      }
      else
      {
        return _unknownUnitFamily;
      }
	}

    /// <summary>
    /// Gets a generic parameter given a string specifying the parameter name
    /// </summary>
    /// <param name="parameterName">The expression name to be matched</param>
    /// <param name="doc">The SolidEdge document</param>
    /// <returns>A generic parameter could both be an expression or a Dimension</returns>
    private ParameterWrapper RetrieveParameterInfo(string strippedParameterName, String cadFileName, SolidEdgeDocument doc)
    {
       // Retrieve the variables in the part file
      SolidEdgeFramework.Variables partVariables = (SolidEdgeFramework.Variables)doc.Variables;
      // Retrieve the unit of measures from the part file
      SolidEdgeFramework.UnitsOfMeasure unitsOfMeasure = (SolidEdgeFramework.UnitsOfMeasure)doc.UnitsOfMeasure;
      // Find the feature with the corresponding name
      SolidEdgeFramework.VariableList targetParameter = (VariableList)partVariables.Query(strippedParameterName, null, null, true);
      // Query can match more than one item; only the first match is used.
      if (targetParameter.Count > 0)
      {
        return GetParameterInfoFromVariable(targetParameter.Item(1), doc, cadFileName);
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Gets a generic parameter given a string specifying the parameter name
    /// </summary>
    /// <param name="parameterName">The expression name to be matched</param>
    /// <param name="occurrenceDocumentList">The list of assembly occurrence documents</param>
    /// <returns>A generic parameter could both be an expression or a Dimension</returns>
    private ParameterWrapper RetrieveParameterInfoFromReferencedDocs(string strippedParameterName, String cadFileName, List<SolidEdgeFramework.SolidEdgeDocument> occurrenceDocumentList)
    {
      // Iterate throught all occurrences
      Variables partVariables;
      VariableList targetParameter;
      // The first occurrence whose name matches and holds the parameter wins. Documents with the
      // same name that lack the parameter are skipped.
      foreach (SolidEdgeDocument doc in occurrenceDocumentList)
      {
        // Same name? -> we found our document
        if (cadFileName.Equals(doc.Name, StringComparison.OrdinalIgnoreCase))
        {
          //check if the parameter is here
          partVariables = (Variables)doc.Variables;
          targetParameter = (VariableList)partVariables.Query(strippedParameterName, null, null, true);
          if (targetParameter.Count > 0)
          {
            return GetParameterInfoFromVariable(targetParameter.Item(1), doc, doc.Name);
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Splits "param.filename" to param and filename
    /// </summary>
    /// <param name="parameterName">The signature param.filename</param>
    /// <param name="strippedName">For return, the parameter without file</param> 
    /// <param name="parameterFileName">For return, the file</param> 
    public void StripOfFileName(string parameterName, out string strippedName, out string parameterFileName)
    {
      //Init
      parameterFileName = "";
      strippedName = parameterName;
      // Splits at the first dot only, so for "d1.part.par" the name is "d1" and the file is
      // "part.par". A parameter name containing a dot would be split at the wrong place.
      int idx = parameterName.IndexOf(".");
      if (idx != -1)
      {
        parameterFileName = parameterName.Substring(idx + 1);
        strippedName = parameterName.Substring(0, idx);
      }
    }

    /// <summary>
    /// Update all parameters referencing oldFileName to refer to newFileName
    /// </summary>
    /// <param name="oldParameterFileNamePath"></param>
    /// <param name="newParameterFileNamePath"></param>
    public void UpdateParameters(String oldParameterFileNamePath, String newParameterFileNamePath)
    {
      if (_TopLevelDocument == null)
      {
        return;
      }
      String strippedName;
      String paramFileName;
      // The list holds the stored parameter names as strings, so the rename is applied to that
      // list; the change is only kept if the list is written back.
      List<string> ParamList = RetrieveParameterList(_TopLevelDocument.FullName);
      int counter = 0;
      String newAssemblyName = GetFileNameWithExtension(newParameterFileNamePath);
      String oldFileName = GetFileNameWithExtension(oldParameterFileNamePath);
      // Loops over a copy so the list can be changed by index while iterating; counter tracks the
      // index into the list.
      foreach (string param in ParamList.ToArray())
      {
        StripOfFileName(param, out strippedName, out paramFileName);
        // File names are compared case-sensitively here, unlike the case-insensitive comparisons
        // used elsewhere.
        if (paramFileName == oldFileName)
        {
          ParamList[counter] =  strippedName + "." + newAssemblyName;
        }
        counter++;
      }

      
    }



    /// <summary>
    /// Fill the table of parameters
    /// </summary>
    /// <param name="parametersTable">The parameter table</param>
    public void PopulateTable(TreeDataGridView parametersTable, ParameterSelectionDialog parameterSelectionDialogText)
    {
      SolidEdgeDocument doc = (SolidEdgeDocument)_Application.ActiveDocument;
      string filePath = doc.FullName;
      List<string> transferedParametersList = null;
      if (_TopLevelDocument != null)
      {
        filePath = _TopLevelDocument.FullName;
        transferedParametersList = RetrieveParameterList(_TopLevelDocument.FullName);
      }
      else
      {
        transferedParametersList = RetrieveParameterList(doc.FullName);
      }
      RetrieveSEDecimalSeparator(doc.UnitsOfMeasure);
      AddParametersToTable(doc, parametersTable);

       // Check which parameters were already selected for transfer
      DataGridViewRowCollection rows = parametersTable.Rows;

      bool rowchecked = false;
      NameResolver nameResolver = new NameResolver();
      foreach (DataGridViewRow item in rows)
      {
        if (_EditDocumentFileName != "")
        {
          // While editing in place, rows are checked only by their qualified "name.editfile" form.
          rowchecked = transferedParametersList.Contains(item.Cells[1].Value + "." + _EditDocumentFileName);
        }
        else
        {
          // A row counts as checked if either the short name or the name qualified with this
          // document's file is stored.
          rowchecked = transferedParametersList.Contains((string)item.Cells[1].Value);
          if (!rowchecked)
          {
            rowchecked = transferedParametersList.Contains((string)item.Cells[1].Value + "." + System.IO.Path.GetFileName(doc.FullName));
          }
        }
        item.Cells["AddtoRENNETORModel"].Value = rowchecked;
      }

      // The row template height is used when the table has fewer than two rows.
      int actualRows = parametersTable.Rows.Count;
      int rowHeight = actualRows > 1 ? parametersTable.Rows[1].Height : parametersTable.RowTemplate.Height;
      int dialogHeight = parameterSelectionDialogText.Size.Height;
      int rowsOnScreen = dialogHeight / rowHeight;
      int rowsToAdd;
      // Filler rows are added so the grid fills the dialog, less 4 rows of room. Example: a dialog
      // 400 high with rows 20 high fits 20 rows, so 5 parameters get 11 filler rows.
      if (actualRows < rowsOnScreen - 4)
      {
        rowsToAdd = rowsOnScreen - 4 - actualRows;
        if (rowsToAdd > 0)
        {
          parametersTable.Rows.Add(rowsToAdd);
        }
        foreach (DataGridViewRow row in parametersTable.Rows)
        {
          if ((string)row.Cells[1].Value == null)
          {
            row.Cells[4].ReadOnly = true;
            row.Cells[4].Value = false;

            // A filler row's checkbox is replaced by an empty text cell, so no box is shown for a
            // row without a parameter.
            row.Cells[4] = new DataGridViewTextBoxCell();
            row.Cells[4].Value = "";
          }
        }
      }
      else
      {
        // Filler rows left from an earlier fill are removed first, so they are not added twice.
        List<DataGridViewRow> rowsToDelete = new List<DataGridViewRow>();
        foreach (DataGridViewRow item in parametersTable.Rows)
        {
          if ((string)item.Cells[1].Value == null)
          {
            rowsToDelete.Add(item);
          }
        }
        foreach (DataGridViewRow row in rowsToDelete)
        {
          parametersTable.Rows.Remove(row);
        }
        actualRows = parametersTable.Rows.Count;
        if (actualRows < rowsOnScreen - 4)
        {
          rowsToAdd = rowsOnScreen - 4 - actualRows;
          if (rowsToAdd > 0)
          {
            parametersTable.Rows.Add(rowsToAdd);
          }
        }
        foreach (DataGridViewRow row in parametersTable.Rows)
        {
          if ((string)row.Cells[1].Value == null)
          {
            row.Cells[4].ReadOnly = true;
            row.Cells[4].Value = false;
            row.Cells[4] = new DataGridViewTextBoxCell();
            row.Cells[4].Value = "";
          }
        }
      }

      parameterSelectionDialogText.SetSaveCheckBox(GetFileSaveSettingProperty(filePath));
    }

    /// <summary>
    /// Add rows with parameters found to the parameter table
    /// </summary>
    /// <param name="doc">SolidEdge document where the parameters are from</param>
    /// <param name="parametersTable">The table of parameters</param>
    private void AddParametersToTable(SolidEdgeDocument doc, TreeDataGridView parametersTable)
    {
      // Part/Assembly parameters
      try
      {
        Variables partVariables = (Variables)doc.Variables;
        SolidEdgeFramework.VariableList expressions = (SolidEdgeFramework.VariableList)((SolidEdgeFramework.Variables)doc.Variables).Query("*", Type.Missing, Type.Missing, Type.Missing);
        AddParametersToTable(expressions, doc, parametersTable);
      }
      catch (Exception e)
      {
      }
    }

    /// <summary>
    /// Add rows with parameters found to the parameter table
    /// </summary>
    /// <param name="parameters">List of parameters</param>
    /// <param name="doc">SolidEdge document where the parameters are from</param>
    /// <param name="parametersTable">The table of parameters</param>
    private void AddParametersToTable(VariableList parameters, SolidEdgeDocument doc, TreeDataGridView parametersTable)
    {
      // Part/Assembly parameters
      try
      {
        ParameterWrapper parameterWrapper = null;
        this._ParametersTable = parametersTable;

        // Each row contains the name, value and the formula if any
        int rowCount = 0;
        int columnOffsetCount = 0;
        string documentName = doc.Name;
        foreach (object parameter in parameters)
        {
          parameterWrapper = null;
          // Cast the COM object to either a Dimension or a variable
          try
          {
            parameterWrapper = GetParameterInfoFromVariableList(parameter, doc);
          }
          catch (System.Exception ex)
          {

          }
          if (parameterWrapper == null)
          {
            continue;
          }
          // Add names if length values and unknown.
          if (parameterWrapper.UnitFamilyType == _unknownUnitFamily
            || parameterWrapper.UnitFamilyType == _lengthUnitFamily
            || parameterWrapper.UnitFamilyType == _angularUnitFamily)
          {

            // A length or angle unit code that is missing from both the plain and the offset
            // lookup is shown as unitless in orange, not skipped.
            if (!_LengthUnitsTranslationDictionary.ContainsKey(parameterWrapper.UnitType)
              && parameterWrapper.UnitFamilyType != _unknownUnitFamily
              && !_LengthUnitsTranslationDictionary.ContainsKey(parameterWrapper.UnitType + _AngularUnitsTranslationDictionaryOffset))
            {
               // the unit type is not supported by RENNETOR
               // handle it as unitless instead of skipping it
               _ParametersTable.Rows.Add(1);
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount].Value = parameterWrapper.Type;
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 1].Value = parameterWrapper.Name;
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].Value = parameterWrapper.Value;
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].Style.ForeColor = System.Drawing.Color.Orange;
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].ToolTipText = "This unit type is not supported by RENNETOR and will be transferred as a dimensionless scalar.";
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 3].Value = parameterWrapper.Formula;
               if (parameterWrapper.Formula != "")
               {
                  // A formula drives the value, so the transfer box is locked and the value cell
                  // is greyed out.
                  _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].Style.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
                  _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].ToolTipText = "This parameter is controlled by a formula.";
                  _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 4].ReadOnly = true;
               }
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 4].Value = false;
               rowCount++;
            }
            else
            {
               // Add the parameter to the grid
               _ParametersTable.Rows.Add(1);
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount].Value = parameterWrapper.Type;
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 1].Value = parameterWrapper.Name;
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].Value = parameterWrapper.Value;
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 3].Value = parameterWrapper.Formula;
               if (parameterWrapper.Formula != "")
               {
                 _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].Style.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
                 _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].ToolTipText = "This parameter is controlled by a formula.";
                 _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 4].ReadOnly = true;
               }
               _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 4].Value = false;
               rowCount++;
            }
          }
          // List has all the non-length parameter types.
          else
          {
            // Add the parameter to the grid
            _ParametersTable.Rows.Add(1);
            _ParametersTable.Rows[rowCount].Cells[columnOffsetCount].Value = parameterWrapper.Type;
            _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 1].Value = parameterWrapper.Name;
            _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].Value = parameterWrapper.Value;
            _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].Style.ForeColor = System.Drawing.Color.Orange;
            _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].ToolTipText = "This unit type is not supported by RENNETOR and will be transferred as a dimensionless scalar.";
            _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 3].Value = parameterWrapper.Formula;
            if (parameterWrapper.Formula != "")
            {
              _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].Style.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
              _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 2].ToolTipText = "This parameter is controlled by a formula.";
              _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 4].ReadOnly = true;
            }
            _ParametersTable.Rows[rowCount].Cells[columnOffsetCount + 4].Value = false;
            rowCount++;
          }
        } // end foreach (object parameter in parameters) loop
      }
      catch (Exception e)
      {
      }
    }

    /// <summary>
    /// Retrieves the decimal separator used in the currently SolidEdge document
    /// </summary>
    /// <param name="unitConverter">The active units of measure</param>
    private void RetrieveSEDecimalSeparator(UnitsOfMeasure unitConverter)
    {
      // Formats zero at a fixed precision so the character at index 1 is the separator, as in
      // "0.0000000 mm"; this relies on the formatted value starting with a single digit.
      string truncatedFormattedValue = (string)unitConverter.FormatUnit(_lengthUnitFamily, 0, (SolidEdgeConstants.DistancePrecisionConstants)7);
      // A unit string without a character at index 1 throws here; PopulateTable calls this before
      // filling the table, so the exception reaches the caller.
      _DecimalSeparator = truncatedFormattedValue[1].ToString();
    }

    #region Parameter list serialization handling

    public void SaveParameterListToSEFile()
    {
      System.Runtime.InteropServices.ComTypes.IStream stream = null;

      IStorage activeStorage = null;
      SolidEdgeDocument document = null;
      document = (SolidEdgeDocument)_Application.ActiveDocument;
      List<string> parameterList = null;

      try
      {
        if (_TopLevelDocument != null) {
          activeStorage = (IStorage)_TopLevelDocument.get_AddInsStorage(_solidEdgeDocStorageName, _addInsStorageCreateIfNotExist);
          parameterList = RetrieveParameterList(_TopLevelDocument.FullName);
        } else {
          activeStorage = (IStorage)document.get_AddInsStorage(_solidEdgeDocStorageName, _addInsStorageCreateIfNotExist);
          parameterList = RetrieveParameterList(document.FullName);
        }
        // STGM_CREATE replaces any existing stream, so each save overwrites the whole list.
        activeStorage.CreateStream(_solidEdgeDocStreamName,
                         STGM_WRITE | STGM_SHARE_EXCLUSIVE | STGM_CREATE,
                         0, 0, out stream);
        // Entries are joined with commas, so a name that contains a comma would split into two
        // entries when read back.
        string parameters = String.Join(",", parameterList.ToArray());
        byte[] codedParameters = Encoding.UTF8.GetBytes(parameters);
        IntPtr pcbWritten = IntPtr.Zero;
        stream.Write(codedParameters, codedParameters.Length, pcbWritten);
        stream.Commit(STGC_OVERWRITE);
      }
      catch (Exception ex)
      {
        DebugMsgOutputer.writeExceptionToFile(ex, true);
      }
      finally
      {
        if (stream != null)
        {
          System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
          stream = null;
        }
        if (activeStorage != null)
        {
          System.Runtime.InteropServices.Marshal.ReleaseComObject(activeStorage);
          activeStorage = null;
        }
      }
    }

    public void RemoveParameterListFromSEFile()
    {
      IStorage activeStorage = null;
      SolidEdgeDocument document = null;
      document = (SolidEdgeDocument)_Application.ActiveDocument;
      System.Runtime.InteropServices.ComTypes.IStream stream = null;

      try
      {
        if (_TopLevelDocument != null) {
          activeStorage = (IStorage)_TopLevelDocument.get_AddInsStorage(_solidEdgeDocStorageName, _addInsStorageCreateIfNotExist);
          // The list read here is not used; an empty stream is written, which clears the stored
          // list.
          RetrieveParameterList(_TopLevelDocument.FullName);
        } else {
          activeStorage = (IStorage)document.get_AddInsStorage(_solidEdgeDocStorageName, _addInsStorageCreateIfNotExist);
        }
        activeStorage.CreateStream(_solidEdgeDocStreamName,
                          STGM_WRITE | STGM_SHARE_EXCLUSIVE | STGM_CREATE,
                          0, 0, out stream);
        string parameters = "";
        byte[] codedParameters = Encoding.UTF8.GetBytes(parameters);
        IntPtr pcbWritten = IntPtr.Zero;
        stream.Write(codedParameters, codedParameters.Length, pcbWritten);
        stream.Commit(STGC_OVERWRITE);
      }
      catch (Exception ex)
      {
        DebugMsgOutputer.writeExceptionToFile(ex, true);
      }
      finally
      {
        if (stream != null)
        {
          System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
          stream = null;
        }
        if (activeStorage != null)
        {
          System.Runtime.InteropServices.Marshal.ReleaseComObject(activeStorage);
          activeStorage = null;
        }
      }
    }
    
    public List<string> GetParameterListFromSEFile()
    {
      IStorage activeStorage = null;
      System.Runtime.InteropServices.ComTypes.IStream stream = null;
      System.Runtime.InteropServices.ComTypes.STATSTG componentStreamInfo = new System.Runtime.InteropServices.ComTypes.STATSTG();
      List<string> parameterList = new List<string>();
      SolidEdgeDocument document = (SolidEdgeDocument)_Application.ActiveDocument;
      string filePath = "";
      if (_TopLevelDocument != null)
      {
        filePath = _TopLevelDocument.FullName;
      }
      else
      {
        filePath = document.FullName;
      }
      try
      {
        if (_TopLevelDocument != null)
        {
          activeStorage = (IStorage)_TopLevelDocument.get_AddInsStorage(_solidEdgeDocStorageName, _addInsStorageOpenForRead);
        }
        else
        {
          activeStorage = (IStorage)document.get_AddInsStorage(_solidEdgeDocStorageName, _addInsStorageOpenForRead);
        }

        // A document without the storage gives an empty list and leaves the save setting for this
        // file untouched.
        if (activeStorage == null)
        {
          return parameterList;
        }

        activeStorage.OpenStream(_solidEdgeDocStreamName, IntPtr.Zero, STGM_READ | STGM_SHARE_EXCLUSIVE, 0, out stream);
        stream.Stat(out componentStreamInfo, 0);
        Byte[] codedParameters = new byte[componentStreamInfo.cbSize];
        stream.Read(codedParameters, codedParameters.Length, IntPtr.Zero);
        stream.Commit(STGC_CONSOLIDATE);
        String paramString = Encoding.UTF8.GetString(codedParameters);
        // An empty stream means no stored list, which also turns off the save setting for this
        // file.
        if (paramString != "")
        {
          parameterList = new List<String>(paramString.Split(','));
          SetFileSaveSettingProperty(filePath, true);
        }
        else
        {
          SetFileSaveSettingProperty(filePath, false);
        }
      }
      catch (Exception ex)
      {
        // A missing stream or a failed read counts as "nothing saved", so the save setting is
        // turned off.
        SetFileSaveSettingProperty(filePath, false);
        return new List<string>();
      }
      finally
      {
        if (stream != null)
        {
          System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
          stream = null;
        }
        if (activeStorage != null)
        {
          System.Runtime.InteropServices.Marshal.ReleaseComObject(activeStorage);
          activeStorage = null;
        }
      }
      return parameterList;
    }
    #endregion

    #region IParameterListHandler Members

    public void SetActiveParameterListHandler(object activeSEParameterListHandler)
    {
      // If null return
      if (activeSEParameterListHandler == null)
      {
        return;
      }
      this._ActiveParameterListHandler = activeSEParameterListHandler;

      // Keep a reference to the methods we want to call
      Type paramListHandlerType = activeSEParameterListHandler.GetType();
      _RetrieveParameterListMethod = paramListHandlerType.GetMethod("RetrieveParameterList");
      _AddToParameterListMethod = paramListHandlerType.GetMethod("AddToParameterList");
      _RemoveFromParameterListMethod = paramListHandlerType.GetMethod("RemoveFromParameterList");

      // If we didnt manage to find the methods, null the handler
      if (_RetrieveParameterListMethod == null || _AddToParameterListMethod == null || _RemoveFromParameterListMethod == null)
      {
        _ActiveParameterListHandler = null;
      }
    }

    public object GetParameterListHandler()
    {
      return this;
    }
    #endregion
  }
}
