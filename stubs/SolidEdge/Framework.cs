// Stands in for Solid Edge's framework type library (SolidEdgeFramework): the application with its
// documents, events and idle loop, the add-in object with its command bars, and a document's
// variables, units of measure, selection and add-in storage. Only the members that the Solid Edge
// add-in (026) calls, plus the few a host uses to build a document (Documents.Add, Variables.Add,
// AddDimension, UnitOfMeasure.Units). A document is saved to its file and opened from it again.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace SolidEdgeFramework
{
    public enum SeConnectMode { seConnectAtStartup, seConnectByUser }
    public enum SeDisconnectMode { seDisconnectAtShutdown, seDisconnectByUser }
    public enum DocumentTypeConstants { igPartDocument = 1, igAssemblyDocument = 3, igSheetMetalDocument = 4, igSyncPartDocument = 11, igSyncAssemblyDocument = 12, igSyncSheetMetalDocument = 13 }
    public enum UnitTypeConstants { igUnitDistance = 1, igUnitAngle = 2 }
    public enum SeControlType { seControlTypeCommand }
    public enum SeButtonStyle { seButtonStyleTextAndIcon }
    public enum SeButtonState { seButtonPressed }

    /// <summary>What the host calls on an add-in it loads.</summary>
    public interface ISolidEdgeAddIn
    {
        void OnConnection(object Application, SeConnectMode ConnectMode, AddIn AddInInstance);
        void OnConnectToEnvironment(string EnvCatID, object pEnvironmentDispatch, bool bFirstTime);
        void OnDisconnection(SeDisconnectMode DisconnectMode);
    }

    public delegate void DISEApplicationEvents_AfterDocumentOpenEventHandler(object theDocument);
    public delegate void DISEApplicationEvents_BeforeDocumentSaveEventHandler(object theDocument);

    public interface DISEApplicationEvents_Event
    {
        event DISEApplicationEvents_AfterDocumentOpenEventHandler AfterDocumentOpen;
        event DISEApplicationEvents_BeforeDocumentSaveEventHandler BeforeDocumentSave;
    }

    public class Application : DISEApplicationEvents_Event
    {
        internal readonly List<CommandBar> CommandBars = new List<CommandBar>();

        public Application()
        {
            Documents = new Documents(this);
            ActiveSelectSet = new SelectSet();
            Visible = true;
            Interactive = true;
            ScreenUpdating = true;
        }

        public event DISEApplicationEvents_AfterDocumentOpenEventHandler AfterDocumentOpen;
        public event DISEApplicationEvents_BeforeDocumentSaveEventHandler BeforeDocumentSave;

        public Documents Documents { get; private set; }
        public object ActiveDocument { get; internal set; }
        public SelectSet ActiveSelectSet { get; private set; }
        public object ApplicationEvents { get { return this; } }
        /// <summary>
        /// This stub only stores Interactive and ScreenUpdating and does not act on them. In Solid
        /// Edge, turning them off suppresses dialogs and screen redraws.
        /// </summary>
        public bool Interactive { get; set; }
        public bool ScreenUpdating { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// This is always 0 here, whereas Solid Edge gives the handle of its main window.
        /// </summary>
        public int hWnd { get { return 0; } }

        /// <summary>Lets the host refresh its interface: every command-bar button is asked for its state.</summary>
        public void DoIdle()
        {
            foreach (CommandBarButton button in CommandBars.SelectMany(bar => bar.Controls.Buttons))
                button.RaiseUpdateUI();
        }

        public void Quit()
        {
            foreach (SolidEdgeDocument document in Documents.Cast<SolidEdgeDocument>().ToList())
                document.Close(false);
            Visible = false;
        }

        internal void RaiseAfterDocumentOpen(SolidEdgeDocument document)
        {
            if (AfterDocumentOpen != null) AfterDocumentOpen(document);
        }

        internal void RaiseBeforeDocumentSave(SolidEdgeDocument document)
        {
            if (BeforeDocumentSave != null) BeforeDocumentSave(document);
        }
    }

    public class Documents : IEnumerable
    {
        private readonly Application _application;
        private readonly List<SolidEdgeDocument> _documents = new List<SolidEdgeDocument>();
        private readonly Dictionary<Type, int> _newNames = new Dictionary<Type, int>();

        internal Documents(Application application) { _application = application; }

        public int Count { get { return _documents.Count; } }

        /// <summary>A new, unsaved document of the kind the ProgID names, made active.</summary>
        public object Add(string progID)
        {
            SolidEdgeDocument document;
            switch (progID)
            {
                case "SolidEdge.PartDocument": document = new SolidEdgePart.PartDocument(); break;
                case "SolidEdge.SheetMetalDocument": document = new SolidEdgePart.SheetMetalDocument(); break;
                case "SolidEdge.AssemblyDocument": document = new SolidEdgeAssembly.AssemblyDocument(); break;
                // Every other ProgID throws, including the one for draft documents, which Solid
                // Edge can create.
                default: throw new ArgumentException("Unknown document type " + progID);
            }
            int number;
            _newNames.TryGetValue(document.GetType(), out number);
            _newNames[document.GetType()] = ++number;
            document.NewName = document.GetType().Name.Replace("Document", "") + number;
            Attach(document);
            return document;
        }

        /// <summary>The document saved at this path, read from its file unless it is open already.</summary>
        public object Open(string Filename)
        {
            SolidEdgeDocument document = _documents.FirstOrDefault(d => string.Equals(d.FullName, Path.GetFullPath(Filename), StringComparison.OrdinalIgnoreCase));
            if (document == null)
            {
                using (FileStream stream = File.OpenRead(Filename))
                    document = (SolidEdgeDocument)new BinaryFormatter().Deserialize(stream);
                document.FullName = Path.GetFullPath(Filename);
                Attach(document);
                _application.RaiseAfterDocumentOpen(document);
            }
            document.Activate();
            return document;
        }

        /// <summary>Enumerates a snapshot, so documents may be closed while enumerating.</summary>
        public IEnumerator GetEnumerator()
        {
            return _documents.ToList().GetEnumerator();
        }

        private void Attach(SolidEdgeDocument document)
        {
            document.Attach(_application);
            _documents.Add(document);
            document.Activate();
        }

        internal void Remove(SolidEdgeDocument document)
        {
            _documents.Remove(document);
            if (_application.ActiveDocument == document)
                _application.ActiveDocument = _documents.LastOrDefault();
        }
    }

    /// <summary>
    /// A document: its variables and dimensions, units, add-in storages, and its file. Saving
    /// writes the whole document to the file; opening reads it back.
    /// </summary>
    [Serializable]
    public abstract class SolidEdgeDocument
    {
        [NonSerialized] private Application _application;
        [NonSerialized] private HighlightSets _highlightSets;
        private readonly UnitsOfMeasure _unitsOfMeasure = new UnitsOfMeasure();
        private readonly Variables _variables;
        private readonly Dictionary<string, Dictionary<string, byte[]>> _addInsStorages = new Dictionary<string, Dictionary<string, byte[]>>();
        internal string NewName;

        protected SolidEdgeDocument() { _variables = new Variables(_unitsOfMeasure); }

        public abstract DocumentTypeConstants Type { get; }
        public string FullName { get; internal set; } = "";
        public string Name { get { return FullName == "" ? NewName : Path.GetFileName(FullName); } }
        public bool InPlaceActivated { get; set; }
        public object Variables { get { return _variables; } }
        public UnitsOfMeasure UnitsOfMeasure { get { return _unitsOfMeasure; } }
        public object Application { get { return _application; } }
        public HighlightSets HighlightSets { get { return _highlightSets ?? (_highlightSets = new HighlightSets()); } }

        internal virtual void Attach(Application application) { _application = application; }

        public void Activate() { _application.ActiveDocument = this; }

        public void Save()
        {
            if (FullName == "")
                throw new InvalidOperationException("The document has no file yet: use SaveAs.");
            _application.RaiseBeforeDocumentSave(this);
            SaveCopyAs(FullName);
        }

        public void SaveAs(string NewName)
        {
            FullName = Path.GetFullPath(NewName);
            Save();
        }

        public void SaveCopyAs(string NewName)
        {
            using (FileStream stream = File.Create(NewName))
                new BinaryFormatter().Serialize(stream, this);
        }

        public void Close(bool SaveChanges)
        {
            if (SaveChanges) Save();
            _application.Documents.Remove(this);
        }

        /// <summary>
        /// The named storage that add-ins keep in the document. Mode 0 opens it for reading and
        /// gives null when it does not exist; other modes create it when missing.
        /// </summary>
        public object get_AddInsStorage(string AddInName, int Mode)
        {
            Dictionary<string, byte[]> streams;
            if (!_addInsStorages.TryGetValue(AddInName, out streams))
            {
                if (Mode == 0) return null;
                streams = _addInsStorages[AddInName] = new Dictionary<string, byte[]>();
            }
            return StructuredStorage.DocumentStorage.Open(streams, () => { });
        }
    }

    [Serializable]
    public class variable
    {
        public string DisplayName { get; set; }
        public double Value { get; set; }
        public string Formula { get; set; } = "";
        public int UnitsType { get; set; }
    }

    /// <summary>The variables and dimensions of a document; values are kept in database units (m, rad).</summary>
    [Serializable]
    public class Variables
    {
        private readonly List<object> _items = new List<object>();
        private readonly UnitsOfMeasure _units;

        internal Variables(UnitsOfMeasure units) { _units = units; }

        /// <summary>A variable of the unit family, given as its value in the document's units.</summary>
        public variable Add(string pName, string pFormula, int UnitsType)
        {
            var variable = new variable { DisplayName = pName, UnitsType = UnitsType };
            variable.Value = (double)_units.ParseUnit(UnitsType, pFormula);
            _items.Add(variable);
            return variable;
        }

        /// <summary>A driving dimension; its value is given in database units (m, rad).</summary>
        public SolidEdgeFrameworkSupport.Dimension AddDimension(string name, SolidEdgeFrameworkSupport.DimTypeConstants type, double value)
        {
            var dimension = new SolidEdgeFrameworkSupport.Dimension { DisplayName = name, DimensionType = type, Value = value };
            _items.Add(dimension);
            return dimension;
        }

        /// <summary>The variables and dimensions whose name matches; '*' stands for any text.</summary>
        public object Query(string pFindCriterium, object NamedBy, object VarType, object CaseInsensitive)
        {
            // NamedBy and VarType are ignored, so every variable and dimension is matched by its
            // display name. In Solid Edge these arguments choose which name is searched and which
            // kinds of item are returned.
            var options = CaseInsensitive is bool && (bool)CaseInsensitive ? RegexOptions.IgnoreCase : RegexOptions.None;
            var pattern = new Regex("^" + Regex.Escape(pFindCriterium).Replace("\\*", ".*") + "$", options);
            return new VariableList(_items.Where(item => pattern.IsMatch(NameOf(item))).ToList());
        }

        private static string NameOf(object item)
        {
            var dimension = item as SolidEdgeFrameworkSupport.Dimension;
            return dimension != null ? dimension.DisplayName : ((variable)item).DisplayName;
        }
    }

    public class VariableList : IEnumerable
    {
        private readonly List<object> _items;
        internal VariableList(List<object> items) { _items = items; }
        public int Count { get { return _items.Count; } }
        public object Item(int Index) { return _items[Index - 1]; }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    [Serializable]
    public class UnitOfMeasure
    {
        public int Units { get; set; }
    }

    /// <summary>
    /// The document's units: family 1 is length, 2 is angle; other families have no unit. Values
    /// are formatted as "value unit" in the current culture.
    /// </summary>
    [Serializable]
    public class UnitsOfMeasure
    {
        private static readonly Dictionary<int, Tuple<string, double>> Lengths = new Dictionary<int, Tuple<string, double>>
        {
            { 0, Tuple.Create("in", 0.0254) }, { 1, Tuple.Create("ft", 0.3048) }, { 4, Tuple.Create("in", 0.0254) },
            { 5, Tuple.Create("in", 0.0254) }, { 6, Tuple.Create("yd", 0.9144) }, { 7, Tuple.Create("mi", 1609.344) },
            { 10, Tuple.Create("mil", 2.54E-5) }, { 15, Tuple.Create("m", 1.0) }, { 16, Tuple.Create("cm", 0.01) },
            { 17, Tuple.Create("mm", 0.001) }, { 18, Tuple.Create("km", 1000.0) }, { 19, Tuple.Create("nm", 1E-9) },
        };
        private static readonly Dictionary<int, Tuple<string, double>> Angles = new Dictionary<int, Tuple<string, double>>
        {
            { 0, Tuple.Create("rad", 1.0) }, { 1, Tuple.Create("deg", Math.PI / 180) }, { 6, Tuple.Create("grad", Math.PI / 200) },
        };

        private readonly UnitOfMeasure _length = new UnitOfMeasure { Units = 17 };
        private readonly UnitOfMeasure _angle = new UnitOfMeasure { Units = 1 };

        public UnitOfMeasure Item(object Index)
        {
            int family = Convert.ToInt32(Index);
            // Families other than length and angle get a new object with Units -1, which is not
            // kept. Solid Edge has units for further families, such as area and mass.
            return family == 1 ? _length : family == 2 ? _angle : new UnitOfMeasure { Units = -1 };
        }

        /// <summary>precision, when given, is the number of decimals.</summary>
        public object FormatUnit(int UnitType, double Value, object PrecisionConstant = null)
        {
            Tuple<string, double> unit = UnitOf(UnitType);
            double value = unit == null ? Value : Value / unit.Item2;
            string text = PrecisionConstant == null ? value.ToString(CultureInfo.CurrentCulture) : value.ToString("F" + Convert.ToInt32(PrecisionConstant), CultureInfo.CurrentCulture);
            return unit == null ? text : text + " " + unit.Item1;
        }

        /// <summary>A number in the current culture, in the document's unit unless a unit of the family follows it.</summary>
        public object ParseUnit(int UnitType, string Text)
        {
            Text = Text.Trim();
            Tuple<string, double> unit = UnitOf(UnitType);
            var table = UnitType == 1 ? Lengths : UnitType == 2 ? Angles : null;
            Tuple<string, double> given = table == null ? null : table.Values.OrderByDescending(u => u.Item1.Length).FirstOrDefault(u => Text.EndsWith(u.Item1));
            if (given != null)
            {
                unit = given;
                Text = Text.Substring(0, Text.Length - given.Item1.Length).Trim();
            }
            return double.Parse(Text, CultureInfo.CurrentCulture) * (unit == null ? 1 : unit.Item2);
        }

        private Tuple<string, double> UnitOf(int family)
        {
            Tuple<string, double> unit;
            if (family == 1 && Lengths.TryGetValue(_length.Units, out unit)) return unit;
            if (family == 2 && Angles.TryGetValue(_angle.Units, out unit)) return unit;
            return null;
        }
    }

    public class SelectSet
    {
        private readonly List<object> _items = new List<object>();
        public int Count { get { return _items.Count; } }
        public void Add(object Dispatch) { _items.Add(Dispatch); }
        public void RemoveAll() { _items.Clear(); }
        public object Item(int Index) { return _items[Index - 1]; }
    }

    public class HighlightSets
    {
        public HighlightSet Add() { return new HighlightSet(); }
    }

    public class HighlightSet
    {
        private readonly List<object> _items = new List<object>();
        public void AddItem(object Object) { _items.Add(Object); }
        public object Item(int Index) { return _items[Index - 1]; }
    }
}
