// Stand-in for the native CAD connector (ManagedCadConnection), the managed face of a LiveLink
// plug-in library that 047's CadConnection loads from <CsRoot>/ext/plug-ins/*/<arch>/*.DLL. A
// native library cannot be loaded here, so the stand-in reads the library file as the plug-in's
// description (XML: name, units, features, configuration properties), and works as the CAD side on
// model files (XML: parameters and bodies) that openModel and selectDocument open. A file that is
// not such a description (a real native library) fails to load, as a library of the wrong kind.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// Each call clears the last error, its details and the warnings, and records its own. The
/// description is &lt;CadPlugIn name lengthUnit angleUnit usesCadIds&gt; with &lt;Feature name
/// version type/&gt; and &lt;Property name label/&gt;; a model is &lt;Model&gt; with &lt;Parameter
/// name description value/&gt; and &lt;Body name hidden/&gt;.
/// </summary>
public class ManagedCadConnection
{
    private readonly XElement plugIn;
    private readonly Dictionary<string, XDocument> models = new Dictionary<string, XDocument>();
    private string activeModel;
    private string tempDir = Path.GetTempPath();
    private string lastError = "";
    private List<string> lastErrorDetails = new List<string>();
    private List<string> lastWarnings = new List<string>();

    public int ObjectTypeFilter { get; private set; }
    public int AssocFlags { get; private set; }

    public ManagedCadConnection(string interfaceLibrary)
    {
        plugIn = XDocument.Load(interfaceLibrary).Root;
        if (plugIn.Name != "CadPlugIn")
            throw new BadImageFormatException("Not a CAD plug-in library", interfaceLibrary);
    }

    public string getInterfaceName()
    {
        Clear();
        return (string)plugIn.Attribute("name") ?? "";
    }

    public int queryFeatureVersion(string featureName)
    {
        Clear();
        return (int?)Feature(featureName)?.Attribute("version") ?? 0;
    }

    public string queryFeatureType(string featureName)
    {
        Clear();
        return (string)Feature(featureName)?.Attribute("type") ?? "";
    }

    /// <summary>Name and label of each configuration property, one after the other.</summary>
    public void getConfigurationProperties(ref string[] config)
    {
        Clear();
        config = plugIn.Elements("Property")
            .SelectMany(p => new[] { (string)p.Attribute("name"), (string)p.Attribute("label") }).ToArray();
    }

    /// <summary>doc[0] is the model file: an open one becomes active, another one is opened.</summary>
    public bool selectDocument(string[] doc)
    {
        Clear();
        if (doc == null || doc.Length == 0)
            return Fail("No_document_given");
        string path = Path.GetFullPath(doc[0]);
        if (models.ContainsKey(path))
        {
            activeModel = path;
            return true;
        }
        return openModel(path);
    }

    public void getActiveDocument(bool oneWindow, ref string[] doc)
    {
        Clear();
        doc = activeModel != null ? new[] { activeModel } : new string[0];
        if (activeModel == null)
            Fail("No_active_document");
    }

    public bool setEquations(string[] names, string[] values)
    {
        Clear();
        if (names == null || names.Length == 0)
            return true;
        if (activeModel == null)
            return Fail("No_active_document");
        for (int i = 0; i < names.Length; i++)
        {
            XElement parameter = Parameter(names[i]);
            if (parameter == null)
                return Fail("Unknown_parameter", names[i]);
            parameter.SetAttributeValue("value", values[i]);
        }
        return true;
    }

    /// <summary>Type 1 is the length unit, 2 the angle unit; "" on failure.</summary>
    public string getGeomUnit(int type)
    {
        Clear();
        string unit = type == 1 ? (string)plugIn.Attribute("lengthUnit") : type == 2 ? (string)plugIn.Attribute("angleUnit") : null;
        if (unit == null)
        {
            Fail("Unknown_unit_type", type.ToString(CultureInfo.InvariantCulture));
            return "";
        }
        return unit;
    }

    public void setObjectTypeFilter(int objectTypeFilter)
    {
        Clear();
        ObjectTypeFilter = objectTypeFilter;
    }

    public void setAssocFlags(int assocFlags)
    {
        Clear();
        AssocFlags = assocFlags;
    }

    public bool usesCadIdsFile()
    {
        Clear();
        return (bool?)plugIn.Attribute("usesCadIds") ?? false;
    }

    /// <summary>
    /// Writes the active model, with its parameters as set, to one file in the temp folder, and
    /// the names of the exported bodies to the id file when the plug-in uses one. Hidden bodies go
    /// only with needAllBodies; those left out are reported as a warning. No file on failure.
    /// </summary>
    public void exportModel(ref string[] files, string cadIdsFilePath, bool needAllBodies)
    {
        Clear();
        files = new string[0];
        if (activeModel == null)
        {
            Fail("No_active_document");
            return;
        }
        var export = new XDocument(models[activeModel]);
        List<XElement> skipped = export.Root.Elements("Body").Where(b => !needAllBodies && ((bool?)b.Attribute("hidden") ?? false)).ToList();
        skipped.ForEach(b => b.Remove());
        if (skipped.Count > 0)
            lastWarnings.Add("Hidden bodies not exported: " + string.Join(", ", skipped.Select(b => (string)b.Attribute("name"))));
        string exportFile = Path.Combine(tempDir, Path.GetFileNameWithoutExtension(activeModel) + "_export.xml");
        try
        {
            export.Save(exportFile);
            if (((bool?)plugIn.Attribute("usesCadIds") ?? false) && !string.IsNullOrEmpty(cadIdsFilePath))
                File.WriteAllLines(cadIdsFilePath, export.Root.Elements("Body").Select(b => (string)b.Attribute("name")));
        }
        catch (Exception e)
        {
            Fail("Error_writing_export_file", e.Message);
            return;
        }
        files = new[] { exportFile };
    }

    /// <summary>All parameters of the active model when no names are given; the unit is the length unit.</summary>
    public bool getParameterInfo(string[] inNames, ref string[] names, ref string[] descriptions, ref string[] values, ref string unit)
    {
        Clear();
        if (activeModel == null)
            return Fail("No_active_document");
        List<XElement> parameters = new List<XElement>();
        if (inNames == null || inNames.Length == 0)
            parameters.AddRange(models[activeModel].Root.Elements("Parameter"));
        foreach (string name in inNames ?? new string[0])
        {
            XElement parameter = Parameter(name);
            if (parameter == null)
                return Fail("Unknown_parameter", name);
            parameters.Add(parameter);
        }
        names = parameters.Select(p => (string)p.Attribute("name")).ToArray();
        descriptions = parameters.Select(p => (string)p.Attribute("description") ?? "").ToArray();
        values = parameters.Select(p => (string)p.Attribute("value") ?? "").ToArray();
        unit = (string)plugIn.Attribute("lengthUnit") ?? "";
        return true;
    }

    public string getLastError()
    {
        return lastError;
    }

    public void getLastErrorDetails(ref string[] details)
    {
        details = lastErrorDetails.ToArray();
    }

    public void getLastWarnings(ref string[] warnings)
    {
        warnings = lastWarnings.ToArray();
    }

    public void setTempDir(string dir)
    {
        Clear();
        if (!Directory.Exists(dir))
            throw new IOException("No such folder: " + dir);
        tempDir = dir;
    }

    public bool openModel(string path)
    {
        Clear();
        string fullPath = Path.GetFullPath(path);
        if (!File.Exists(fullPath))
            return Fail("Document_not_found", path);
        try
        {
            models[fullPath] = XDocument.Load(fullPath);
        }
        catch (Exception e)
        {
            return Fail("Could_not_open_document", e.Message);
        }
        activeModel = fullPath;
        return true;
    }

    public bool saveModel(string path)
    {
        Clear();
        if (activeModel == null)
            return Fail("No_active_document");
        models[activeModel].Save(path);
        return true;
    }

    /// <summary>Closes the active model; the model opened before it becomes active.</summary>
    public bool close()
    {
        Clear();
        if (activeModel == null)
            return Fail("No_active_document");
        models.Remove(activeModel);
        activeModel = models.Keys.LastOrDefault();
        return true;
    }

    public bool quit()
    {
        terminate();
        return true;
    }

    /// <summary>The link ends: every model is closed.</summary>
    public void terminate()
    {
        Clear();
        models.Clear();
        activeModel = null;
    }

    private XElement Feature(string name)
    {
        return plugIn.Elements("Feature").FirstOrDefault(f => (string)f.Attribute("name") == name);
    }

    private XElement Parameter(string name)
    {
        return models[activeModel].Root.Elements("Parameter").FirstOrDefault(p => (string)p.Attribute("name") == name);
    }

    private void Clear()
    {
        lastError = "";
        lastErrorDetails = new List<string>();
        lastWarnings = new List<string>();
    }

    private bool Fail(string error, params string[] details)
    {
        lastError = error;
        lastErrorDetails = details.ToList();
        return false;
    }
}
