/*
 * Reads numeric data out of a Revit document and writes numeric values back into it. The reading
 * methods gather project location angles, the static parameters from AssocHandler, and the room,
 * element, wall and wall-type parameters chosen by the configuration. Each reading method collects
 * keyed ParameterInfo entries and flattens them into one string list of name, unit and value
 * triples. For writing, a caller first stores a key-to-value map with SetParametersToUpdate;
 * SetParameters then matches each key against the editable numeric parameters of mass elements and
 * sets them, converting angles and lengths into Revit internal units. The static map, the
 * formatting culture and the logger shared with AssocHandler are the only state.
 */
namespace RENNETOR.LiveLink.Revit.GeometryHandling
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using System.Text.RegularExpressions;
  using Autodesk.Revit.DB;
  using Autodesk.Revit.DB.Architecture;
  using Autodesk.Revit.UI;
  using LiveLinkForRevitUtils;
  using LiveLinkForRevitUtils.AssocHandling;
  using RENNETOR.LiveLink.Revit.Interfaces;

  /// <summary>
  /// ParameterInfoHandler class for setting/getting ParameterInfo
  /// </summary>
  public class ParameterInfoHandler
  {
    /// <summary>
    /// Culture used for formatting values
    /// </summary>
    public static CultureInfo cultureInfo = CultureInfo.InvariantCulture;

    /// <summary>
    /// Holds the map given to SetParametersToUpdate, keyed as "Parameter&gt;ElementName[id]" and
    /// valued by number strings that SetParameters parses with the invariant culture.
    /// </summary>
    private static Dictionary<string, string> ParametersToUpdate = new Dictionary<string, string>();

    /// <summary>
    /// Logger instance from the AssocHandler
    /// </summary>
    public static ILogger Logger
    {
      get
      {
        // Delegates to AssocHandler so that both classes write to the same log.
        return AssocHandler.Logger;
      }
    }

    /// <summary>
    /// Gets project location parameter info
    /// </summary>
    /// <param name="document">Document instance</param>
    /// <returns>List of names, units and values</returns>
    public static List<string> GetLocation(Document document)
    {
      var parameterName = string.Empty;
      var parameterInfo = new Dictionary<string, ParameterInfo>();

      var names = new List<string>();

      // With no active project location, the method returns an empty list.
      var location = document.ActiveProjectLocation;
      if (location != null)
      {
        try
        {
          // The project position is read at the internal origin, so the angle is that of the
          // project as a whole rather than of any one point.
          var originPoint = new XYZ(0, 0, 0);
          var originPointPosition = location.get_ProjectPosition(originPoint);
          if (originPointPosition == null)
          {
            throw new Exception("Could not retrieve project position in origin point.");
          }

          // Revit gives the angle in radians; dividing by pi/180 yields degrees, so 0.5236 rad
          // becomes about 30.
          double angle = (originPointPosition.Angle) / (Math.PI / 180);
          parameterName = "AngleToNorth( from negative Y-axis)";
          parameterInfo.Add(parameterName, new ParameterInfo(parameterName, "deg", angle.ToString(cultureInfo)));
        }
        catch (Exception ex)
        {
          // A failed angle lookup is only logged, so latitude, longitude and time zone can still
          // be added below.
          Logger.LogException(ex);
        }

        var siteLocation = location.SiteLocation;
        if (siteLocation != null)
        {
          // Latitude and longitude are also stored in radians and converted to degrees the same
          // way.
          double latitude = (siteLocation.Latitude) / (Math.PI / 180);
          double longitude = (siteLocation.Longitude) / (Math.PI / 180);
          double timeZone = siteLocation.TimeZone;

          Logger.Log(string.Format("Site loaction: Latitude: {0}° Longitude: {1}° TimeZone: {2}", latitude, longitude, timeZone));

          parameterName = "Latitude";
          parameterInfo.Add(parameterName, new ParameterInfo(parameterName, "deg", latitude.ToString(cultureInfo)));

          parameterName = "Longitude";
          parameterInfo.Add(parameterName, new ParameterInfo(parameterName, "deg", longitude.ToString(cultureInfo)));

          parameterName = "TimeZone";
          parameterInfo.Add(parameterName, new ParameterInfo(parameterName, string.Empty, timeZone.ToString(cultureInfo)));
        }
      }

      // Flattens each entry into three consecutive strings, name, unit and value, so "Latitude"
      // yields "Latitude", "deg", "47.5"; readers must step through the list in threes.
      foreach (var item in parameterInfo)
      {
        names.Add(item.Key);
        names.Add(item.Value.Unit);
        names.Add(item.Value.Value);
      }

      return names;
    }

    /// <summary>
    /// Gets static Geometry parameter info
    /// </summary>
    /// <returns>List of names, units and values</returns>
    public static List<string> GetParameterInfo()
    {
      string parameterName = string.Empty;
      var parameterInfo = new Dictionary<string, ParameterInfo>();
      var names = new List<string>();
      // Each TransferName must be unique, because Dictionary.Add throws on a duplicate key and
      // nothing here catches it.
      foreach (var parameter in AssocHandler.Parameters)
      {
        parameterName = parameter.TransferName;
        parameterInfo.Add(parameterName, new ParameterInfo(parameterName, parameter.Unit, parameter.Value.ToString(CultureInfo.InvariantCulture)));
      }

      foreach (var item in parameterInfo)
      {
        names.Add(item.Key);
        names.Add(item.Value.Unit);
        names.Add(item.Value.Value);
      }

      return names;
    }

    internal static IList<Parameter> GetMassParameters(Document document)
    {
      var massParameters = new List<Parameter>();

      // The category rule keeps only elements in the Mass category, so SetParameters can only
      // write to mass elements.
      Autodesk.Revit.DB.FilterRule paraFilter = new Autodesk.Revit.DB.FilterCategoryRule(new List<ElementId> { document.Settings.Categories[BuiltInCategory.OST_Mass].Id });
      var massFilter = new ElementParameterFilter(paraFilter);
      var massCollector = new FilteredElementCollector(document).WherePasses(massFilter);
      var elements = massCollector.ToElements();
      foreach (var massElement in elements)
      {
        foreach (Parameter parameter in massElement.Parameters)
        {
          // Only Double and Integer parameters that are not read-only are kept, since these are
          // the only kinds SetParameters knows how to set.
          if (parameter.StorageType == StorageType.Double || parameter.StorageType == StorageType.Integer)
          {
            if (parameter.IsReadOnly == false)
            {
              massParameters.Add(parameter);
            }
          }
        }
      }

      return massParameters;
    }

    /// <summary>
    /// Gets the parameter info
    /// </summary>
    /// <param name="uiApplication">UIApplication instance</param>
    /// <param name="configurationSettings">Configuration settings instance</param>
    /// <returns>List of names, units and values</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "LiveLink.Revit.GeometryHandling.ParameterInfoHandler.Logger.Log(System.String)", Justification = "This is not localized text string.")]
    public static List<string> GetParameterInfo(UIApplication uiApplication, IConfigurationSettings configurationSettings)
    {
      var name = string.Empty;
      var parameterInfo = new Dictionary<string, ParameterInfo>();
      var names = new List<string>();

      if (configurationSettings != null)
      {
        // All adjacency and element data comes from the compiled configuration; a null settings
        // object or null compiled elements yields an empty list.
        if (configurationSettings.CompiledElements != null)
        {
          var compiledElements = configurationSettings.CompiledElements as ConfigurationSettingsElementsCompiler;
          if (compiledElements != null && compiledElements.ContainsElementsForSynchronization)
          {
            foreach (var spatialElement in compiledElements.SpatialElements)
            {
              // Only Room instances among the spatial elements contribute, each adding "<room
              // name> Area" and "<room name> Volume" when those parameters exist.
              var room = spatialElement as Room;
              if (room != null)
              {
                name = "Area";
                var displayNameArea = string.Format("{0} {1}", room.Name, name);
                AddParameterInfo(parameterInfo, room, displayNameArea, name);

                name = "Volume";
                var displayNameVolume = string.Format("{0} {1}", room.Name, name);
                AddParameterInfo(parameterInfo, room, displayNameVolume, name);
              }
            }

            if (compiledElements.ContainsElementsForSynchronization)
            {
              foreach (var elementId in compiledElements.NonSimplifiedElements)
              {
                // Non-simplified elements are stored as ids and resolved against the active UI
                // document at this point.
                var element = uiApplication.ActiveUIDocument.Document.GetElement(elementId);

                name = "Area";
                var displayNameArea = string.Format("{0} {1}", element.Name, name);
                AddParameterInfo(parameterInfo, element, displayNameArea, name);

                name = "Volume";
                var displayNameVolume = string.Format("{0} {1}", element.Name, name);
                AddParameterInfo(parameterInfo, element, displayNameVolume, name);
              }
            }
          }

          var boundaryAdjacency = configurationSettings.CompiledElements.SpatialElementsBoundaryAdjacency as SpatialElementsBoundaryAdjacency;
          if (boundaryAdjacency != null)
          {
            // The ids returned here are resolved to elements; ids that no longer resolve are
            // skipped by the null check.
            var adjacents = boundaryAdjacency.GetAllAdjacents(true);
            foreach (var adjacent in adjacents)
            {
              var adjacentElement = uiApplication.ActiveUIDocument.Document.GetElement(adjacent);
              if (adjacentElement != null)
              {
                var adjacentWall = adjacentElement as Wall;
                if (adjacentWall != null)
                {
                  var displayNameWidth = string.Format("{0} {1}", adjacentElement.Name, "Width");
                  // Several adjacents can share a wall name; the first one wins, because
                  // Dictionary.Add would throw on a repeated key.
                  if (!parameterInfo.ContainsKey(displayNameWidth))
                  {
                    // Revit keeps lengths in feet internally; a width of 1 ft is reported as
                    // 0.3048 with the unit "m".
                    var width = UnitUtils.ConvertFromInternalUnits(adjacentWall.Width, DisplayUnitType.DUT_METERS);
                    var valueString = width.ToString(cultureInfo);
                    parameterInfo.Add(displayNameWidth, new ParameterInfo(displayNameWidth, "m", valueString));
                  }

                  name = "Absorptance";
                  AddWallTypeParameter(parameterInfo, adjacentWall, name);

                  name = "Heat Transfer Coefficient (U)";
                  AddWallTypeParameter(parameterInfo, adjacentWall, name);

                  name = "Roughness";
                  AddWallTypeParameter(parameterInfo, adjacentWall, name);

                  name = "Thermal Resistance (R)";
                  AddWallTypeParameter(parameterInfo, adjacentWall, name);
                }

                try
                {
                  // The type element is looked up for every adjacent, walls included; the
                  // ContainsKey checks in both helpers stop a name that an earlier pass already
                  // added from being added twice.
                  var adjacentElementType = uiApplication.ActiveUIDocument.Document.GetElement(adjacentElement.GetTypeId());

                  name = "Absorptance";
                  AddElementTypeParameter(parameterInfo, adjacentElementType, name);

                  name = "Heat Transfer Coefficient (U)";
                  AddElementTypeParameter(parameterInfo, adjacentElementType, name);

                  name = "Roughness";
                  AddElementTypeParameter(parameterInfo, adjacentElementType, name);

                  name = "Thermal Resistance (R)";
                  AddElementTypeParameter(parameterInfo, adjacentElementType, name);
                }
                catch (Exception ex)
                {
                  // A failure here is logged and the loop moves on to the next adjacent.
                  Logger.LogException(ex);
                }
              }
            }
          }
        }
      }

      foreach (var item in parameterInfo)
      {
        names.Add(item.Key);
        names.Add(item.Value.Unit);
        names.Add(item.Value.Value);
      }

      return names;
    }

    private static void AddParameterInfo(Dictionary<string, ParameterInfo> parameterInfo, Element elment, string parameterDisplayName, string parameterName)
    {
      try
      {
        // Elements lacking the parameter are skipped without logging.
        if (!elment.ParametersMap.Contains(parameterName))
        {
          return;
        }

        var parameter = elment.ParametersMap[parameterName];
        if (parameter != null)
        {
          // Unlike the wall and type helpers, this one has no ContainsKey check; two rooms or
          // elements with the same name make Add throw, and the catch below logs it and drops the
          // second entry.
          parameterInfo.Add(parameterDisplayName, new ParameterInfo(parameterDisplayName, parameter));
        }
      }
      catch (Exception ex)
      {
        Logger.LogException(ex);
      }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No actions to be performed on exceptions.")]
    private static void AddWallTypeParameter(Dictionary<string, ParameterInfo> parameterInfo, Wall wall, string parameterName)
    {
      try
      {
        // The display name is prefixed with the wall type name, so all walls of one type share one
        // entry.
        if (wall.WallType.ParametersMap.Contains(parameterName))
        {
          var parameter = wall.WallType.ParametersMap[parameterName];
          if (parameter != null)
          {
            var displayName = string.Format("{0} {1}", wall.WallType.Name, parameterName);
            if (!parameterInfo.ContainsKey(displayName))
            {
              parameterInfo.Add(displayName, new ParameterInfo(displayName, parameter));
            }
          }
        }
      }
      catch (Exception ex)
      {
        Logger.LogException(ex);
      }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No actions to be performed on exceptions.")]
    private static void AddElementTypeParameter(Dictionary<string, ParameterInfo> parameterInfo, Element elementType, string parameterName)
    {
      try
      {
        // The display name uses the type's own name, so elements of one type share one entry.
        if (elementType.ParametersMap.Contains(parameterName))
        {
          var parameter = elementType.ParametersMap[parameterName];
          if (parameter != null)
          {
            var displayName = string.Format("{0} {1}", elementType.Name, parameterName);
            if (!parameterInfo.ContainsKey(displayName))
            {
              parameterInfo.Add(displayName, new ParameterInfo(displayName, parameter));
            }
          }
        }
      }
      catch (Exception ex)
      {
        Logger.LogException(ex);
      }
    }

    /// <summary>
    /// Resets all previously obtained ParameterInfo data
    /// </summary>
    public static void ResetParameters()
    {
    }

    /// <summary>
    /// Sets ParametersToUpdate collection
    /// </summary>
    /// <param name="equations">Collection to set</param>
    public static void SetParametersToUpdate(Dictionary<string, string> equations)
    {
      // The given dictionary is stored by reference, so later changes by the caller and
      // ResetParametersToUpdate act on the same object.
      ParametersToUpdate = equations;
    }

    /// <summary>
    /// Resets the ParametersToUpdate collection
    /// </summary>
    public static void ResetParametersToUpdate()
    {
      if (ParametersToUpdate != null)
      {
        // Clear empties the stored dictionary in place, which also empties the one the caller
        // passed in.
        ParametersToUpdate.Clear();
      }
    }

    /// <summary>
    /// Sets the revit parameter values based on last received rennetor document
    /// </summary>
    /// <param name="document">Revit document instance</param>
    /// <returns>SetParameterInfoResult instance</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Autodesk.Revit.DB.Transaction.#ctor(Autodesk.Revit.DB.Document,System.String)", Justification = "Temporary until resource file don't supports framework."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Autodesk.Revit.DB.Transaction.Start(System.String)", Justification = "Temporary until resource file don't supports framework."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No actions to be performed on exceptions.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
    public static SetParameterInfoResult SetParameters(Document document)
    {
      var setParameterInfoResult = new SetParameterInfoResult();

      try
      {
        if (ParametersToUpdate == null)
        {
          setParameterInfoResult.HasErrors = true;
          setParameterInfoResult.ErrorDescription = "No ParametersToUpdate";
        }

        // All editable numeric mass parameters are collected once and reused to match every key.
        var masses = ParameterInfoHandler.GetMassParameters(document);

        foreach (var item in ParametersToUpdate)
        {
          int? instance = new int?();

          // Captures the text between square brackets; for "Height>Mass 1[345]" the id group is
          // "345", and a value that does not parse as an integer leaves instance null, so no id
          // filter is applied.
          string regexPattern = ".*\\[(?<id>.*)\\].*";
          var match = Regex.Match(item.Key, regexPattern);
          if (match.Success)
          {
            if (match.Groups["id"].Success)
            {
              int value = -1;
              var parseResult = int.TryParse(match.Groups["id"].Value, out value);
              if (parseResult == true)
              {
                instance = value;
              }
            }
          }

          // Everything before the first "[" is the name part; "Height>Mass 1[345]" gives
          // "Height>Mass 1", which splits into parameter "Height" and field "Mass 1".
          string parameterName = item.Key.Split(new string[] { "[" }, StringSplitOptions.RemoveEmptyEntries)[0];
          var splittedName = parameterName.Split(new string[] { ">" }, StringSplitOptions.RemoveEmptyEntries);

          string fieldName = string.Empty;

          if (splittedName.Count() == 2)
          {
            parameterName = splittedName[0];
            fieldName = splittedName[1];
          }


          IEnumerable<Parameter> parameters;
          if (instance.HasValue)
          {
            // With an id, the match must also be a FamilyInstance whose element id equals it,
            // which narrows the key to one element.
            parameters = masses.Where(p => p.Definition.Name == parameterName && p.Element != null && p.Element.Name == fieldName && p.Element is FamilyInstance && p.Element.Id.IntegerValue == instance.Value);
          }
          else
          {
            // Without an id, every mass element with the matching name and parameter name is set
            // to the same value.
            parameters = masses.Where(p => p.Definition.Name == parameterName && p.Element != null && p.Element.Name == fieldName);
          }

          if (!parameters.Any())
          {
            // Keys that match nothing are reported to the caller rather than treated as errors.
            setParameterInfoResult.NamesNotFound.Add(item.Key);
            continue;
          }

          // This local hides the static cultureInfo field, so parsing always uses the invariant
          // culture whatever the field is set to.
          var cultureInfo = CultureInfo.InvariantCulture;

          var angleUnitForRennetorDocument = UnitHandler.CurrentRennetorDocumentAngleUnit;
          var lengthUnitForRennetorDocument = UnitHandler.CurrentRennetorDocumentLengthUnit;

          // Each key gets its own transaction, so values set for earlier keys stay committed if a
          // later key fails.
          using (var t = new Transaction(document))
          {
            t.Start("Setting parameter values");
            foreach (var parameter in parameters)
            {
              if (parameter.StorageType == StorageType.Integer)
              {
                // A value that is not a whole number makes int.Parse throw; the outer catch then
                // ends processing of all remaining keys.
                parameter.Set(int.Parse(item.Value, cultureInfo));
              }

              if (parameter.StorageType == StorageType.Double)
              {
                if (parameter.Definition.UnitType == UnitType.UT_Angle)
                {
                  if (parameter.DisplayUnitType != DisplayUnitType.DUT_DECIMAL_DEGREES || ((int)parameter.DisplayUnitType) != 214)
                  {
                    if (angleUnitForRennetorDocument == "deg")
                    {
                      double doubleValue = double.Parse(item.Value, cultureInfo);
                      // Converts degrees into Revit's internal radians, so 90 is stored as about
                      // 1.5708.
                      double angle = UnitUtils.ConvertToInternalUnits(doubleValue, DisplayUnitType.DUT_DECIMAL_DEGREES);
                      parameter.Set(angle);
                    }
                    else
                    {
                      double doubleValue = double.Parse(item.Value, cultureInfo);
                      double angle = UnitUtils.ConvertToInternalUnits(doubleValue, (DisplayUnitType)214);
                      parameter.Set(angle);
                    }

                    // Skips the length and plain-double handling below, so an angle is never set
                    // twice.
                    continue;
                  }
                }

                if (parameter.Definition.UnitType == UnitType.UT_Length)
                {
                  // When the document's length unit is not "ft", the number is read in the
                  // parameter's own display unit; with meters, "3" is stored as about 9.84 ft.
                  if (lengthUnitForRennetorDocument != "ft")
                  {
                    var doubleValue = double.Parse(item.Value, cultureInfo);
                    var value = UnitUtils.ConvertToInternalUnits(doubleValue, parameter.DisplayUnitType);
                    parameter.Set(value);
                  }
                  else
                  {
                    // Feet are Revit's internal length unit, so the value is stored unconverted.
                    parameter.Set(double.Parse(item.Value, cultureInfo));
                  }
                }
                else
                {
                  // Non-angle, non-length doubles are stored exactly as parsed, with no unit
                  // conversion.
                  parameter.Set(double.Parse(item.Value, cultureInfo));
                }
              }
            }

            // If a Set or Parse throws before this line, the transaction is disposed without
            // commit and Revit rolls back that key's changes.
            t.Commit();
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure stops the loop, and the message is returned in the result along with the
        // names already collected in NamesNotFound.
        Logger.LogException(ex);
        setParameterInfoResult.HasErrors = true;
        setParameterInfoResult.ErrorDescription = ex.Message;
      }

      return setParameterInfoResult;
    }
  }
}
