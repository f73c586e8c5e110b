#region Using directives
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using SolidEdgeFramework;
using SolidEdgePart;
using SolidEdgeAssembly;
using SolidEdgeFrameworkSupport;
using SolidEdgeGeometry;
using Rennetor.SolidEdgeAddIn.Common;
using SEInstallDataLib;
using Rennetor.Bidirectional.Base;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Collections;
using RevisionManager;
using Rennetor.SolidEdgeAddIn.Selections;
using Rennetor.SolidEdgeAddIn.CADParameters;
using Rennetor.CadInterface.CADParameters;
#endregion

namespace Rennetor.SolidEdgeAddIn
{
    public partial class BidirectionalHandler : BidirectionalBase
    {
        #region SleepTime
        /// <summary>
        /// Pause in milliseconds that openModel and saveModel put before and after their Solid Edge
        /// calls. A successful saveModel sleeps 500 ms in total.
        /// </summary>
        private const int _SleepTime = 250;
        #endregion

        #region Class members
        /// <summary>
        /// Holds the Parasolid INI values read before an export, so that SetParasolidExportOptions
        /// can write them back afterwards.
        /// </summary>
        private class ParasolidExportOptions
        {
            public string ParasolidVersion { get; set; }
            public string ExportDisplayedParts { get; set; }
            public string ExportConstructionSolids { get; set; }
            public string ExportConstructionSheets { get; set; }
            public string ExportConstructionWires { get; set; }

            /// <summary>
            /// Every field starts as the empty string, so a key that was absent or empty in the INI
            /// file is written back as an empty value.
            /// </summary>
            public ParasolidExportOptions()
            {
                this.ParasolidVersion = "";
                this.ExportDisplayedParts = "";
                this.ExportConstructionSolids = "";
                this.ExportConstructionSheets = "";
                this.ExportConstructionWires = "";
            }
        }

#endregion

        #region Utility methods

        #region Match string setup
        /// <summary>
        /// Format pattern for a regular expression: with {0} replaced by a name, it matches that
        /// name wrapped in double quotes and followed by an equals sign.
        /// </summary>
        private const string nameMatchString = "\\\"{0}\\\"=";
        /// <summary>
        /// Regular expression that uses a lookbehind for a double quote followed by an equals sign,
        /// then captures everything after that point up to the end of the input.
        /// </summary>
        private const string valueMatchString = "(?<=\\\"=).+\\Z";
        #endregion

        /// <summary>
        /// Finds the install root. It starts at the folder that holds this assembly and climbs one
        /// parent at a time, checking each level's subdirectory names for "plugins" and "lib", and
        /// returns the level at which both flags have been set. CompareTo is the default
        /// culture-sensitive, case-sensitive comparison, so a folder named "Plugins" does not
        /// count.
        /// </summary>
        internal static DirectoryInfo GetRENNETORRoot()
        {
            bool bRoot = false;
            bool bPlugins = false;
            bool bLib = false;
            System.Reflection.Assembly asm = Assembly.GetAssembly(typeof(BidirectionalHandler));
            if (asm != null)
            {
                FileInfo solidEdgeConnectionWrapper = new FileInfo(asm.Location);
                try
                {
                    DirectoryInfo directory = solidEdgeConnectionWrapper.Directory;
                    // The loop only ends through the return. Past the drive root, Parent yields
                    // null, the next GetDirectories call throws, and the catch below turns that
                    // into the wrapped exception.
                    while (!bRoot)
                    {
                        DirectoryInfo[] dirs = directory.GetDirectories();
                        foreach (DirectoryInfo dir in dirs)
                        {
                            if (dir.Name.CompareTo("plugins") == 0)
                            {
                                bPlugins = true;
                            }
                            else if (dir.Name.CompareTo("lib") == 0)
                            {
                                bLib = true;
                            }
                        }

                        if (bPlugins)
                        {
                            if (bLib)
                            {
                                bRoot = true;
                                return directory;
                            }
                        }

                        // one more level up in the directory structure
                        directory = directory.Parent;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while scanning, including access errors and climbing past the
                    // root, is rethrown with the assembly location in the message and the original
                    // exception as its inner exception.
                    string exceptionMsg = "Could not find root directory from " + asm.Location;
                    throw new Exception(exceptionMsg, ex);
                }
            }

            // Null comes back only when no assembly is found for this type; a scan that never
            // finds the root ends in the exception above instead.
            return null;
        }

        #region Member data
        // number format
        private readonly NumberFormatInfo _NumberFormat = CultureInfo.InvariantCulture.NumberFormat;

        // output file for debug set
        private string _logOutputFolder = "";

        // application
        private readonly SolidEdgeFramework.Application _Application;

        //
        private string _ParasolidExportIniFilePath;

        /// <summary>
        /// Bit flags set by setAssocFlags that decide which topology kinds UpdateAssocBody records.
        /// All are on until the client sends a mask.
        /// </summary>
        private bool _AssocFlagVertices = true;
        private bool _AssocFlagEdges = true;
        private bool _AssocFlagFaces = true;
        /// <summary>
        /// Object-type filters set by setObjectTypeFilter. The curve, surface and solid flags
        /// decide which bodies the export methods accept; all default to on.
        /// </summary>
        private bool m_ObjectTypeFilterPoints = true;
        private bool m_ObjectTypeFilterCurves = true;
        private bool m_ObjectTypeFilterSurfaces = true;
        private bool m_ObjectTypeFilterSolids = true;

        /// <summary>
        /// Assigned from outside through the ParameterHandler property. setEquations and
        /// getParameterInfo call into it directly, so it must be assigned before either runs.
        /// </summary>
        private CADParameters.SEParameterHandler _ParameterHandler = null;

        public CADParameters.SEParameterHandler ParameterHandler
        {
            get
            {
                return _ParameterHandler;
            }
            set
            {
                _ParameterHandler = value;
            }
        }

        /// <summary>
        /// Static, so the test-mode flag that openModel sets is shared by every handler instance
        /// until close clears it. While it is set, getActiveDocument reports bare names instead of
        /// full paths.
        /// </summary>
        private static bool m_InTestMode = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Keeps the running Solid Edge application that every override works through, and locates
        /// the Parasolid INI file in the Solid Edge install directory.
        /// </summary>
        public BidirectionalHandler(SolidEdgeFramework.Application application)
        {
            // This text is shown inside the error details, telling the client where stack traces
            // were saved.
            _logOutputFolder = "C:\\RennetorTemp\\llse.log";

            // set path of ini file
            SEInstallData installData = new SEInstallDataClass();
            // The install path plus the file name gives the INI file that
            // SetParasolidExportOptions reads and rewrites around each export; the install-data
            // COM helper is dropped right after.
            _ParasolidExportIniFilePath = installData.GetInstalledPath() + "\\PSXMT.INI";
            installData = null;

            _Application = application;
        }
        #endregion

        #region Implementation of the BidirectionalBase abstract methods
        #region setAssocFlags
        /// <summary>
        /// Decodes the association bit mask. For example, 5 turns vertices and faces on and edges
        /// off, so UpdateAssocBody then skips edges for every exported body.
        /// </summary>
        override public void setAssocFlags(int assocFlags)
        {
            try
            {
                _AssocFlagVertices = ((assocFlags & 0x1) > 0);
                _AssocFlagEdges = ((assocFlags & 0x2) > 0);
                _AssocFlagFaces = ((assocFlags & 0x4) > 0);
            }
            catch (Exception ex)
            {
                DebugMsgOutputer.writeExceptionToFile(ex, true);
                DebugMsgOutputer.writeExceptionToLogFile(ex);
                _lastError = "Internal_error";
                _lastErrorDetails = "An Exception occured in the LiveLink, the StackTrace has been saved to: " + _logOutputFolder + '\0' + '\0';
            }
        }
        #endregion

        #region setObjectTypeFilter
        /// <summary>
        /// Decodes the object-type mask into four flags. For example, 9 (0x8 | 0x1) keeps points
        /// and solids and drops curves and surfaces, so an export then accepts only solid bodies.
        /// </summary>
        override public void setObjectTypeFilter(int objectTypeFilterFlag)
        {
            try
            {
                m_ObjectTypeFilterPoints = ((objectTypeFilterFlag & 0x1) > 0);
                m_ObjectTypeFilterCurves = ((objectTypeFilterFlag & 0x2) > 0);
                m_ObjectTypeFilterSurfaces = ((objectTypeFilterFlag & 0x4) > 0);
                m_ObjectTypeFilterSolids = ((objectTypeFilterFlag & 0x8) > 0);
            }
            catch (Exception)
            {
                _lastError = "Internal_error";
                _lastErrorDetails = "An Exception occured in the LiveLink, the StackTrace has been saved to: " + _logOutputFolder + '\0' + '\0';
            }
        }

        #endregion

        #region setEquations
        /// <summary>
        /// Record built by setEquations for each equation: the cleaned name and value, plus whether
        /// the top-level document has a variable with that name. Unmatched records go on to the
        /// occurrence search.
        /// </summary>
        internal class ParameterWrapper
        {
            private string name;
            private string value;
            bool matched;

            public string Name
            {
                get { return name; }
            }

            public string Value
            {
                get { return value; }
            }

            public bool Matched
            {
                get { return matched; }
                set { matched = value; }
            }

            /// <summary>
            /// A new record starts unmatched; setEquations sets Matched only after a successful
            /// lookup in the active document.
            /// </summary>
            public ParameterWrapper(string name, string value)
            {
                this.name = name;
                this.value = value;
                this.matched = false;
            }
        }

        /// <summary>
        /// Pairs a variable object found in the top-level document with the value to assign, so
        /// that all assignments can wait until every name has been checked.
        /// </summary>
        internal class MatchedParameterInfo
        {
            private object parameter;
            private string value;

            public object Parameter
            {
                get { return parameter; }
            }

            public string Value
            {
                get { return value; }
            }

            public MatchedParameterInfo(object parameter, string value)
            {
                this.parameter = parameter;
                this.value = value;
            }
        }

        /// <summary>
        /// Applies client values to Solid Edge variables in two passes. The first pass cleans every
        /// name and value and looks it up, first in the active document and, for an assembly, then
        /// in occurrence documents. Values are written only when every name resolved, followed by a
        /// recompute or update. Returns 1 after writing, and also when names are missing (warnings
        /// are set and nothing is written) or when nEquations is zero. Returns 0 for no document,
        /// in-place edit mode or an exception.
        /// </summary>
        override public int setEquations(int nEquations, string[] names, string[] values)
        {
            int retVal = 0;
            SolidEdgeDocument solidEdgeDocument;
            List<ParameterWrapper> parameterWrapperList;
            VariableList varlist = null;
            Variables variables;
            string document_name;

            #region Verify SolidEdge document is in valid state

            try
            {
                // Any exception while reading the active document or its state is logged and
                // reported as an internal error, and 0 is returned.
                solidEdgeDocument = (SolidEdgeDocument)_Application.ActiveDocument;
                if (solidEdgeDocument == null)
                {
                    _lastError = "No_document_open_in_Solid_Edge";
                    return retVal;
                }
                
                // Values are pushed only into a top-level document; while a document is being
                // edited in place inside another, the call is refused.
                if (solidEdgeDocument.InPlaceActivated)
                {
                    _lastError = "You_are_in_edit_mode_Please_switch_to_top-level_document";
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                DebugMsgOutputer.writeExceptionToLogFile(ex);
                _lastError = "Internal_error";               
                _lastErrorDetails = "An Exception occured in the LiveLink, the StackTrace has been saved to: " + _logOutputFolder + '\0' + '\0';
                return retVal;
            }
            #endregion

            try
            {
                // With no equations the matching is skipped, but the document is still recomputed
                // or updated below and 1 is returned.
                if (nEquations > 0)
                {
                    // Interactive stays off for the whole update. It is switched back on at every
                    // exit of this block, including the early return for missing names and the
                    // catch.
                    _Application.Interactive = false;

                    parameterWrapperList = new List<ParameterWrapper>();

                    variables = (Variables)solidEdgeDocument.Variables;
                    document_name = solidEdgeDocument.Name;
                    
                    List<MatchedParameterInfo> matchedParameters = new List<MatchedParameterInfo>();

                    for (int i = 0; i < nEquations; i++)
                    {
                        // Removes every double quote, so a name sent as "Width" in quotes becomes
                        // Width.
                        string name = System.Text.RegularExpressions.Regex.Replace(names[i], "\"", "");
                        string simpleName, documentName;
                        // Splits a possibly file-qualified name into the bare parameter name and a
                        // document name. An empty document name means the name carried no
                        // qualifier, which the occurrence search later treats as no match.
                        this._ParameterHandler.StripOfFileName(name, out simpleName, out documentName);
                        // A qualifier naming the active document itself is dropped, so the bare
                        // name is looked up here. A qualifier naming another file keeps the full
                        // name, and the occurrence search handles it when this lookup finds
                        // nothing.
                        if ((documentName != "") && (String.Compare(documentName, document_name, StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            name = simpleName;
                        }

                        // Values get the same quote stripping as names before the separator swap
                        // below.
                        string value = System.Text.RegularExpressions.Regex.Replace(values[i], "\"", "");

                        // Convert "." decimal separator to "," for German Windows if necessary
                        value = value.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                        ParameterWrapper wrapper = new ParameterWrapper(name, value);

                        // Searches the active document's variables for the name. When several
                        // variables match, only the first, Item(1) in the one-based COM
                        // collection, is kept, and its value is stored but not yet written.
                        varlist = (VariableList)variables.Query(name, null, null, true);
                        if (varlist.Count > 0)
                        {
                            matchedParameters.Add(new MatchedParameterInfo(varlist.Item(1), value));
                            wrapper.Matched = true;
                        }

                        parameterWrapperList.Add(wrapper);
                    }

                    bool error = false;
                    bool occurrenceFound = false;
                    List<SolidEdgeFramework.SolidEdgeDocument> occurrenceDocumentList = null;
                    List<object> parametersMatchedInOccurrences = null;
                    List<string> valueList = null;
                    List<SolidEdgeFramework.UnitsOfMeasure> unitsOfMeasureList = null;
                    StringBuilder warningsBuildString = new StringBuilder();

                    foreach (ParameterWrapper parameterWrapper in parameterWrapperList)
                    {
                        // Only names missing from the top-level document are searched further. A
                        // part or sheet-metal document has nowhere else to look, so its missing
                        // names become warnings directly.
                        if (!parameterWrapper.Matched)
                        {
                            occurrenceFound = false;

                            if (solidEdgeDocument.Type == SolidEdgeFramework.DocumentTypeConstants.igAssemblyDocument)
                            {
                                // The occurrence document list and the three parallel result lists
                                // are built once, on the first unmatched name, and reused for the
                                // rest of the loop.
                                if (occurrenceDocumentList == null)
                                {
                                    SolidEdgeAssembly.AssemblyDocument assemblyDoc = (SolidEdgeAssembly.AssemblyDocument)solidEdgeDocument;
                                    occurrenceDocumentList = new List<SolidEdgeFramework.SolidEdgeDocument>();
                                    unitsOfMeasureList = new List<SolidEdgeFramework.UnitsOfMeasure>();
                                    parametersMatchedInOccurrences = new List<object>();
                                    valueList = new List<string>();

                                    // Collects the documents of every occurrence and
                                    // sub-occurrence at any depth, so a qualifier can name a
                                    // document nested inside a subassembly.
                                    RetrieveOccurrenceDocuments(assemblyDoc.Occurrences, ref occurrenceDocumentList);
                                }
                                occurrenceFound = MatchParameterInOccurrences(parameterWrapper, occurrenceDocumentList, ref parametersMatchedInOccurrences, ref valueList, ref unitsOfMeasureList);
                            }

                            if (!occurrenceFound)
                            {
                                // The first missing name starts the warning with its marker text
                                // and sets the error flag; later missing names are appended
                                // separated by commas. Two missing names A and B therefore give
                                // the marker followed by A, B.
                                if (!error)
                                {
                                    warningsBuildString.Append("The_following_parameters_were_not_found_in_Solid_Edge_X#" + parameterWrapper.Name);
                                    error = true;
                                    retVal = 1;
                                }
                                else
                                {
                                    warningsBuildString.Append(", " + parameterWrapper.Name);
                                }
                            }
                        }
                    }

                    // Duplicate-name warnings for the incoming name list are added after the
                    // missing-name text, together with the file name of the top-level document.
                    CadInterface.IDuplicateParameterResolver resolver = new CadInterface.CADParameters.DuplicateParameterResolver();
                    warningsBuildString.Append(resolver.GetDuplicateNamesWarning(names, Path.GetFileName(GetTopLevelDocument(solidEdgeDocument).FullName)));

                    // Warnings end with two NUL characters, like the other message strings this
                    // handler hands back.
                    _lastWarnings = warningsBuildString.ToString() + '\0' + '\0';

                    // A single missing name stops the method before any value is written, so this
                    // call never leaves the document partly updated.
                    if (error)
                    {
                        _Application.Interactive = true;
                        return 1;
                    }

                    // Top-level matches are written first, with the active document's units of
                    // measure used to interpret each value.
                    foreach (MatchedParameterInfo parameter in matchedParameters)
                    {
                        _ParameterHandler.SetParameterValue(parameter.Parameter, parameter.Value, solidEdgeDocument.UnitsOfMeasure);
                    }

                    // This list stays null unless the document is an assembly with at least one
                    // name that needed the occurrence search.
                    if (parametersMatchedInOccurrences != null)
                    {
                        int parameterLength = parametersMatchedInOccurrences.Count;

                        for (int i = 0; i < parameterLength; i++)
                        {
                            // Index i refers to the same match in all three lists, because
                            // MatchParameterInOccurrences appends to them together. Each value is
                            // interpreted with the units of the occurrence document that owns the
                            // variable.
                            _ParameterHandler.SetParameterValue(parametersMatchedInOccurrences[i], valueList[i], unitsOfMeasureList[i]);
                        }
                    }
                }

                // Update the part/sheetmetal/assembly document
                if (solidEdgeDocument.Type == DocumentTypeConstants.igPartDocument)
                {
                    ((SolidEdgePart.PartDocument)solidEdgeDocument).Recompute();
                }
                else if (solidEdgeDocument.Type == DocumentTypeConstants.igAssemblyDocument)
                {
                    ((SolidEdgeAssembly.AssemblyDocument)solidEdgeDocument).UpdateAll();
                }
                else if (solidEdgeDocument.Type == DocumentTypeConstants.igSheetMetalDocument)
                {
                    ((SolidEdgePart.SheetMetalDocument)solidEdgeDocument).Recompute();
                }
                // Document types other than part, assembly and sheet metal get no recompute call
                // before 1 is returned.
                retVal = 1;
            }
            catch (System.Exception ex)
            {
                // An exception while matching, writing or recomputing is logged, reported as an
                // internal error, and the method returns 0. Values written before the exception
                // stay in the document.
                DebugMsgOutputer.writeExceptionToLogFile(ex);
                DebugMsgOutputer.writeExceptionToFile(ex, true);
                _lastError = "Internal_error";
                _lastErrorDetails = "An Exception occured in the LiveLink, the StackTrace has been saved to: " + _logOutputFolder + '\0' + '\0';
                _Application.Interactive = true;
                return 0;
            }

            _Application.Interactive = true;
            return retVal;
        }

        /// <summary>
        /// Resolves a file-qualified name against the occurrence documents. The document part must
        /// equal an occurrence document's name, ignoring case, and that document must hold a
        /// variable with the bare name. On success it appends the variable, value and units to the
        /// three parallel lists and returns true; an unqualified name or no hit returns false.
        /// </summary>
        private bool MatchParameterInOccurrences(ParameterWrapper parameterWrapper, List<SolidEdgeFramework.SolidEdgeDocument> occurrenceDocumentList, ref List<object> parametersMatchedInOccurrences, ref List<string> valueList, ref List<SolidEdgeFramework.UnitsOfMeasure> unitsOfMeasureList)
        {
            #region Match component parameters
            string paramName, partFileName;
            _ParameterHandler.StripOfFileName(parameterWrapper.Name, out paramName, out partFileName);
            if (partFileName == "")
            {
                return false;
            }

            // The list can hold the same document once per occurrence. The first document that
            // matches by name and also holds the variable wins, so each value is queued only once.
            foreach (SolidEdgeFramework.SolidEdgeDocument occurrenceDocument in occurrenceDocumentList)
            {
                if (string.Compare(partFileName, occurrenceDocument.Name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    Variables variables = (SolidEdgeFramework.Variables)occurrenceDocument.Variables;
                    VariableList varlist = (SolidEdgeFramework.VariableList)variables.Query(paramName, null, null, true);

                    if (varlist.Count > 0)
                    {
                        parametersMatchedInOccurrences.Add(varlist.Item(1));
                        valueList.Add(parameterWrapper.Value);
                        unitsOfMeasureList.Add(occurrenceDocument.UnitsOfMeasure);
                        return true;
                    }
                }
            }
            #endregion

            return false;
        }
        #endregion //end of setEquations

        #region getParameterInfo and related support methods
        /// <summary>
        /// Lists parameters of the active document as a flat sequence of strings, three per
        /// parameter in the order name, unit, value, so two parameters give six entries. A null
        /// name array asks for every parameter; otherwise only the listed names are looked up.
        /// Returns null when no document can be read or building the list throws.
        /// </summary>
        override public List<string> getParameterInfo(string[] inNames, ref string warning)
        {
            List<string> retVal = new List<string>();

            SolidEdgeDocument solidEdgeDocument;

            #region Verify SolidEdge document is in valid state

            try
            {
                solidEdgeDocument = (SolidEdgeDocument)_Application.ActiveDocument;
                if (solidEdgeDocument == null)
                {
                    _lastError = "No_document_open_in_Solid_Edge";
                    return null;
                }
            }
            catch (Exception)
            {
                // Any exception while reading the active document is treated the same as no
                // document being open.
                _lastError = "No_document_open_in_Solid_Edge";
                return null;
            }
            #endregion

            // The parameter handler is initialized on every call, before either retrieval overload
            // runs.
            _ParameterHandler.Initialize();

            List<CADParameterHandler.ParameterWrapper> parameterList;
            if (inNames == null)
            {
                parameterList = _ParameterHandler.RetrieveParameterInfoListForCurrentDoc();
            }
            else
            {
                parameterList = _ParameterHandler.RetrieveParameterInfoListForCurrentDoc(inNames, true);
            }
            
            // Interactive is turned off only while the result is built and turned back on at both
            // exits below; the retrieval above runs with it unchanged.
            _Application.Interactive = false;

            try
            {
                if (parameterList.Count != 0)
                {
                    foreach (CADParameterHandler.ParameterWrapper paramWrapper in parameterList)
                    {
                        retVal.Add(paramWrapper.Name);
                        retVal.Add(paramWrapper.Unit);
                        retVal.Add(paramWrapper.Value);
                    }
                }
            }
            catch (Exception ex)
            {

                DebugMsgOutputer.writeExceptionToFile(ex, false);
                DebugMsgOutputer.writeExceptionToLogFile(ex);
                _lastError = "Internal_error";
                _lastErrorDetails = "An Exception occured in the LiveLink, the StackTrace has been saved to: " + _logOutputFolder + '\0' + '\0';
                _Application.Interactive = true;
                return null;
            }

            _Application.Interactive = true;

            return retVal;
            
        }
        #endregion //end of getParameterInfo


        #region exportModel2  and related support methods
        /// <summary>
        /// Exports the active document's visible geometry and returns the paths written, always in
        /// pairs: a Parasolid .x_t file and a .txt descriptor for each export. The association map
        /// in assocFilename ties topology to labels; when it is empty, new associations are created
        /// instead of looked up. The Parasolid INI options are overridden while the export runs and
        /// restored on every exit after they were changed. Returns null for an invalid document or
        /// an exception, and returns the list with an error set when no body qualified.
        /// </summary>
        override public List<string> exportModel2(string assocFilename)
        {
            List<string> filenames = null;
            
            // Called before anything else, so the temporary names that GetTempFileName hands out
            // during this export start from the base class's reset state.
            base.ResetTempFileGeneration();
      
            SolidEdgeDocument solidEdgeDocument;

            #region Verify SolidEdge document is in valid state

            try
            {
               
                solidEdgeDocument = (SolidEdgeDocument)_Application.ActiveDocument;
                if (solidEdgeDocument == null)
                {
                    _lastError = "No_document_open_in_Solid_Edge";
                    return null;
                }
                
                if (solidEdgeDocument.InPlaceActivated)
                {
                    _lastError = "You_are_in_edit_mode_Please_switch_to_top-level_document";
                    return null;
                }
            }
            catch (Exception ex)
            {
                DebugMsgOutputer.writeExceptionToLogFile(ex);
                _lastError = "Internal_error";
                _lastErrorDetails = "An Exception occured in the LiveLink, the StackTrace has been saved to: " + _logOutputFolder + '\0' + '\0';
                return null;
            }
            #endregion

            // Declared outside the try together with the visibility lists, so that the catch can
            // restore both the saved INI values and the hidden items.
            ParasolidExportOptions currentParasolidExportOptions = new ParasolidExportOptions();
            // Becomes true once all visible occurrences and assembly bodies have been hidden. It
            // tells both the normal path and the catch that visibility must be restored.
            bool bComSet = false;
            List<SolidEdgeAssembly.Occurrence> visibleOccurrences = null;
            List<SolidEdgeAssembly.SubOccurrence> visibleSubOccurrences = null;
            List<SolidEdgeAssembly.AssemblyBody> visibleAssyBodies = null;
            List<SolidEdgeAssembly.SubassemblyBody> visibleSubAssyBodies = null;
            try
            {
                DateTime startTime = DateTime.Now;

                filenames = new List<string>();

                // output filenames
                StringBuilder strAssocGeomEntities = new StringBuilder(600);

                // numer of exported bodies
                int noOfExportedBodies = 0;

                // Interactive and screen updating stay off for the whole export while items are
                // hidden, shown and saved; every return below turns them back on.
                _Application.Interactive = false;
                _Application.ScreenUpdating = false;
               
                // create association map and allocate all the vsribles
                AssocGlobalMap assocGlobalMap = AssocHelper.GetAssocMap(assocFilename);
                // An empty map means no earlier export stored associations, so bodies get new
                // entries through AddBodyAssocMap instead of lookups.
                bool initializeAssocData = assocGlobalMap.IsEmpty();

                // Must run before any body is saved. It records the current INI values and then
                // writes the export settings.
                SetParasolidExportOptions(ref currentParasolidExportOptions, false);

                switch (solidEdgeDocument.Type)
                {
                    case DocumentTypeConstants.igPartDocument:
                    case DocumentTypeConstants.igSyncPartDocument:
                        // update temp topology of the model without model selection object
                        noOfExportedBodies = UpdateAndExportAssocPart(solidEdgeDocument, null, assocGlobalMap, null, null, strAssocGeomEntities, initializeAssocData, ref filenames);
                        // Zero means no visible model or construction body passed the type filter.
                        // No file pair was written, so the list returned is empty.
                        if (noOfExportedBodies == 0)
                        {
                             _lastError = "The_Solid_Edge_document_contains_no_geometry";
                             _Application.Interactive = true;
                            _Application.ScreenUpdating = true;
                            SetParasolidExportOptions(ref currentParasolidExportOptions, true);
                            return filenames;
                        }
                        break;
                    case DocumentTypeConstants.igAssemblyDocument:
                    case DocumentTypeConstants.igSyncAssemblyDocument:
                        AssemblyDocument assemblyDocument = (AssemblyDocument)solidEdgeDocument;
                        bComSet = false;

                        // Fills the four lists with visible top-level assembly bodies, visible
                        // leaf occurrences and sub-occurrences, and the visible subassembly bodies
                        // met along the way.
                        GetVisibleOccurrencesAndAssyBodies(assemblyDocument, out visibleOccurrences, out visibleSubOccurrences, out visibleAssyBodies, out visibleSubAssyBodies, true);
                        
                        // Everything is hidden before the first body export, because each assembly
                        // body is saved through a copy of the whole top-level document while only
                        // that body is made visible.
                        if (visibleAssyBodies.Count > 0)
                        {
                            // make sure the active document is activated
                            assemblyDocument.Activate();

                            // hide all of the occurrences
                            SetOccurrenceVisibility(visibleOccurrences, visibleSubOccurrences, false);

                            // hide all asm body assemblies
                            SetAssemblyBodyVisibility(visibleAssyBodies, visibleSubAssyBodies, false);

                            bComSet = true;

                            foreach (AssemblyBody body in visibleAssyBodies)
                            {
                                if (body != null)
                                {
                                    // A body is exported when it passes the type filter: a solid
                                    // when solids are on, a body with faces (level 2) when
                                    // surfaces are on, or an edge-only body (level 1) when curves
                                    // are on. A non-solid body with neither faces nor edges, level
                                    // 0, is never exported.
                                    if ((((Body)body.Body).IsSolid && m_ObjectTypeFilterSolids)
                                        || (GetBodySelectionLevel((Body)body.Body) == 2 && m_ObjectTypeFilterSurfaces)
                                        || (GetBodySelectionLevel((Body)body.Body) == 1 && m_ObjectTypeFilterCurves)
                                        )
                                    {
                                        UpdateAndExportAssocAssemblyBody(body, assocGlobalMap, strAssocGeomEntities, initializeAssocData, ref filenames);
                                        noOfExportedBodies++;
                                    }
                                }
                            }
                        }

                        // Subassembly bodies follow the same pattern; the hide step runs here only
                        // if the top-level body branch did not already do it.
                        if (visibleSubAssyBodies.Count > 0)
                        {
                            // make sure the active document is activated
                            assemblyDocument.Activate();

                            // hide all of the occurrences
                            if (!bComSet)
                            {
                                SetOccurrenceVisibility(visibleOccurrences, visibleSubOccurrences, false);

                                // hide all asm body assemblies
                                SetAssemblyBodyVisibility(visibleAssyBodies, visibleSubAssyBodies, false);

                                bComSet = true;
                            }

                            foreach (SubassemblyBody subBody in visibleSubAssyBodies)
                            {
                                if (subBody != null)
                                {
                                    if ((((Body)subBody.Body).IsSolid && m_ObjectTypeFilterSolids)
                                        || (GetBodySelectionLevel((Body)subBody.Body) == 2 && m_ObjectTypeFilterSurfaces)
                                        || (GetBodySelectionLevel((Body)subBody.Body) == 1 && m_ObjectTypeFilterCurves)
                                        )
                                    {
                                        UpdateAndExportAssocAssemblyBody(subBody, assocGlobalMap, strAssocGeomEntities, initializeAssocData, ref filenames);
                                        noOfExportedBodies++;
                                    }
                                }
                            }
                        }

                        // Only an occurrence with a body override triggers the hide step here, and
                        // bComSet makes that happen at most once per export.
                        foreach (SolidEdgeAssembly.Occurrence occurrence in visibleOccurrences)
                        {
                            if (occurrence.HasBodyOverride && !bComSet)
                            {
                                SetOccurrenceVisibility(visibleOccurrences, visibleSubOccurrences, false);

                                // hide all asm body assemblies
                                SetAssemblyBodyVisibility(visibleAssyBodies, visibleSubAssyBodies, false);

                                bComSet = true;
                            }
                            // The helper returns how many bodies it exported for this occurrence,
                            // and that number is added to the running count.
                            noOfExportedBodies += UpdateAndExportAssocOccurrence(occurrence, assocGlobalMap, strAssocGeomEntities, initializeAssocData, ref filenames);
                        }

                        foreach (SolidEdgeAssembly.SubOccurrence subOccurrence in visibleSubOccurrences)
                        {
                            if (subOccurrence.HasBodyOverride && !bComSet)
                            {
                                SetOccurrenceVisibility(visibleOccurrences, visibleSubOccurrences, false);

                                // hide all asm body assemblies
                                SetAssemblyBodyVisibility(visibleAssyBodies, visibleSubAssyBodies, false);

                                bComSet = true;
                            }

                            noOfExportedBodies += UpdateAndExportAssocSubOccurrence (subOccurrence, assocGlobalMap, strAssocGeomEntities, initializeAssocData, ref filenames);
                        }

                        // Visibility is restored only if it was changed, by making every collected
                        // item visible again. Every item in these lists was visible when it was
                        // collected.
                        if (bComSet)
                        {
                            SetOccurrenceVisibility(visibleOccurrences, visibleSubOccurrences, true);
                            SetAssemblyBodyVisibility(visibleAssyBodies, visibleSubAssyBodies, true);
                        }

                        // The count includes assembly bodies, subassembly bodies and the bodies
                        // reported by the occurrence helpers. By this point visibility has already
                        // been restored.
                        if (noOfExportedBodies == 0)
                        {
                            _lastError = "The_Solid_Edge_document_contains_no_geometry";
                            _Application.Interactive = true;
                            _Application.ScreenUpdating = true;
                            SetParasolidExportOptions(ref currentParasolidExportOptions, true);
                            return filenames;
                        }
                        
                        break;
                    case DocumentTypeConstants.igSheetMetalDocument:
                    case DocumentTypeConstants.igSyncSheetMetalDocument:
                        // Sheet-metal documents take the same path as parts, through
                        // UpdateAndExportAssocPart.
                        noOfExportedBodies = UpdateAndExportAssocPart(solidEdgeDocument, null, assocGlobalMap, null, null, strAssocGeomEntities, initializeAssocData, ref filenames);
                        if (noOfExportedBodies == 0)
                        {
                            _lastError = "The_Solid_Edge_document_contains_no_geometry";
                            _Application.Interactive = true;
                            _Application.ScreenUpdating = true;
                            SetParasolidExportOptions(ref currentParasolidExportOptions, true);
                            return filenames;
                        }
                        break;
                }

                // The user's INI values are written back before the association map is stored.
                SetParasolidExportOptions(ref currentParasolidExportOptions, true);

                // Writes the map, now holding any new or updated associations, back to the same
                // file, so the next export can look bodies up instead of initializing them.
                AssocHelper.StoreAssocMap(assocFilename, assocGlobalMap);

                // Timing is recorded only when the debug folder exists.
                if (Directory.Exists(debugFolder))
                {
                    SaveExportModelExecutionTime(startTime);
                }

                CopyToDebugDir(filenames);
            }
            catch (System.Exception ex)
            {

                DebugMsgOutputer.writeExceptionToFile(ex, true);
                DebugMsgOutputer.writeExceptionToLogFile(ex);
                _lastError = "Internal_error";
                _lastErrorDetails = "An Exception occured in the LiveLink, the StackTrace has been saved to: " + _logOutputFolder + '\0' + '\0';
                _Application.Interactive = true;
                _Application.ScreenUpdating = true;
                // The catch restores the INI values, the interface state and, if needed,
                // visibility, then returns null so the client gets no partial file list.
                SetParasolidExportOptions(ref currentParasolidExportOptions, true);
                if (bComSet)
                {
                    SetOccurrenceVisibility(visibleOccurrences, visibleSubOccurrences, true);
                    SetAssemblyBodyVisibility(visibleAssyBodies, visibleSubAssyBodies, true);
                }
                return null;
            }
            _Application.Interactive = true;
            _Application.ScreenUpdating = true;

            return filenames;
        }

        // Parameter 'needAllBodies' is not used.
        override public List<string> exportModel3(string cadIdsFile, int needAllBodies)
        {
            return exportModel2(cadIdsFile);
        }

        /// <summary>
        /// Appends one block per export to SE_exportmodel_times.txt in the debug folder: a
        /// separator, the active document's full name, and the elapsed time as a TimeSpan and as
        /// totals. For 1.5 s the totals read about 0.000417 hours, 0.025 minutes, 1.5 seconds and
        /// 1500 milliseconds.
        /// </summary>
        private void SaveExportModelExecutionTime(DateTime startTime)
        {
            TextWriter exportModelExecutionTimeTextFile = new StreamWriter(debugFolder + "\\SE_exportmodel_times.txt", true);

            exportModelExecutionTimeTextFile.WriteLine("-----------------------------");
            exportModelExecutionTimeTextFile.WriteLine("File: " + ((SolidEdgeDocument)_Application.ActiveDocument).FullName);

            DateTime stopTime = DateTime.Now;

            TimeSpan totalExecutionTimeTimeSpan = stopTime.Subtract(startTime);
            exportModelExecutionTimeTextFile.WriteLine("Elapsed: {0}", totalExecutionTimeTimeSpan);

            exportModelExecutionTimeTextFile.WriteLine("in hours       :" + totalExecutionTimeTimeSpan.TotalHours);
            exportModelExecutionTimeTextFile.WriteLine("in minutes     :" + totalExecutionTimeTimeSpan.TotalMinutes);
            exportModelExecutionTimeTextFile.WriteLine("in seconds     :" + totalExecutionTimeTimeSpan.TotalSeconds);
            exportModelExecutionTimeTextFile.WriteLine("in milliseconds:" + totalExecutionTimeTimeSpan.TotalMilliseconds);

            exportModelExecutionTimeTextFile.Close();
        }

        /// <summary>
        /// With reset false, reads the five export keys from the Options section into the holder,
        /// then writes the export settings: version 24.0, no construction solids, sheets or wires,
        /// and displayed parts on. With reset true, writes the held values back. Calls must come in
        /// that order with the same holder; a key that read back empty is restored as an empty
        /// string.
        /// </summary>
        private void SetParasolidExportOptions(ref ParasolidExportOptions currentParasolidExportOptions, bool reset)
        {
            if (!reset)
            {
                // retrieve current options
                const int iniOptionsStringLength = 100;
                int length = 0;
                StringBuilder stringBuilder = new StringBuilder(iniOptionsStringLength);
                length = (int)Win32.GetPrivateProfileString("Options", "Parasolid Version", "", stringBuilder, (uint)stringBuilder.Capacity, _ParasolidExportIniFilePath);
                // Only a non-empty result is stored, and the builder is emptied so that the next
                // key is read into a clean buffer.
                if (length > 0)
                {
                    currentParasolidExportOptions.ParasolidVersion = stringBuilder.ToString();
                    stringBuilder.Length = 0;
                }
                length = (int)Win32.GetPrivateProfileString("Options", "ExportConstructionSolids", "", stringBuilder, (uint)stringBuilder.Capacity, _ParasolidExportIniFilePath);
                if (length > 0)
                {
                    currentParasolidExportOptions.ExportConstructionSolids = stringBuilder.ToString();
                    stringBuilder.Length = 0;
                }
                length = (int)Win32.GetPrivateProfileString("Options", "ExportConstructionSheets", "", stringBuilder, (uint)stringBuilder.Capacity, _ParasolidExportIniFilePath);
                if (length > 0)
                {
                    currentParasolidExportOptions.ExportConstructionSheets = stringBuilder.ToString();
                    stringBuilder.Length = 0;
                }
                length = (int)Win32.GetPrivateProfileString("Options", "ExportConstructionWires", "", stringBuilder, (uint)stringBuilder.Capacity, _ParasolidExportIniFilePath);
                if (length > 0)
                {
                    currentParasolidExportOptions.ExportConstructionWires = stringBuilder.ToString();
                    stringBuilder.Length = 0;
                }

                length = (int)Win32.GetPrivateProfileString("Options", "ExportDisplayedParts", "", stringBuilder, (uint)stringBuilder.Capacity, _ParasolidExportIniFilePath);
                if (length > 0)
                {
                    currentParasolidExportOptions.ExportDisplayedParts = stringBuilder.ToString();
                    stringBuilder.Length = 0;
                }

                // set current options

                const int paraSolidVersion = 24;
                Win32.WritePrivateProfileString("Options", "Parasolid Version", paraSolidVersion + ".0", _ParasolidExportIniFilePath);
                Win32.WritePrivateProfileString("Options", "ExportConstructionSolids", "0", _ParasolidExportIniFilePath);
                Win32.WritePrivateProfileString("Options", "ExportConstructionSheets", "0", _ParasolidExportIniFilePath);
                Win32.WritePrivateProfileString("Options", "ExportConstructionWires", "0", _ParasolidExportIniFilePath);
                Win32.WritePrivateProfileString("Options", "ExportDisplayedParts", "1", _ParasolidExportIniFilePath);
            }
            else
            {
                // put back current options

                Win32.WritePrivateProfileString("Options", "Parasolid Version", currentParasolidExportOptions.ParasolidVersion, _ParasolidExportIniFilePath);
                Win32.WritePrivateProfileString("Options", "ExportConstructionSolids", currentParasolidExportOptions.ExportConstructionSolids, _ParasolidExportIniFilePath);
                Win32.WritePrivateProfileString("Options", "ExportConstructionSheets", currentParasolidExportOptions.ExportConstructionSheets, _ParasolidExportIniFilePath);
                Win32.WritePrivateProfileString("Options", "ExportConstructionWires", currentParasolidExportOptions.ExportConstructionWires, _ParasolidExportIniFilePath);
                Win32.WritePrivateProfileString("Options", "ExportDisplayedParts", currentParasolidExportOptions.ExportDisplayedParts, _ParasolidExportIniFilePath);
            }
        }

        /// <summary>
        /// Adds each occurrence's document and then, depth first, the documents of its
        /// sub-occurrences, so a parent document comes before its children. A document used by
        /// several occurrences is added once per use; a null collection adds nothing.
        /// </summary>
        internal static void RetrieveOccurrenceDocuments(SolidEdgeAssembly.Occurrences occurrences, ref List<SolidEdgeFramework.SolidEdgeDocument> occurrenceDocumentList)
        {
            if (occurrences == null)
            {
                return;
            }
            foreach (SolidEdgeAssembly.Occurrence occurrence in occurrences)
            {
                SolidEdgeFramework.SolidEdgeDocument doc = (SolidEdgeFramework.SolidEdgeDocument)occurrence.OccurrenceDocument;
                occurrenceDocumentList.Add(doc);
                RetrieveOccurrenceDocuments(occurrence.SubOccurrences, ref occurrenceDocumentList);
            }
        }

        /// <summary>
        /// The same walk for sub-occurrence collections, reached from the occurrence overload and
        /// from itself.
        /// </summary>
        private static void RetrieveOccurrenceDocuments(SolidEdgeAssembly.SubOccurrences subOccurrences, ref List<SolidEdgeFramework.SolidEdgeDocument> occurrenceDocumentList)
        {
            if (subOccurrences == null)
            {
                return;
            }
            foreach (SolidEdgeAssembly.SubOccurrence subOccurrence in subOccurrences)
            {
                SolidEdgeFramework.SolidEdgeDocument doc = (SolidEdgeFramework.SolidEdgeDocument)subOccurrence.SubOccurrenceDocument;
                occurrenceDocumentList.Add(doc);
                RetrieveOccurrenceDocuments(subOccurrence.SubOccurrences, ref occurrenceDocumentList);
            }
        }


        /// <summary>
        /// Collects the visible subassembly bodies of a top-level occurrence. It then records the
        /// occurrence as a leaf when it is not a subassembly, or otherwise descends into its
        /// visible sub-occurrences. A subassembly occurrence itself is never added to
        /// visibleOccurrences; only its visible leaves end up in visibleSubOccurrences.
        /// </summary>
        private void TraverseOccurence(SolidEdgeAssembly.Occurrence occurrence, ref List<SolidEdgeAssembly.Occurrence> visibleOccurrences, ref List<SolidEdgeAssembly.SubOccurrence> visibleSubOccurrences, ref List<SolidEdgeAssembly.SubassemblyBody> visibleSubAssyBodies)
        {
            // collect visible sub occurrence
            SolidEdgeAssembly.SubassemblyBodies subassemblyBodies = occurrence.SubassemblyBodies;
            if (subassemblyBodies != null && subassemblyBodies.Count > 0)
            {
                foreach (SolidEdgeAssembly.SubassemblyBody subassemblyBody in subassemblyBodies)
                {
                    if (subassemblyBody.Visible)
                    {
                        visibleSubAssyBodies.Add(subassemblyBody);
                    }
                }
            }

            if (!occurrence.Subassembly)
            {
                visibleOccurrences.Add(occurrence);
                return;
            }

            // follow down the tree(for sub assemblies only)
            SolidEdgeAssembly.SubOccurrences subOccurrences = occurrence.SubOccurrences;
            // A subassembly with no sub-occurrences contributes only its subassembly bodies.
            if (subOccurrences == null || subOccurrences.Count == 0)
                return;

            // A hidden sub-occurrence is skipped together with everything below it.
            foreach (SolidEdgeAssembly.SubOccurrence subOccurrence in subOccurrences)
            {
                if (subOccurrence.Visible)
                {
                    TraverseOccurence(subOccurrence, ref visibleSubOccurrences, ref visibleSubAssyBodies);
                }
            }
        }

        /// <summary>
        /// Recursive counterpart for sub-occurrences: it collects subassembly bodies first, then
        /// adds the sub-occurrence itself if it is a leaf, otherwise walks its visible children.
        /// </summary>
        private void TraverseOccurence(SolidEdgeAssembly.SubOccurrence subOccurrence, ref List<SolidEdgeAssembly.SubOccurrence> visibleSubOccurrences, ref List<SolidEdgeAssembly.SubassemblyBody> visibleSubAssyBodies, bool retrieveAssyBodies = true)
        {
            string strName = subOccurrence.Name;

            // collect visible sub occurrence
            SolidEdgeAssembly.SubassemblyBodies subassemblyBodies = subOccurrence.SubassemblyBodies;
            if (subassemblyBodies != null && subassemblyBodies.Count > 0)
            {
                foreach (SolidEdgeAssembly.SubassemblyBody body in subassemblyBodies)
                {
                    if (body.Visible)
                    {
                        visibleSubAssyBodies.Add(body);
                    }
                }
            }

            if (!subOccurrence.Subassembly)
            {
                visibleSubOccurrences.Add(subOccurrence);
                return;
            }
            
            // follow down the tree 
            SolidEdgeAssembly.SubOccurrences subOccurrences = subOccurrence.SubOccurrences;
            if (subOccurrences == null || subOccurrences.Count == 0)
                return;

            foreach (SolidEdgeAssembly.SubOccurrence subOcc in subOccurrences)
            {
                if (subOcc.Visible)
                {
                    TraverseOccurence(subOcc, ref visibleSubOccurrences, ref visibleSubAssyBodies);
                }
            }
        }

        /// <summary>
        /// Assigns four new lists at the start, even when the assembly has no occurrences, so
        /// callers can read Count without checking for null. Visible top-level assembly bodies are
        /// gathered first, then each visible top-level occurrence is walked.
        /// </summary>
        private void GetVisibleOccurrencesAndAssyBodies(SolidEdgeAssembly.AssemblyDocument assyDoc, out List<SolidEdgeAssembly.Occurrence> visibleComponents, out List<SolidEdgeAssembly.SubOccurrence> visibleSubComponents, out List<SolidEdgeAssembly.AssemblyBody> visibleAssyBodies, out List<SolidEdgeAssembly.SubassemblyBody> visibleSubAssyBodies, bool onlyVisbleParts = true)
        {
            // init out param
            visibleComponents = new List<SolidEdgeAssembly.Occurrence>();
            visibleSubComponents = new List<SolidEdgeAssembly.SubOccurrence>();
            visibleAssyBodies = new List<SolidEdgeAssembly.AssemblyBody>();
            visibleSubAssyBodies = new List<SolidEdgeAssembly.SubassemblyBody>();

            SolidEdgeAssembly.Occurrences occurrences = assyDoc.Occurrences;
            SolidEdgeAssembly.AssemblyBodies assemblyBodies = assyDoc.AssemblyBodies;

            // add visible assy bodies
            if (assemblyBodies != null && assemblyBodies.Count > 0)
            {
                foreach (SolidEdgeAssembly.AssemblyBody assemblyBody in assemblyBodies)
                {
                    if (assemblyBody.Visible)
                    {
                        visibleAssyBodies.Add(assemblyBody);
                    }
                }
            }

            // An assembly without occurrences still returns its visible assembly bodies.
            if (occurrences == null || occurrences.Count == 0)
                return;

            foreach (Occurrence occurrence in occurrences)
            {
                if (occurrence.Visible)
                {
                    TraverseOccurence(occurrence, ref visibleComponents, ref visibleSubComponents, ref visibleSubAssyBodies);
                }
            }
        }

        /// <summary>
        /// Exports one top-level assembly body. It looks up the body's association entry, records
        /// the body's topology, and saves the whole top-level document as a copy while only this
        /// body is shown. It relies on exportModel2 having hidden everything first, and hides the
        /// body again afterwards so the next one is exported alone.
        /// </summary>
        private void UpdateAndExportAssocAssemblyBody(SolidEdgeAssembly.AssemblyBody assemblyBody, AssocGlobalMap assocGlobalMap, StringBuilder strGeomAssocEntities, bool initialize, ref List<string> filenames)
        {
            SolidEdgeGeometry.Body geomBody = (SolidEdgeGeometry.Body)assemblyBody.Body;
            AssocBodyMap assocBodyMap = assocGlobalMap.getBodyAssocMap(geomBody);

            UpdateAssocBody(geomBody, assocBodyMap, assocGlobalMap, strGeomAssocEntities, initialize);

            // when exporting a single body to file it need to be set to visible, after export it is set back to
            // unvisible.
            assemblyBody.Visible = true;
            // No model object and no transform are passed, so SaveGeomAndTextFile saves the whole
            // document and writes Transform: None.
            SaveGeomAndTextFile(assocBodyMap.Label, (SolidEdgeFramework.SolidEdgeDocument)assemblyBody.TopLevelDocument, null, strGeomAssocEntities, null, null, ref filenames);
            assemblyBody.Visible = false;
        }

        /// <summary>
        /// The same steps for a body owned by a subassembly, saved through its top-level document.
        /// </summary>
        private void UpdateAndExportAssocAssemblyBody(SolidEdgeAssembly.SubassemblyBody subAssemblyBody, AssocGlobalMap assocGlobalMap, StringBuilder strGeomAssocEntities, bool initialize, ref List<string> filenames)
        {
            SolidEdgeGeometry.Body geomBody = (SolidEdgeGeometry.Body)subAssemblyBody.Body;
            AssocBodyMap assocBodyMap = assocGlobalMap.getBodyAssocMap(geomBody);

            UpdateAssocBody(geomBody, assocBodyMap, assocGlobalMap, strGeomAssocEntities, initialize);

            // when exporting a single body to file it need to be set to visible, after export it is set back to
            // unvisible.
            subAssemblyBody.Visible = true;
            SaveGeomAndTextFile(assocBodyMap.Label, (SolidEdgeFramework.SolidEdgeDocument)subAssemblyBody.TopLevelDocument, null, strGeomAssocEntities, null, null, ref filenames);
            subAssemblyBody.Visible = false;
        }

        /// <summary>
        /// Exports every visible body of a part or sheet-metal document, design models first and
        /// then construction models, and returns how many passed the type filter. Any other
        /// document type leaves both collections null here and returns 0. Each exported body
        /// produces one file pair through ExportBody.
        /// </summary>
        private int UpdateAndExportAssocPart(SolidEdgeFramework.SolidEdgeDocument SolidEdgeDocument, System.Array occurrencePersistenID, AssocGlobalMap  assocGlobalMap, SolidEdgeFramework.UnitsOfMeasure unitsOfMeasure, System.Array transform, StringBuilder strGeomAssocEntities, bool initialize, ref List<string> filenames)
        {
            int noOfExportedBodies = 0;

            SolidEdgePart.Models models = null;
            SolidEdgePart.Constructions constructions = null;

            if (SolidEdgeDocument.Type == DocumentTypeConstants.igPartDocument || SolidEdgeDocument.Type == DocumentTypeConstants.igSyncPartDocument)
            {
                SolidEdgePart.PartDocument partDocument = (SolidEdgePart.PartDocument)SolidEdgeDocument;
                models = partDocument.Models;
                constructions = partDocument.Constructions;
            }
            else if (SolidEdgeDocument.Type == DocumentTypeConstants.igSheetMetalDocument || SolidEdgeDocument.Type == DocumentTypeConstants.igSyncSheetMetalDocument)
            {
                SolidEdgePart.SheetMetalDocument sheetMetalDocument = (SolidEdgePart.SheetMetalDocument)SolidEdgeDocument;
                models = sheetMetalDocument.Models;
                constructions = sheetMetalDocument.Constructions;
            }
 
            if (models != null && models.Count > 0)
            {
                foreach (SolidEdgePart.Model model in models)
                {
                    SolidEdgeGeometry.Body geomBody = null;

                    // A model whose Body cannot be read is skipped instead of aborting the export.
                    try
                    {
                        geomBody = (SolidEdgeGeometry.Body)model.Body;
                    }
                    catch
                    {
                        continue;
                    }

                    // Hidden bodies are skipped even when they would pass the type filter.
                    if (geomBody != null && geomBody.Visible)
                    {
                        if ((geomBody.IsSolid && m_ObjectTypeFilterSolids)
                            || (GetModelSelectionLevel(model) == 2 && m_ObjectTypeFilterSurfaces)
                            || (GetModelSelectionLevel(model) == 1 && m_ObjectTypeFilterCurves)
                            )
                        {
                            ExportBody(geomBody, model, occurrencePersistenID, SolidEdgeDocument, assocGlobalMap, unitsOfMeasure, transform, strGeomAssocEntities, initialize, ref filenames);

                            noOfExportedBodies++;
                        }
                    }
                }
            }

            // Construction bodies get the same visibility and filter tests, so construction
            // surfaces count when the surface filter is on.
            if (constructions != null && constructions.Count > 0)
            {
                foreach (SolidEdgePart.ConstructionModel constructionModel in constructions)
                {
                    SolidEdgeGeometry.Body geomBody = null;

                    try
                    {
                        geomBody = (SolidEdgeGeometry.Body)constructionModel.Body;
                    }
                    catch
                    {
                        continue;
                    }

                    if (geomBody != null && geomBody.Visible)
                    {
                        if ((geomBody.IsSolid && m_ObjectTypeFilterSolids)
                            || (GetConstructionModelSelectionLevel(constructionModel) == 2 && m_ObjectTypeFilterSurfaces)
                            || (GetConstructionModelSelectionLevel(constructionModel) == 1 && m_ObjectTypeFilterCurves)
                            )
                        {
                            ExportBody(geomBody, constructionModel, occurrencePersistenID, SolidEdgeDocument, assocGlobalMap, unitsOfMeasure, transform, strGeomAssocEntities, initialize, ref filenames);
                            noOfExportedBodies++;
                        }
                    }
                }
            }

            return noOfExportedBodies;
        }

        /// <summary>
        /// Gets or creates the body's association entry, passing occurrencePersistenID to the map
        /// together with the body. It then appends the associated topology to the shared builder,
        /// and finally saves the body and its descriptor.
        /// </summary>
        private void ExportBody(SolidEdgeGeometry.Body geomBody, object modelObject, Array occurrencePersistenID, SolidEdgeFramework.SolidEdgeDocument document, AssocGlobalMap assocGlobalMap, SolidEdgeFramework.UnitsOfMeasure unitsOfMeasure, System.Array transform, StringBuilder strGeomAssocEntities, bool initialize, ref List<string> filenames)
        {
            AssocBodyMap assocBodyMap;

            // Do we have a valid body association?
            if (initialize == false)
            {
                // Lookup path, used when an earlier export left associations in the map.
                assocBodyMap = assocGlobalMap.getBodyAssocMap(geomBody, occurrencePersistenID);
            }
            else
            {
                // Initialization path: a new entry is added because the map started out empty.
                assocBodyMap = assocGlobalMap.AddBodyAssocMap(geomBody, occurrencePersistenID);
            }

            // Must come before the save, because SaveGeomAndTextFile writes whatever this appends
            // and then clears it.
            UpdateAssocBody(geomBody, assocBodyMap, assocGlobalMap, strGeomAssocEntities, initialize);
            SaveGeomAndTextFile(assocBodyMap.Label, document, modelObject, strGeomAssocEntities, unitsOfMeasure, transform, ref filenames);
        }

        /// <summary>
        /// Gives every top-level and subassembly body in the lists the same visibility;
        /// exportModel2 calls it with false before body export and with true after.
        /// </summary>
        private void  SetAssemblyBodyVisibility(List<SolidEdgeAssembly.AssemblyBody> assyBodies, List<SolidEdgeAssembly.SubassemblyBody> subAssyBodies, bool visible)
        {
            foreach (SolidEdgeAssembly.AssemblyBody body in assyBodies)
            {
                body.Visible = visible;
            }
            foreach (SolidEdgeAssembly.SubassemblyBody subBody in subAssyBodies)
            {
                subBody.Visible = visible;
            }
        }

        /// <summary>
        /// Same as the body version, for leaf occurrences and sub-occurrences.
        /// </summary>
        private void SetOccurrenceVisibility(List<SolidEdgeAssembly.Occurrence> occurrences, List<SolidEdgeAssembly.SubOccurrence> subOccurrences, bool visible)
        {
            foreach (SolidEdgeAssembly.Occurrence occurrence in occurrences)
            {
                occurrence.Visible = visible;
            }
            foreach (SolidEdgeAssembly.SubOccurrence subOccurrence in subOccurrences)
            {
                subOccurrence.Visible = visible;
            }
        }

        /// <summary>
        /// Writes one export pair: the geometry as a Parasolid .x_t file, and a text descriptor.
        /// The descriptor holds the version, unit, transform, instance label, the entities gathered
        /// in strGeomEntities and, when the document has a material name, material selection data.
        /// With no model object the whole document is saved as a copy; a Model or ConstructionModel
        /// saves only its own body.
        /// </summary>
        private void SaveGeomAndTextFile(int instanceIDLabel, SolidEdgeFramework.SolidEdgeDocument document, object modelObject, StringBuilder strGeomEntities, SolidEdgeFramework.UnitsOfMeasure unitsOfMeasure, System.Array transformMatrix, ref List<string> filenames)
        {
            string saveTempFilename = null;
            string saveTempTxtFilename = null;

            base.GetTempFileName(".x_t", out saveTempFilename, ".txt", out saveTempTxtFilename);

            // List filenames are always appended, they are then returned in the exportModel functions
            filenames.Add(saveTempFilename);
            // Both names are added before anything is written, so they appear in the result even
            // when saving the geometry fails.
            filenames.Add(saveTempTxtFilename);

            int selectionLevel = -1;

            if (File.Exists(saveTempFilename))
            { 
                File.Delete(saveTempFilename);
            }

            try
            {
                // body is null when we want to save the whole document.
                if (modelObject == null)
                {
                    // document can still be either a part or an assembly, this is up to the caller.
                    document.SaveCopyAs(saveTempFilename);
                }
                else
                {
                    // The object is tried as a Model first and then as a ConstructionModel; any
                    // other type saves nothing and leaves selectionLevel at -1.
                    SolidEdgePart.Model model = modelObject as SolidEdgePart.Model;

                    if (model != null)
                    {
                        model.SaveBody(saveTempFilename, Type.Missing, Type.Missing);
                        selectionLevel = GetModelSelectionLevel(model);
                    }
                    else
                    {
                        SolidEdgePart.ConstructionModel constructionModel = modelObject as SolidEdgePart.ConstructionModel;

                        if (constructionModel != null)
                        {
                            constructionModel.SaveBody(saveTempFilename, Type.Missing, Type.Missing);
                            selectionLevel = GetConstructionModelSelectionLevel(constructionModel);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failed save is logged with the target file name, and the descriptor below is
                // still written.
                DebugMsgOutputer.writeToFile("Exporting Parasolid file: " + saveTempFilename, false);
                DebugMsgOutputer.writeExceptionToFile(ex, true);
            }

            TextWriter tw = new StreamWriter(saveTempTxtFilename);

            //write version info
            tw.WriteLine("Version: 2");

            //write unit
            //Body unit is meter
            tw.WriteLine("LengthUnit: m");
            tw.WriteLine("CheckMissingPSIDs: true");

            //write transform info
            if (transformMatrix == null)
            {
                // Whole-document and assembly-body exports pass no matrix and get the literal
                // Transform: None line.
                tw.WriteLine("Transform: None");
            }
            else
            {
                tw.WriteLine(TransformMatrixToString(transformMatrix, unitsOfMeasure));
            }

            // all bodies associated with PSIDs shoud have the same instance id
            tw.WriteLine(string.Format("InstanceID: Obj{0}", instanceIDLabel));

            // Adds the entity lines that UpdateAssocBody appended for this body.
            tw.Write(strGeomEntities.ToString());

            // write selections
            object modelObj;

            switch (document.Type)
            {
                case DocumentTypeConstants.igPartDocument:
                case DocumentTypeConstants.igSyncPartDocument:
                    ((SolidEdgePart.PartDocument)document).GetGlobalParameter(PartGlobalConstants.igPartMaterialName, out modelObj);
                    break;
                case DocumentTypeConstants.igSheetMetalDocument:
                case DocumentTypeConstants.igSyncSheetMetalDocument:
                    ((SolidEdgePart.SheetMetalDocument)document).GetGlobalParameter(SheetMetalGlobalConstants.igSheetMetalMaterialName, out modelObj);
                    break;
                // An assembly document has no material name to read.
                case DocumentTypeConstants.igAssemblyDocument:
                case DocumentTypeConstants.igSyncAssemblyDocument:
                    modelObj = null;
                    break;
                // Every other document type is cast to PartDocument when reading the material.
                default:
                    ((SolidEdgePart.PartDocument)document).GetGlobalParameter(PartGlobalConstants.igPartMaterialName, out modelObj);
                    break;
            }  

            // Material data is written only for a non-empty material name, which leaves it out of
            // every assembly export.
            if (modelObj != null && ((String)modelObj != ""))
            {

                StringBuilder buf = new StringBuilder();
                MaterialSelections SE_sel = new MaterialSelections();
                EntityParsing entityParsing = new EntityParsing();

                // selectionLevel is 3, 2, 1 or 0 for a saved Model or ConstructionModel, and -1
                // for a whole-document save.
                buf.Append(SE_sel.GetMaterialSelection(selectionLevel, (string)modelObj, instanceIDLabel));

                // match vertex tag with body, otherwise we can't find vertice by tag in RENNETOR client
                buf.Append(entityParsing.BodyMinParsing(strGeomEntities));

                tw.Write(buf.ToString());
            }
            tw.Close();
            // Clearing the shared builder here keeps each descriptor limited to its own body's
            // entities.
            strGeomEntities.Length = 0;
        }

        /// <summary>
        /// Reads the construction model's body and classifies it with GetBodySelectionLevel.
        /// </summary>
        private static int GetConstructionModelSelectionLevel(SolidEdgePart.ConstructionModel constructionModel)
        {
            return GetBodySelectionLevel((SolidEdgeGeometry.Body)constructionModel.Body);
        }

        /// <summary>
        /// Reads the model's body and classifies it with GetBodySelectionLevel.
        /// </summary>
        private static int GetModelSelectionLevel(SolidEdgePart.Model model)
        {
            return GetBodySelectionLevel((SolidEdgeGeometry.Body)model.Body);
        }

        /// <summary>
        /// Classifies a body for the type filter and for material selection: 3 for a solid, 2 for a
        /// non-solid with at least one face, 1 for one with edges but no faces, 0 otherwise. A
        /// sheet with faces and edges is therefore 2, and a wire with only edges is 1.
        /// </summary>
        private static int GetBodySelectionLevel(SolidEdgeGeometry.Body body)
        {
            int selectionLevel = 0;

            if (body.IsSolid)
            {
                selectionLevel = 3;
            }
            else if (((SolidEdgeGeometry.Faces)body.get_Faces(SolidEdgeGeometry.FeatureTopologyQueryTypeConstants.igQueryAll)).Count != 0)
            {
                selectionLevel = 2;
            }
            else if (((SolidEdgeGeometry.Edges)body.get_Edges(SolidEdgeGeometry.FeatureTopologyQueryTypeConstants.igQueryAll)).Count != 0)
            {
                selectionLevel = 1;
            }

            return selectionLevel;
        }

        /// <summary>
        /// Turns a 16-element transform array into text: the first three rows, each as four
        /// comma-separated values, then the fixed last row 0,0,0,1. Elements are read at index i +
        /// 4*j, so row i collects elements i, i+4, i+8 and i+12; row 1, for example, reads 1, 5, 9
        /// and 13. The first three columns are written in invariant format, and the fourth is
        /// formatted through the document's distance units.
        /// </summary>
        private string TransformMatrixToString(System.Array transformMatrix, SolidEdgeFramework.UnitsOfMeasure unitsOfMeasure)
        {
            string str = "Transform: ";

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (j == 3)
                    {
                        double value = (double)transformMatrix.GetValue(i + 4 * j);
                        // A zero value in the fourth column is written as 0 without going through
                        // unit formatting.
                        if (value == 0)
                        {
                            str += "0,";
                        }
                        else
                        {
                            // FormatUnit renders the value in the document's distance unit with
                            // decimal precision.
                            string unitStr = (string)unitsOfMeasure.FormatUnit((int)SolidEdgeFramework.UnitTypeConstants.igUnitDistance, (double)transformMatrix.GetValue(i + 4 * j), SolidEdgeConstants.DistancePrecisionConstants.igUnitPrecisionDistanceDecimal);
                            // When the formatted text contains a space, everything from the last
                            // space onward is dropped, and commas then become dots, so the number
                            // reads the same on every locale.
                            int posSpace = unitStr.LastIndexOf(" ");
                            if (posSpace != -1)
                            {
                                unitStr = unitStr.Substring(0, posSpace);
                            }
                            unitStr = unitStr.Replace(",", ".");
                            str += unitStr;
                            str += ",";
                        }
                    }
                    else
                    {
                        // Invariant format keeps a dot as the decimal separator, so 0.5 stays 0.5
                        // even under a comma-decimal culture.
                        str += string.Format(_NumberFormat, "{0}", (double)transformMatrix.GetValue(i + 4 * j));
                        str += ",";
                    }
                }
            }

            // A trailing comma follows the twelfth value, so appending the last row directly
            // completes the 16 values.
            str += "0,0,0,1";

            return str;
        }


        /// <summary>
        /// Records a body's faces, edges and vertices in the association map, each kind only when
        /// the body has some and its association flag is on. Their entity lines are appended to the
        /// builder in that order. initializeAssocData and removedUnmatched are passed through
        /// unchanged to UpdateAssocEntity.
        /// </summary>
        private void UpdateAssocBody(SolidEdgeGeometry.Body geomBody, AssocBodyMap assocBodyMap, AssocGlobalMap assocGlobalMap, StringBuilder strAssocGeomEntities, bool initializeAssocData, bool removedUnmatched = true)
        {
            SolidEdgeGeometry.Faces faces = (SolidEdgeGeometry.Faces)geomBody.get_Faces(SolidEdgeGeometry.FeatureTopologyQueryTypeConstants.igQueryAll);
            if (faces.Count > 0 && _AssocFlagFaces)
            {
                UpdateAssocEntity(faces, SolidEdgeGeometry.GNTTypePropertyConstants.igGNTIdentifiableFace, assocBodyMap.Faces, assocGlobalMap, strAssocGeomEntities, initializeAssocData, removedUnmatched);
            }

            SolidEdgeGeometry.Edges edges = (SolidEdgeGeometry.Edges)geomBody.get_Edges(SolidEdgeGeometry.FeatureTopologyQueryTypeConstants.igQueryAll);
            if (edges.Count > 0 && _AssocFlagEdges)
            {
                UpdateAssocEntity(edges, SolidEdgeGeometry.GNTTypePropertyConstants.igGNTIdentifiableEdge, assocBodyMap.Edges, assocGlobalMap, strAssocGeomEntities, initializeAssocData, removedUnmatched);
            }

            // Vertices come from the Vertices property, while faces and edges are queried with
            // igQueryAll.
            SolidEdgeGeometry.Vertices vertices = (SolidEdgeGeometry.Vertices)geomBody.Vertices;
            if (vertices.Count > 0 && _AssocFlagVertices)
            {
                UpdateAssocEntity(vertices, SolidEdgeGeometry.GNTTypePropertyConstants.igGNTIdentifiableVertex, assocBodyMap.Vertices, assocGlobalMap, strAssocGeomEntities, initializeAssocData, removedUnmatched);
            }
        }
        #endregion //end of exportModel2

        #region getGeomUnit
        /// <summary>
        /// Reports the active document's length or angle unit as a short label for the given info
        /// type. While a document is edited in place, GetTopLevelDocument supplies the document
        /// whose units are read. A unit code without a case gives an empty string, and so does any
        /// exception, after logging.
        /// </summary>
        override public string getGeomUnit(int type)
        {
            string unitStr = string.Empty;

            try
            {
                // check if option not supported
                if (
                    (UnitInfoType)type != UnitInfoType.UNIT_INFO_TYPE_UNIT_INFO_TYPE_LENGTH &&
                    (UnitInfoType)type != UnitInfoType.UNIT_INFO_TYPE_UNIT_INFO_TYPE_ANGLE
                    )
                {
                    // For any other type the error fields are set; neither branch below matches,
                    // so the result stays empty.
                    _lastError = "Internal_error";
                    _lastErrorDetails = "Unsupported Unit Type.";
                    unitStr = string.Empty;
                }

                SolidEdgeFramework.SolidEdgeDocument solidEdgeDocument = (SolidEdgeFramework.SolidEdgeDocument)_Application.ActiveDocument;
                if (solidEdgeDocument.InPlaceActivated)
                {
                    solidEdgeDocument = GetTopLevelDocument(solidEdgeDocument);
                }

                if (solidEdgeDocument == null)
                {
                    _lastError = "No_document_open_in_Solid_Edge";
                    return null;
                }

                if ((UnitInfoType)type == UnitInfoType.UNIT_INFO_TYPE_UNIT_INFO_TYPE_LENGTH)
                {
                    // The distance unit code is mapped to a label; for example, a document whose
                    // code is 17 gets mm.
                    int lengthUnitType = solidEdgeDocument.UnitsOfMeasure.Item(SolidEdgeFramework.UnitTypeConstants.igUnitDistance).Units;

                    switch (lengthUnitType)
                    {
                        
                        case 17: // igMilliMeter
                            unitStr = "mm";
                            break;
                        case 16: // igCentiMeter
                            unitStr = "cm";
                            break;
                        case 15: // igMeter
                            unitStr = "m";
                            break;
                        case 0: // igInch
                            unitStr = "in";
                            break;
                        case 1: // igFoot
                            unitStr = "ft";
                            break;
                        case 19: // igNanometer
                            unitStr = "nm";
                            break;
                        case 18: // igKilometer
                            unitStr = "km";
                            break;
                        case 7: // igMile
                            unitStr = "mi";
                            break;
                        case 10: // igMil
                            unitStr = "mil";
                            break;
                        case 6: // igYard
                            unitStr = "yd";
                            break;
                        case 3:
                            unitStr = "ft"; // user
                            break;
                        case 2:
                            unitStr = "in";
                            break;
                        case 4:
                            unitStr = "in";
                            break;
                        case 5:
                            unitStr = "in";
                            break;
                        default:
                            unitStr = string.Empty;
                            break;
                    }
                }
                else if ((UnitInfoType)type == UnitInfoType.UNIT_INFO_TYPE_UNIT_INFO_TYPE_ANGLE)
                {
                    // The angle unit code is mapped the same way, and unlisted codes give an empty
                    // string.
                    int angleUnitType = solidEdgeDocument.UnitsOfMeasure.Item(SolidEdgeFramework.UnitTypeConstants.igUnitAngle).Units;

                    switch (angleUnitType)
                    {
                        case 1: // igDegrees
                            unitStr = "deg";
                            break;
                        case 0: // igRadians
                            unitStr = "rad";
                            break;
                        case 6: // igGradians
                            unitStr = "deg";
                            break;
                        default:
                            unitStr = string.Empty;
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {

                DebugMsgOutputer.writeExceptionToFile(ex, true);
                DebugMsgOutputer.writeExceptionToLogFile(ex);
                _lastError = "Internal_error";
                _lastErrorDetails = "An Exception occured in the LiveLink, the StackTrace has been saved to: " + _logOutputFolder + '\0' + '\0';
            }

            return unitStr;
        }

        #endregion //end of getGeomUnit

        #region openModel
        /// <summary>
        /// Opens a model file in Solid Edge. It first opens the file through Revision Manager and
        /// asks Solid Edge to open it only when that returns a document. Returns 1 when Solid Edge
        /// returns a document, otherwise 0 with an error set. The Revision Manager objects are
        /// released and Revision Manager is quit in the finally block, whatever happens.
        /// </summary>
        override public int openModel(string model)
        {
            int retVal = 0;

            RevisionManager.Document doc = null;
            SolidEdgeFramework.SolidEdgeDocument solidEdgeDocument = null;
            RevisionManager.Application revisionManagerApplication = null;

            if (model.Contains("?")==true) //this should only happen when the model test uses the test mode flag as used by the SW addin
            {
                model = model.Replace("?", "");
                // Stays on for later calls until close resets it.
                m_InTestMode = true;
            }

            // Sleeps 250 ms before, between and after the open steps, so a successful open spends
            // at least 750 ms sleeping.
            Thread.Sleep(_SleepTime);

            try
            {
                #region RevisionManager
                // use RevisionManager API to open locked file     
                revisionManagerApplication = new RevisionManager.ApplicationClass();
                if (revisionManagerApplication != null)
                {
                    doc = (RevisionManager.Document)revisionManagerApplication.Open(model, Type.Missing, Type.Missing);
                }
                #endregion //end of RevisionManager

                // Without a Revision Manager document, Solid Edge is not asked to open the file,
                // and the branch below reports a failed open.
                if (doc != null)
                {
                    Thread.Sleep(_SleepTime);

                    solidEdgeDocument = (SolidEdgeFramework.SolidEdgeDocument)_Application.Documents.Open(model);
                }
          
                if (solidEdgeDocument != null)
                {
                    retVal = 1;
                }
                else
                {
                    _lastError = "Internal_error";
                    _lastErrorDetails = "Failed to open document in Solid Edge." + '\0' + '\0';
                }
            }
            catch (System.Exception ex)
            {

                DebugMsgOutputer.writeExceptionToFile(ex, true);
                DebugMsgOutputer.writeExceptionToLogFile(ex);
                _lastError = "Internal_error";
                _lastErrorDetails = "An Exception occured in the LiveLink, the StackTrace has been saved to: " + _logOutputFolder + '\0' + '\0';
            }
            finally
            {

                #region RevisionManager
                if (doc != null)
                {
                    // ReleaseComObject drops the runtime wrapper's reference now instead of
                    // waiting for garbage collection.
                    Marshal.ReleaseComObject(doc);
                     
                    doc = null;
                }
                
                // make sure the RevisionManger Quit is called
                if (revisionManagerApplication != null)
                {
                    revisionManagerApplication.Quit();
                    Marshal.ReleaseComObject(revisionManagerApplication);
                    revisionManagerApplication = null;
                }  
                #endregion//end of RevisionManager
            }

            Thread.Sleep(_SleepTime);

            return retVal;
        }
        #endregion //end of openModel

        #region saveModel
        /// <summary>
        /// Saves the active document. When filename equals its full path exactly it saves in place;
        /// otherwise it deletes any file already at filename and saves there. The string comparison
        /// is ordinal and case-sensitive, so a path that differs only in letter case takes the
        /// SaveAs branch. Returns 1 on success and 0, with the error set, on any exception.
        /// </summary>
        override public int saveModel(string filename)
        {
            int retVal = 0;

            Thread.Sleep(_SleepTime);

            try
            {
                SolidEdgeFramework.SolidEdgeDocument solidEdgeDocument = (SolidEdgeFramework.SolidEdgeDocument)_Application.ActiveDocument;

                if (filename == solidEdgeDocument.FullName)
                {
                    solidEdgeDocument.Save ();
                }
                else
                {
                    FileInfo solidEdgeFile = new FileInfo(filename);
                    if (solidEdgeFile.Exists)
                    {
                        solidEdgeFile.Delete();
                    }
                    solidEdgeDocument.SaveAs(filename);
                }
                retVal = 1;
            }
            catch (System.Exception ex)
            {

                DebugMsgOutputer.writeExceptionToFile(ex, true);
                DebugMsgOutputer.writeExceptionToLogFile(ex);
                _lastError = "Internal_error";
                _lastErrorDetails = "An Exception occured in the LiveLink, the StackTrace has been saved to: " + _logOutputFolder + '\0' + '\0';
              
            }
            Thread.Sleep(_SleepTime);
           

            return retVal;
        }
        #endregion //end of saveModel

        #region close
        /// <summary>
        /// Closes every open document without saving, letting Solid Edge do idle processing before
        /// and after each close. Returns 1 once the loop completes, or 0 after logging the first
        /// exception; test mode is cleared either way.
        /// </summary>
        override public int close()
        {
            int retVal = 0;

            try
            {
                SolidEdgeFramework.SolidEdgeDocument solidEdgeDocument;

                //Must close all documents, not only the active one
                System.Collections.IEnumerator docEnumerator = _Application.Documents.GetEnumerator();
                while (docEnumerator.MoveNext())
                {
                    solidEdgeDocument = (SolidEdgeFramework.SolidEdgeDocument)docEnumerator.Current;
                    _Application.DoIdle();
                    solidEdgeDocument.Close(false); //false = don't save changes
                    _Application.DoIdle();
                }
                retVal = 1;
            }
            catch (System.Exception ex)
            {

                DebugMsgOutputer.writeExceptionToFile(ex, true);
                DebugMsgOutputer.writeExceptionToLogFile(ex);
                _lastError = "Internal_error";
                _lastErrorDetails = "An Exception occured in the LiveLink, the StackTrace has been saved to: " + _logOutputFolder + '\0' + '\0';
               
            }
            m_InTestMode = false;
            return retVal;
        }
        #endregion //end of close

        #region quit
        /// <summary>
        /// Closes all documents, without checking close's result, then quits Solid Edge.
        /// </summary>
        override public void quit()
        {
            close();
            _Application.Quit();
        }
        #endregion //end of quit

        #region queryFeatureType
        /// <summary>
        /// Answers two case-sensitive queries. fileName returns the active document's full path, or
        /// an empty string when none can be read; objectType returns the fixed text 12. Any other
        /// query returns an empty string.
        /// </summary>
        override public string queryFeatureType(string featStr)
        {
            string strType = string.Empty;

            // fileName----------------------check if the open Solid Edge document is saved
            if (string.Compare(featStr, "fileName", StringComparison.Ordinal) == 0)
            {
                try
                {
                    SolidEdgeFramework.SolidEdgeDocument solidEdgeDocument = (SolidEdgeFramework.SolidEdgeDocument)_Application.ActiveDocument;
                    if (solidEdgeDocument == null)
                    {
                        return string.Empty;
                    }

                    strType = solidEdgeDocument.FullName;
                }
                catch (Exception)
                {  
                    strType = string.Empty;
                }
            }   

            // objectType-----------------Solid Edge strucural analysis always supported.
            if (string.Compare(featStr, "objectType", StringComparison.Ordinal) == 0)
            {
                strType = "12";
            }      

            return strType;
        }
        #endregion //end of queryFeatureType

        #region selectDocument
        /// <summary>
        /// Activates the document the client names, using only document[0]. A match is either an
        /// exact full path or any full path that contains that text, so passing just a file name
        /// matches any open document whose path contains it. The active document is checked first
        /// and, if it matches, nothing is activated. Otherwise the first matching document in
        /// enumeration order is activated; the method returns 1 on a match and 0 with an error
        /// otherwise.
        /// </summary>
        override public int selectDocument(int arrayLength, string[] document)
        {
            int retVal = 0;

            // When the document is specified the document shall be activated.

            if (_Application.Documents.Count != 0)
            {
                SolidEdgeFramework.SolidEdgeDocument activeDocument = (SolidEdgeFramework.SolidEdgeDocument)_Application.ActiveDocument;

                if (document[0] == activeDocument.FullName || activeDocument.FullName.Contains(document[0]))
                {
                    retVal = 1;
                }
                else
                {
                    foreach (Object documentElem in _Application.Documents)
                    {
                        SolidEdgeFramework.SolidEdgeDocument doc = (SolidEdgeFramework.SolidEdgeDocument)documentElem;

                        if (doc.FullName == document[0] || doc.FullName.Contains(document[0]))
                        {
                            doc.Activate();

                            retVal = 1;
                            break;
                        }
                    }
                }

                // set optional error string if not successful
                if (retVal == 0)
                {
                    // the specified document is not open
                    _lastError = "The_specified_document_is_not_open_in_Solid_Edge";
                }
            }
            else
            {
                // no document open
                _lastError = "No_document_open_in_Solid_Edge";
            }

            return retVal;
        }
        #endregion //end of selectDocument

        #region getActiveDocument
        /// <summary>
        /// Returns the active document's full path, or its bare name in test mode, followed by two
        /// NUL characters. With no document open it returns an empty string and sets the error.
        /// </summary>
        override public string getActiveDocument(int oneWindow)
        {
            string strActiveDocument = "";

            if (_Application.Documents.Count != 0)
            {
                SolidEdgeFramework.SolidEdgeDocument document = (SolidEdgeFramework.SolidEdgeDocument)_Application.ActiveDocument;

                if (!m_InTestMode)
                {
                    strActiveDocument = strActiveDocument + document.FullName + '\0' + '\0';
                }
                else  //This only happens when the model test suite is used to execute the model, do not want file paths here otherwise that model cannot be tested on other machines!
                {
                    strActiveDocument = strActiveDocument + document.Name + '\0' + '\0';     
                }
            }
            else
            {
                // no document open
                _lastError = "No_document_open_in_Solid_Edge";
            }

            return strActiveDocument;
        }
        #endregion //end of getActiveDocument

      #endregion //end of Implementation of the BidirectionalBase abstract methods

    #endregion
  }

}
