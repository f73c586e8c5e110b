/*
 * Acts as the Inventor side of a bidirectional link. A remote caller reaches it through a
 * named-pipe service that the constructor starts, and asks it to export geometry, read and write
 * parameters, open, save and close models, and choose the active document, table member and
 * representations. Most calls forward to the automation interface, read its out status, and report
 * failure by setting the inherited _lastError and _lastErrorDetails. Results go back as lists, or
 * as strings joined with '§' or with '\0' and ended with '\0\0'. The static Inventor application
 * and the test-mode flag are shared by every method; a '?' in a path given to openModel switches
 * document lookups to display names until a close succeeds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Rennetor.Bidirectional.Base;
using Rennetor.CadInterface.CADParameters;
using Rennetor.CadInterface.Selections;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;

namespace Rennetor.CadInterface
{
    /// <summary>
    /// Implements the abstract operations of BidirectionalBase for Inventor, and each override
    /// reads the document that is active at call time instead of keeping one.
    /// </summary>
    internal class BidirectionalHandler : BidirectionalBase
    {
        /// <summary>
        /// Failure texts are stored in _lastError as underscore-joined words; this one is shared by
        /// ApplyRepresentations and ReportSelectionFailure.
        /// </summary>
        private const string RepresentationsNotFound = "One_or_more_of_the_specified_representations_could_not_be_found_in_the_Inventor_document";
        private const string NoDocumentOpen = "No_document_open_in_Inventor";

        private readonly ApplicationsHandling applicationsHandling;
        private AutomationInterface m_automationInterface;
        /// <summary>
        /// Static, so every handler instance and the static helpers share one application, and
        /// constructing a second handler replaces it.
        /// </summary>
        public static Inventor.Application m_inventorApplication;
        internal OneWindowHandling oneWindowHandling;

        public ParameterUI ParameterUi { get; private set; }

        public SelectionUI selectionUI { get; private set; }

        private ILogHandler LogHandler { get; set; }

        /// <summary>
        /// Object-type filter flags start out all on, and setObjectTypeFilter overwrites them from
        /// a bit mask.
        /// </summary>
        public bool m_ObjectTypeFilterPoints = true;
        public bool m_ObjectTypeFilterCurves = true;
        public bool m_ObjectTypeFilterSurfaces = true;
        public bool m_ObjectTypeFilterSolids = true;
        /// <summary>
        /// Target of the exception log written by exportModel3; the write is skipped when either
        /// value is null or the folder does not exist.
        /// </summary>
        public string _debugFolder = "C:\\RennetorTemp";
        public string _debugFileName = "Inventor_debug_output.txt";

        /// <summary>
        /// Static flag set by openModel when the path contains '?', and cleared only by a
        /// successful close; while it is set, document names come from DisplayName even for saved
        /// documents.
        /// </summary>
        private static bool m_InTestMode = false;

        /// <summary>
        /// Order matters here. The root directory is resolved first because both handling objects
        /// take its full path, and the locale is set from Inventor's language code before the UI
        /// objects are built. The bidirectional service starts last, once every object a request
        /// could reach exists.
        /// </summary>
        public BidirectionalHandler(Inventor.Application inventorApplication, AutomationInterface automationInterface, string addInCLSIDString, object addin, ILogHandler logHandler)
        {
            LogHandler = logHandler;
            m_inventorApplication = inventorApplication;
            m_automationInterface = automationInterface;
            DirectoryInfo rootDirectory = GetRENNETORRoot();
            LocalizationHelper.SetLocale(CultureInfo.GetCultureInfo(m_inventorApplication.LanguageCode));
            ParameterUi = new ParameterUI(m_inventorApplication, addInCLSIDString, addin);
            oneWindowHandling = new OneWindowHandling(m_inventorApplication, addInCLSIDString, ParameterUi, rootDirectory.FullName, LogHandler, m_inventorApplication.FileUIEvents);
            applicationsHandling = new ApplicationsHandling(m_inventorApplication, addInCLSIDString, ParameterUi, rootDirectory.FullName, LogHandler);
            // The instance is not kept; only its constructor runs, with the log handler.
            new Associativity.SaveGeometryToSatAndTxt(LogHandler);
            StartBidirectionalService("net.pipe://pipe/com.rennetor.bidirectional.llinv.52a", "llinv", false);
        }

        /// <summary>
        /// Walks up from the folder holding this assembly until it reaches a directory that has
        /// both a "plugins" and a "lib" subfolder, and returns that directory.
        /// </summary>
        internal static DirectoryInfo GetRENNETORRoot()
        {
            Assembly assembly = Assembly.GetAssembly(typeof(BidirectionalHandler));
            if (assembly == null)
                return null;

            FileInfo assemblyFile = new FileInfo(assembly.Location);
            try
            {
                DirectoryInfo directory = assemblyFile.Directory;
                bool hasPlugins = false;
                bool hasLib = false;
                while (true)
                {
                    foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                    {
                        if (subDirectory.Name.CompareTo("plugins") == 0)
                            hasPlugins = true;
                        else if (subDirectory.Name.CompareTo("lib") == 0)
                            hasLib = true;
                    }
                    if (hasPlugins && hasLib)
                        return directory;
                    // Past the drive root Parent is null, so the next GetDirectories call throws
                    // and the catch below rethrows the failure with the assembly location.
                    directory = directory.Parent;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Could not find root directory from " + assembly.Location, ex);
            }
        }

        /// <summary>
        /// Installs the caller's parameter list handler, then refreshes the parameter UI state with
        /// false as the first flag.
        /// </summary>
        public void SetActiveParameterListHandler(object activeParameterListHandler)
        {
            ParameterUi.ParameterHandler.SetActiveParameterListHandler(activeParameterListHandler);
            ParameterUi.SetState(false, true);
        }

        public object GetParameterListHandler()
        {
            return ParameterUi.ParameterHandler;
        }

        /// <summary>
        /// Passes the version flag to the parameter UI as its first state argument.
        /// </summary>
        public void InitializeParameterSelection(bool isHighestLiveLinkVerison)
        {
            ParameterUi.SetState(isHighestLiveLinkVerison, true);
        }

        /// <summary>
        /// Exports the active document's geometry. The automation interface writes one string whose
        /// parts are separated by '§', and each part becomes one list entry. Every failure returns
        /// an empty list and leaves the reason in _lastError. The error fields and temp-file
        /// generation are reset first so that state from a previous call does not carry into this
        /// one.
        /// </summary>
        public override List<string> exportModel3(string cadIdsFile, int needAllBodies)
        {
            _lastError = "";
            _lastErrorDetails = "";
            ResetTempFileGeneration();
            List<string> result = new List<string>();
            string geometry = "";
            int status;

            if (m_inventorApplication.ActiveDocument == null)
            {
                _lastError = NoDocumentOpen;
                return result;
            }

            try
            {
                // needAllBodies is passed through unchanged, while exportModel2 always passes 1
                // here.
                m_automationInterface.AnalyzeGeometry(out geometry, out status, cadIdsFile, needAllBodies);
            }
            catch (Exception ex)
            {
                _lastError = "Internal_Error";
                // The details end in '\0\0', like the other detail messages in this class.
                _lastErrorDetails = "Unsupported geometry detected.\0\0";
                try
                {
                    // The debug write is best-effort: its own exceptions are swallowed, so the
                    // caller still gets the empty list and the error set above.
                    if (_debugFolder != null && _debugFileName != null && Directory.Exists(_debugFolder))
                    {
                        File.AppendAllText(_debugFolder + "\\" + _debugFileName,
                            DateTime.Now.ToLongDateString() + "," + DateTime.Now.ToLongTimeString() + ": " + ex + " " + ex.StackTrace + "\r\n");
                    }
                }
                catch (Exception)
                {
                }
                return result;
            }

            if (geometry == "")
            {
                _lastError = "The_Inventor_document_contains_no_geometry";
                return result;
            }

            // Example: "a§b§c" yields three entries, and a trailing '§' would add an empty last
            // entry.
            result.AddRange(geometry.Split('§'));
            return result;
        }

        /// <summary>
        /// Returns a flat list of triples (name, unit, value), one triple per parameter, so entry
        /// 3k is a name and entry 3k+1 is its unit. With inNames null the overload without names
        /// supplies the parameters; otherwise only the named ones are looked up. No open document
        /// gives null, while an exception gives whatever list was built so far.
        /// </summary>
        public override List<string> getParameterInfo(string[] inNames, ref string warning)
        {
            List<string> info = new List<string>();
            try
            {
                Inventor._Document document = m_inventorApplication.ActiveDocument;
                if (document == null)
                {
                    _lastError = NoDocumentOpen;
                    return null;
                }

                List<CADParameterHandler.ParameterWrapper> parameters = inNames == null
                    ? ParameterUi.ParameterHandler.RetrieveParameterInfoListForCurrentDoc()
                    : ParameterUi.ParameterHandler.RetrieveParameterInfoListForCurrentDoc(inNames, true);

                if (parameters.Count != 0)
                {
                    foreach (CADParameterHandler.ParameterWrapper parameter in parameters)
                    {
                        info.Add(parameter.Name);
                        // The unit "ul" is sent as an empty string, and any other unit passes
                        // through unchanged.
                        info.Add(parameter.Unit == "ul" ? "" : parameter.Unit);
                        info.Add(parameter.Value);
                    }
                }
                else if (inNames == null)
                {
                    warning = "No_parameters_have_been_selected";
                }
            }
            catch (Exception)
            {
            }
            return info;
        }

        public override void setAssocFlags(int assocFlags)
        {
        }

        /// <summary>
        /// Decodes the low four bits: 1 for points, 2 for curves, 4 for surfaces and 8 for solids.
        /// Example: 5 (binary 0101) turns points and surfaces on and curves and solids off, and
        /// higher bits are ignored.
        /// </summary>
        public override void setObjectTypeFilter(int objectTypeFilterFlag)
        {
            try
            {
                m_ObjectTypeFilterPoints = (objectTypeFilterFlag & 1) > 0;
                m_ObjectTypeFilterCurves = (objectTypeFilterFlag & 2) > 0;
                m_ObjectTypeFilterSurfaces = (objectTypeFilterFlag & 4) > 0;
                m_ObjectTypeFilterSolids = (objectTypeFilterFlag & 8) > 0;
            }
            catch (Exception)
            {
                _lastError = "Internal_error";
                _lastErrorDetails = "An Exception occured in the LiveLink\0\0";
            }
        }

        /// <summary>
        /// Does the same geometry export as exportModel3 with all bodies requested. It does not
        /// reset the error fields or temp files, and it does not catch exceptions from the
        /// automation call.
        /// </summary>
        public override List<string> exportModel2(string assocFilename)
        {
            List<string> result = new List<string>();
            string geometry = "";
            int status;

            if (m_inventorApplication.ActiveDocument == null)
            {
                _lastError = NoDocumentOpen;
                return result;
            }

            m_automationInterface.AnalyzeGeometry(out geometry, out status, assocFilename, 1);
            if (geometry == "")
            {
                _lastError = "The_Inventor_document_contains_no_geometry";
                return result;
            }

            result.AddRange(geometry.Split('§'));
            return result;
        }

        /// <summary>
        /// Stores the warning with the '\0\0' terminator used for messages, so an empty argument
        /// yields the terminator alone.
        /// </summary>
        public void setLastWarnings(string lastWarning)
        {
            _lastWarnings = lastWarning + "\0\0";
        }

        /// <summary>
        /// Sends the first nEquations names and values to the automation interface, each set joined
        /// with '§', so names and values must each hold at least that many entries. Example: names
        /// {"d0","d1"} and values {"10 mm","5 mm"} with nEquations 2 become "d0§d1" and "10 mm§5
        /// mm". Returns 1 on success and 0 on failure.
        /// </summary>
        public override int setEquations(int nEquations, string[] names, string[] values)
        {
            if (m_inventorApplication.ActiveDocument == null)
            {
                _lastError = NoDocumentOpen;
                return 0;
            }

            // Zero equations counts as success without calling Inventor, and the warnings are
            // reset to the bare terminator.
            if (nEquations == 0)
            {
                setLastWarnings("");
                return 1;
            }

            string joinedNames = string.Join("§", names, 0, nEquations);
            string joinedValues = string.Join("§", values, 0, nEquations);
            int status;
            m_automationInterface.UpdateEquation(joinedNames, joinedValues, out status);
            // Statuses 0 and 3 both count as success, and any other status is a failure.
            if (status == 0 || status == 3)
                return 1;

            _lastError = "Updating_parameters_failed";
            return 0;
        }

        /// <summary>
        /// Asks the automation interface for the unit of the given type; a nonzero status yields ""
        /// and records the error.
        /// </summary>
        public override string getGeomUnit(int type)
        {
            string unit;
            int status;
            m_automationInterface.getGeomunit(type, out unit, out status);
            if (status != 0)
            {
                _lastError = "Internal_error";
                _lastErrorDetails = "Getting_geometry_unit_failed\0\0";
                return "";
            }
            return unit;
        }

        /// <summary>
        /// Every '?' is stripped from the path and the shared test mode is switched on before
        /// opening. It stays on across later calls until close succeeds. Example: "Box?.ipt" opens
        /// "Box.ipt" in test mode.
        /// </summary>
        public override int openModel(string model)
        {
            if (model.Contains("?"))
            {
                model = model.Replace("?", "");
                m_InTestMode = true;
            }

            int status;
            m_automationInterface.OpenModel(model, 0, out status);
            if (status != 0)
            {
                _lastError = "Internal_error";
                _lastErrorDetails = "Open_model_failed\0\0";
                return 0;
            }
            return 1;
        }

        public override int saveModel(string filename)
        {
            int status;
            m_automationInterface.SaveModel(filename, out status);
            if (status != 0)
            {
                _lastError = "Internal_error";
                _lastErrorDetails = "Save_model_failed\0\0";
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Test mode is cleared only when the close reports success, so a failed close leaves it
        /// set.
        /// </summary>
        public override int close()
        {
            int status;
            m_automationInterface.Close(out status);
            if (status != 0)
            {
                _lastError = "Internal_error";
                _lastErrorDetails = "Close_failed\0\0";
                return 0;
            }
            m_InTestMode = false;
            return 1;
        }

        /// <summary>
        /// Has no return value, so a failed quit shows only through _lastError and
        /// _lastErrorDetails.
        /// </summary>
        public override void quit()
        {
            int status;
            m_automationInterface.Quit(out status);
            if (status != 0)
            {
                _lastError = "Internal_error";
                _lastErrorDetails = "Application.Quit()_failed\0\0";
            }
        }

        /// <summary>
        /// Answers two fixed queries: "objectType" always returns "12", and "fileName" returns the
        /// active document's full path, or "" when no document is open. Any other query returns "".
        /// </summary>
        public override string queryFeatureType(string featStr)
        {
            switch (featStr)
            {
                case "objectType":
                    return "12";
                case "fileName":
                    Inventor._Document document = m_inventorApplication.ActiveDocument;
                    return document == null ? "" : document.FullFileName;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Activates the requested document, table member and representations. document[0] names
        /// the document, document[1] names the iPart or iAssembly member with a single space
        /// meaning none, and the whole array is handed to checkAndSetActiveRepresentations. Returns
        /// 1 on success, or 0 with _lastError set.
        /// </summary>
        public override int selectDocument(int arrayLength, string[] document)
        {
            _lastError = "";
            _lastErrorDetails = "";
            int result = 0;
            RepresentationUtils representationUtils = new RepresentationUtils();
            Inventor.RepresentationsManager manager = null;

            Inventor._Document activeDocument = m_inventorApplication.ActiveDocument;
            if (activeDocument == null)
            {
                _lastError = NoDocumentOpen;
                return result;
            }

            string activeName = GetDocumentName(activeDocument);

            // A name matches when it is equal ignoring case or contains the requested name in
            // lower case. Example: a request for "box.ipt" matches an active document whose full
            // name ends in "Box.ipt".
            if (string.Equals(document[0], activeName, StringComparison.CurrentCultureIgnoreCase) || activeName.ToLower().Contains(document[0].ToLower()))
            {
                switch (activeDocument.DocumentType)
                {
                    case Inventor.DocumentTypeEnum.kAssemblyDocumentObject:
                        {
                            Inventor.AssemblyDocument assembly = activeDocument as Inventor.AssemblyDocument;
                            manager = assembly.ComponentDefinition.RepresentationsManager;
                            Inventor.iAssemblyFactory factory = assembly.ComponentDefinition.iAssemblyFactory;
                            if (factory != null)
                            {
                                Inventor.iAssemblyTableRow defaultRow;
                                // Only on this active-document path is the DefaultRow read
                                // guarded; if it throws, the call fails with the Excel message
                                // before anything is changed.
                                try
                                {
                                    defaultRow = factory.DefaultRow;
                                }
                                catch (Exception)
                                {
                                    _lastError = "Changing_table_record_requires_that_Excel_is_installed";
                                    return 0;
                                }
                                // blankSelectsDefault is false here, so a blank member name finds
                                // no row and the call falls through to the zero-result handling
                                // below.
                                result = SelectAssemblyMember(factory, defaultRow, false, representationUtils, manager, document);
                            }
                            else if (document[1] == " ")
                            {
                                result = ApplyRepresentations(representationUtils, manager, document);
                            }
                            break;
                        }
                    case Inventor.DocumentTypeEnum.kPartDocumentObject:
                        {
                            Inventor.PartDocument part = activeDocument as Inventor.PartDocument;
                            Inventor.iPartFactory factory = part.ComponentDefinition.iPartFactory;
                            manager = part.ComponentDefinition.RepresentationsManager;
                            if (factory != null)
                            {
                                Inventor.iPartTableRow defaultRow;
                                try
                                {
                                    defaultRow = factory.DefaultRow;
                                }
                                catch (Exception)
                                {
                                    _lastError = "Changing_table_record_requires_that_Excel_is_installed";
                                    return 0;
                                }
                                result = SelectPartMember(factory, defaultRow, false, representationUtils, manager, document);
                            }
                            else if (document[1] == " ")
                            {
                                result = ApplyRepresentations(representationUtils, manager, document);
                            }
                            break;
                        }
                }

                // A zero result with a member name goes to ReportSelectionFailure. A zero result
                // with a blank member retries with representations alone; this covers the factory
                // case above and document types other than part or assembly, where manager stays
                // null.
                if (result == 0 && document[1] != " ")
                    ReportSelectionFailure(representationUtils, manager, document);
                else if (result == 0)
                    result = ApplyRepresentations(representationUtils, manager, document);
            }
            else
            {
                // The requested name differs from the active document, so it is looked up among
                // all open documents and activated before its member and representations are set.
                Inventor._Document otherDocument = GetDocumentFromFileName(document[0]);
                if (otherDocument == null)
                {
                    _lastError = "The_specified_document_is_not_open_in_Inventor";
                    return result;
                }

                otherDocument.Activate();
                switch (otherDocument.DocumentType)
                {
                    case Inventor.DocumentTypeEnum.kAssemblyDocumentObject:
                        {
                            Inventor.AssemblyDocument assembly = otherDocument as Inventor.AssemblyDocument;
                            manager = assembly.ComponentDefinition.RepresentationsManager;
                            Inventor.iAssemblyFactory factory = assembly.ComponentDefinition.iAssemblyFactory;
                            // Here blankSelectsDefault is true, so a blank member keeps the
                            // current default row and only the representations are applied.
                            if (factory != null)
                                result = SelectAssemblyMember(factory, factory.DefaultRow, true, representationUtils, manager, document);
                            else if (document[1] == " ")
                                result = ApplyRepresentations(representationUtils, manager, document);
                            break;
                        }
                    case Inventor.DocumentTypeEnum.kPartDocumentObject:
                        {
                            Inventor.PartDocument part = otherDocument as Inventor.PartDocument;
                            manager = part.ComponentDefinition.RepresentationsManager;
                            Inventor.iPartFactory factory = part.ComponentDefinition.iPartFactory;
                            if (factory != null)
                                result = SelectPartMember(factory, factory.DefaultRow, true, representationUtils, manager, document);
                            else if (document[1] == " ")
                                result = ApplyRepresentations(representationUtils, manager, document);
                            break;
                        }
                }

                // Any zero result on this path goes to ReportSelectionFailure, whether the member
                // name is blank or not.
                if (result == 0)
                    ReportSelectionFailure(representationUtils, manager, document);
            }
            return result;
        }

        /// <summary>
        /// Selects the member whose MemberName equals document[1], then applies the
        /// representations. If that member is already the default row, or the name is blank and
        /// blankSelectsDefault is true, the table is left unchanged; otherwise the first matching
        /// row becomes the default. No match returns 0 without touching the representations.
        /// </summary>
        private int SelectAssemblyMember(Inventor.iAssemblyFactory factory, Inventor.iAssemblyTableRow defaultRow, bool blankSelectsDefault, RepresentationUtils representationUtils, Inventor.RepresentationsManager manager, string[] document)
        {
            if (document[1] == defaultRow.MemberName || (blankSelectsDefault && document[1] == " "))
                return ApplyRepresentations(representationUtils, manager, document);

            foreach (Inventor.iAssemblyTableRow row in factory.TableRows)
            {
                if (row.MemberName == document[1])
                {
                    factory.DefaultRow = row;
                    return ApplyRepresentations(representationUtils, manager, document);
                }
            }
            return 0;
        }

        /// <summary>
        /// Part counterpart of SelectAssemblyMember, using the same matching rules over iPart table
        /// rows.
        /// </summary>
        private int SelectPartMember(Inventor.iPartFactory factory, Inventor.iPartTableRow defaultRow, bool blankSelectsDefault, RepresentationUtils representationUtils, Inventor.RepresentationsManager manager, string[] document)
        {
            if (document[1] == defaultRow.MemberName || (blankSelectsDefault && document[1] == " "))
                return ApplyRepresentations(representationUtils, manager, document);

            foreach (Inventor.iPartTableRow row in factory.TableRows)
            {
                if (row.MemberName == document[1])
                {
                    factory.DefaultRow = row;
                    return ApplyRepresentations(representationUtils, manager, document);
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 when checkAndSetActiveRepresentations reports success, and 0 with the
        /// not-found error otherwise.
        /// </summary>
        private int ApplyRepresentations(RepresentationUtils representationUtils, Inventor.RepresentationsManager manager, string[] document)
        {
            if (representationUtils.checkAndSetActiveRepresentations(manager, document))
                return 1;

            _lastError = RepresentationsNotFound;
            return 0;
        }

        /// <summary>
        /// Tells which part of a failed selection went wrong by trying the representations once
        /// more: if they succeed, the table record is reported as missing. The check itself
        /// activates the representations as a side effect.
        /// </summary>
        private void ReportSelectionFailure(RepresentationUtils representationUtils, Inventor.RepresentationsManager manager, string[] document)
        {
            if (representationUtils.checkAndSetActiveRepresentations(manager, document))
                _lastError = "The_specified_table_record_can_not_be_found_in_the_Inventor_document";
            else
                _lastError = RepresentationsNotFound;
        }

        /// <summary>
        /// Returns the full file name, or a name built from DisplayName for unsaved documents and
        /// in test mode. When the display name contains ".ipt" or ".iam", it is cut three
        /// characters after its last dot, so "Box.ipt:2" becomes "Box.ipt".
        /// </summary>
        private string GetDocumentName(Inventor._Document document)
        {
            string name = document.FullFileName;
            if (name == "" || m_InTestMode)
            {
                string displayName = document.DisplayName;
                string lowerDisplayName = displayName.ToLower();
                if (lowerDisplayName.Contains(".ipt") || lowerDisplayName.Contains(".iam"))
                    name = displayName.Substring(0, displayName.LastIndexOf(".") + 4);
                else
                    name = displayName;
            }
            return name;
        }

        /// <summary>
        /// Returns the first open document whose name equals fileName ignoring case or contains it
        /// in lower case, or null if none does. Unlike GetDocumentName, it compares against the
        /// untrimmed DisplayName for unsaved documents and in test mode.
        /// </summary>
        private Inventor._Document GetDocumentFromFileName(string fileName)
        {
            foreach (Inventor._Document document in m_inventorApplication.Documents)
            {
                string name = document.FullFileName;
                if (name == "" || m_InTestMode)
                    name = document.DisplayName;

                if (string.Equals(fileName, name, StringComparison.CurrentCultureIgnoreCase) || name.ToLower().Contains(fileName.ToLower()))
                    return document;
            }
            return null;
        }

        /// <summary>
        /// Describes the document as '\0'-separated fields: name, table member (a space when there
        /// is none), and the design view, positional and level-of-detail representation names,
        /// ended by '\0\0'. Example: an unsaved part "Box.ipt" without a factory gives "Box.ipt\0
        /// \0V\0P\0L\0\0", where V, P and L are the active representation names.
        /// </summary>
        public override string getActiveDocument(int oneWindow)
        {
            _lastError = "";
            Inventor._Document document = m_inventorApplication.ActiveDocument;
            // With oneWindow 1, the document named by the one-window handling replaces the active
            // one and is activated; if it is not open, the call fails even when another document
            // is active.
            if (oneWindow == 1)
            {
                document = GetDocumentFromFileName(oneWindowHandling.GetModelingDocumentName());
                if (document != null)
                    document.Activate();
            }

            if (document == null)
            {
                _lastError = NoDocumentOpen;
                return null;
            }

            string result = GetDocumentName(document) + "\0";

            // Other document types get only the name and its trailing '\0', without member,
            // representations or terminator.
            switch (document.DocumentType)
            {
                case Inventor.DocumentTypeEnum.kAssemblyDocumentObject:
                    {
                        Inventor.AssemblyDocument assembly = document as Inventor.AssemblyDocument;
                        string representations = DescribeRepresentations(assembly.ComponentDefinition.RepresentationsManager);
                        Inventor.iAssemblyFactory factory = assembly.ComponentDefinition.iAssemblyFactory;
                        // A factory whose default row has an empty member name is reported the
                        // same way as no factory, as a single space.
                        string memberName = factory != null ? factory.DefaultRow.MemberName : "";
                        result += (memberName != "" ? memberName : " ") + "\0" + representations + "\0\0";
                        break;
                    }
                case Inventor.DocumentTypeEnum.kPartDocumentObject:
                    {
                        Inventor.PartDocument part = document as Inventor.PartDocument;
                        string representations = DescribeRepresentations(part.ComponentDefinition.RepresentationsManager);
                        Inventor.iPartFactory factory = part.ComponentDefinition.iPartFactory;
                        string memberName = factory != null ? factory.DefaultRow.MemberName : "";
                        result += (memberName != "" ? memberName : " ") + "\0" + representations + "\0\0";
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Returns the three active representation names joined by '\0'. A single space stands in
        /// for a null manager, a missing representation or an empty name, so the field count stays
        /// at three.
        /// </summary>
        private static string DescribeRepresentations(Inventor.RepresentationsManager manager)
        {
            string designView = " ";
            string positional = " ";
            string levelOfDetail = " ";
            if (manager != null)
            {
                if (manager.ActiveDesignViewRepresentation != null && manager.ActiveDesignViewRepresentation.Name != "")
                    designView = manager.ActiveDesignViewRepresentation.Name;
                if (manager.ActivePositionalRepresentation != null && manager.ActivePositionalRepresentation.Name != "")
                    positional = manager.ActivePositionalRepresentation.Name;
                if (manager.ActiveLevelOfDetailRepresentation != null && manager.ActiveLevelOfDetailRepresentation.Name != "")
                    levelOfDetail = manager.ActiveLevelOfDetailRepresentation.Name;
            }
            return designView + "\0" + positional + "\0" + levelOfDetail;
        }
    }
}
