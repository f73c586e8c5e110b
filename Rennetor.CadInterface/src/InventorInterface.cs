using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;
using System.Reflection;
using System.Diagnostics;
using Rennetor.CadInterface;
using Rennetor.CadInterface.Selections;
using Rennetor.CadInterface.Associativity;
using Rennetor.CadInterface.CADParameters;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;


namespace Rennetor.CadInterface
{
    /// <summary>
    /// The GUID given in this attribute is also read back at run time in Activate and handed to
    /// BidirectionalHandler as "{GUID}", so the attribute value and the add-in's registration have
    /// to stay the same.
    /// </summary>
    [GuidAttribute("0A38C980-AE2A-4366-B9A2-84EEB8748351")]
    public class InventorInterface : Inventor.ApplicationAddInServer, Rennetor.CadInterface.AutomationInterface, IParameterVersionHandler
    {
        /// <summary>
        /// Set in Activate and released in Deactivate. Every export, parameter and document method
        /// goes through it to reach the active document.
        /// </summary>
        Inventor.Application m_inventorApplication;
        /// <summary>
        /// Numbers bodies that have no association label. AnalyzeGeometry resets it to 0 and
        /// OutputBody pre-increments it, so the first unlabeled body gets id 1.
        /// </summary>
        int bodycounter;
        /// <summary>
        /// Static, so it is shared by all instances and stays set until SetHiddenBodiesToTransfer
        /// replaces it. When it is non-null and the named environment below is active, each body
        /// helper sends only the bodies in this set and skips the usual visibility rules.
        /// </summary>
        private static HashSet<Inventor.SurfaceBody> HiddenBodiesToTransfer = null; //When opening the OW window some bodies should be transfered to rennetor which is normally not True hence the filter.

        /// <summary>
        /// Set by RequestReciprocalAutomationConnection, cleared in Deactivate, and called
        /// late-bound by ModelIsBeingExported. It stays null when no matching add-in was found, and
        /// then the export notifications are skipped.
        /// </summary>
        public object OneWindowAutomation { get; set; } //Object reference to the 5.x Addin

        private List<byte[]> m_lstContextKeys = new List<byte[]>();
        private List<byte[]> m_lstRefIds = new List<byte[]>();
        private List<int> m_lstTransIds = new List<int>();
        private Dictionary<int, byte[]> m_dictRefIds = new Dictionary<int, byte[]>();
        private List<string> m_FileNames = new List<string>();

        /// <summary>
        /// Created once in Activate. It supplies the solid and surface type filters used by every
        /// body helper, receives warning text from the parameter updates, and owns the service host
        /// that Deactivate closes.
        /// </summary>
        BidirectionalHandler m_bidirectionalHandler;

        /// <summary>
        /// Compared with the active environment's InternalName in all four body helpers. Only while
        /// this environment is active does a non-null HiddenBodiesToTransfer replace the normal
        /// visibility filtering.
        /// </summary>
        private static string RennetorMultiphysicsAnalyzeEnvironmentInternalName = "RENNETOR Multiphysics:Environment";

        /// <summary>
        /// The resolver is registered in the constructor, before Activate runs, so that any later
        /// load of the "Util" assembly in this AppDomain goes through
        /// CurrentDomain_AssemblyResolve.
        /// </summary>
        public InventorInterface()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        /// <summary>
        /// Handles only requests for the assembly named "Util". For any other name, on a version or
        /// token mismatch, or on any exception, it returns null, and the runtime then reports the
        /// load as failed.
        /// </summary>
        Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            var requestedAssemblyName = new AssemblyName(args.Name);
            if (requestedAssemblyName.Name == "Util")
            {
                Trace.WriteLine("Requesting: " + args.Name);
                try
                {
                    //Only accept this version, and only with the specified key.
                    AssemblyName req = new AssemblyName(args.Name);
                    // The requested version has to equal this add-in's own full four-part assembly
                    // version. A request for any other version is refused.
                    AssemblyName currentAssembly =
                        System.Reflection.Assembly.GetExecutingAssembly().GetName();
                    // The token check removes everything in the full name before "PublicKeyToken",
                    // strips the "PublicKeyToken=" prefix and compares the rest with the fixed
                    // token string. If the name has no token at all, IndexOf returns -1, Remove
                    // throws, and the catch below returns null.
                    if (req.Version != currentAssembly.Version || 
                        req.FullName.Remove(0, req.FullName.IndexOf("PublicKeyToken")).Trim().Replace("PublicKeyToken=", "") != "4a6a0623eb377241")
                        return null;

                    // The DLL is loaded from the fixed "bin\win64" subfolder of the root that
                    // BidirectionalHandler reports, not from the add-in's own folder.
                    string path = System.IO.Path.Combine(BidirectionalHandler.GetRENNETORRoot().FullName, "bin\\win64\\Util.dll");

                    Trace.WriteLine(string.Format("{0} is loaded from {1}", requestedAssemblyName.Name, path));
                    // LoadFrom loads by path, so the file found under the root is the one used
                    // even if the probing paths hold another copy.
                    return Assembly.LoadFrom(path);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
            // Null tells the runtime this handler has nothing for the request, so normal
            // resolution failure follows.
            return null;
        }

        #region ApplicationAddInServer Members

        /// <summary>
        /// Activates this add-in for a particular user session.
        /// </summary>
        /// <param name="addInSiteObject">
        /// <see cref="Inventor.ApplicationAddInSite"/> object that provides access to
        /// this add-in's environment.
        /// </param>
        /// <param name="firstTime">
        /// <b>true</b> if the add-in is loading for the first time; otherwise <b>false</b>.
        /// </param>
        public void Activate(Inventor.ApplicationAddInSite addInSiteObject, bool firstTime)
        {
            // Failures anywhere in activation are only shown to the user in a message box. If the
            // handler was not created, m_bidirectionalHandler stays null, and the members that use
            // it will fail later.
            try
            {
                // Stored before anything else, because the add-in scan and the handler both need
                // the application object.
                m_inventorApplication = addInSiteObject.Application;

                try
                {
                    // Get current AssemblyVersion of this .NET add-in and convert
                    // the value from [Major].[Minor].[Build].[Revision](x.x.x.x) 
                    // to [Major].[Minor].[Build](x.x.x) because the Inventor's 
                    // automation interface does not expose the [Revision] field.
                    Version thisAssemblyVersion = new Version(
                        Assembly.GetExecutingAssembly().GetName().Version.Major,
                        Assembly.GetExecutingAssembly().GetName().Version.Minor,
                        Assembly.GetExecutingAssembly().GetName().Version.Build);
                    
                    // Get the other RENNETOR add-ins and checks them in the for-each loop.
                    foreach (Inventor.ApplicationAddIn addIn in m_inventorApplication.ApplicationAddIns)
                    {
                        // Other add-ins are matched by the start of their display name. A match
                        // whose file version (major.minor.build) is lower than this assembly's is
                        // set not to load automatically, for example a found 3.1.9 against this
                        // 3.2.1. An equal or higher version is left alone. A failure in this scan
                        // is only traced and activation goes on.
                        if (addIn.DisplayName.StartsWith("One Window for Inventor"))
                        {
                            // Convert the FileVersion of the found add-in to Version.
                            Version currentAddInVersion = new Version(
                                        FileVersionInfo.GetVersionInfo(addIn.Location).FileMajorPart,
                                        FileVersionInfo.GetVersionInfo(addIn.Location).FileMinorPart,
                                        FileVersionInfo.GetVersionInfo(addIn.Location).FileBuildPart);
                            
                            // Stop loading the found add-in automatically only if its version is lower than
                            // this add-in's version.
                            if (currentAddInVersion < thisAssemblyVersion)
                                addIn.LoadAutomatically = false;
                        }
                    }
                }
                catch (Exception exceptLocalhost)
                {
                    Trace.WriteLine(exceptLocalhost.ToString());
                }

                // Reads this class's own GuidAttribute and wraps its value in braces to form the
                // client id string that the handler expects.
                Attribute attr = Attribute.GetCustomAttribute(typeof(InventorInterface), typeof(GuidAttribute));
                GuidAttribute gAttr = (GuidAttribute)attr;
                string guid = "{" + gAttr.Value + "}";

                // The instance is passed twice, once as the automation interface and once as the
                // parameter version handler, and logging goes to Trace. The handler keeps these
                // references for the rest of the session.
                m_bidirectionalHandler = new BidirectionalHandler(m_inventorApplication, this, guid, this, new LogHandler { logToTrace = true });
            }
            catch ( Exception ex)
            {
                // Shows the full exception text to the user; the add-in stays loaded, only partly
                // initialised.
                MessageBox.Show(ex.ToString());
            }


        }

        /// <summary>
        /// Deactivates this add-in.
        /// </summary>
        /// <remarks>
        /// A host application calls this method when the add-in is unloaded.
        /// This can occur when:
        /// <para>-the host application quits.</para>
        /// <para>-the user manually unloads the add-in.</para>
        /// <para>-the application environment (the tab that's displayed on the ribbon) containing
        /// the user interface elements for this add-in are dismissed.</para>
        /// <para>This method is your add-in's opportunity to clean up after itself. Release
        /// all references to host application objects and event handlers here.  If you fail to
        /// do this, the host application will remain in memory.
        /// </para>
        /// </remarks>
        public void Deactivate()
        {
            // Dropping the automation reference first means no export notification can reach the
            // other add-in while shutdown is in progress.
            OneWindowAutomation = null;

            try
            {
                // The handler may be null if Activate failed, so closing its service host is
                // guarded, and any exception while closing is ignored so that the COM release
                // below still runs.
                if (m_bidirectionalHandler != null)
                {
                    m_bidirectionalHandler.CloseServiceHost();                    
                }
            }
            catch (Exception ex)
            {            }

            // Release the Inventor Application object since we don't need it anymore.
	        Marshal.ReleaseComObject(m_inventorApplication);
            // After release the field is nulled, so any later call on this instance that touches
            // the application will throw.
            m_inventorApplication = null;

            // Wait and run the garbage collector to make sure the Inventor.EXE process is closed.
            System.GC.WaitForPendingFinalizers();
            // Waiting for pending finalizers before collecting lets finalizers of COM wrappers run
            // so their references to Inventor are dropped.
            System.GC.Collect();
        }

        /// <summary>
        /// Required by the add-in server interface; the body is empty, so a command id passed here
        /// has no effect.
        /// </summary>
        public void ExecuteCommand(int commandID)
        {
            // Note:this method is now obsolete, you should use the 
            // ControlDefinition functionality for implementing commands.
        }

        /// <summary>
        /// This property provides access to your add-in's user interface and enables the add-in
        /// to be more dynamic when its commands are used. For example, Inventor calls get_Automation and passes
        /// the return value as the Arguments parameter when ButtonDefinition_OnExecute is fired. 
        /// </summary>
        /// <remarks>
        /// The value of this property is available to all button definitions created by the add-in.
        /// If there is a possibility that more than one button will be clicked at one time, you may need to
        /// use lock statements to provide exclusive access to the automation interface object to ensure that
        /// the correct information is returned.  An alternative would be to create one automation interface object
        /// per command, which would require more coding but would allow concurrent access to the objects.
        /// </remarks>
        public object Automation
        {
            // This property is provided to allow the add-in to expose an API of its own to other 
            // programs. Typically, this  would be done by implementing the add-in's API
            // interface with a class and returning that class object through this property.
            get { return new AddinWrapper(this); }
        }
        #endregion

        #region AutomationInterface Members

        /// <summary>
        /// Required by the automation interface; it does nothing with the parameter.
        /// </summary>
        public void Execute(string param)
        {
        }

        /// <summary>
        /// Exports the active document and returns the output file list joined with "§" in
        /// filenamestr. strAssocFilename is both read, for association data saved earlier, and
        /// written with the new data. needAllBodies == 1 allows that file to be empty. The return
        /// value is 0; status is 1 only when there is no active document and is otherwise set to 0
        /// at the end.
        /// </summary>
        public long AnalyzeGeometry(out string filenamestr, out int status, string strAssocFilename, int needAllBodies)
        {
            // Indicate to any 5.x Plugin that the Model is about to be exported.
            ModelIsBeingExported(true);

            // Cleared at the start so the no-document return below hands back an empty list. Note
            // that the closing notification with false is sent only on the normal path at the end.
            filenamestr = "";
            Inventor._Document doc = m_inventorApplication.ActiveDocument;
            if (doc == null)
            {
                status = 1;
                return 0;
            }

            // Context data from the model tree.
            GeomContextDataDictionary cadAssocDictionary = new GeomContextDataDictionary();
            GeomContextDataDictionary previouslySavedAssocDictionary = new GeomContextDataDictionary();

            // With needAllBodies == 1 an empty association file means nothing was saved, so the
            // previous dictionary stays empty. Otherwise the file is always parsed.
            // FileInfo.Length throws FileNotFoundException when the file is missing, so the file
            // has to exist in both cases.
            if (needAllBodies == 1)
            {
                var infoL = new FileInfo(strAssocFilename);
                if (infoL.Length != 0)
                    previouslySavedAssocDictionary = SerializeDeserialize.GetContextDataDictionary(strAssocFilename);
            }
            else
                previouslySavedAssocDictionary = SerializeDeserialize.GetContextDataDictionary(strAssocFilename);

            // Data from UpdateEquation().
            AssocGlobalMap assocGlobalMap = new AssocGlobalMap();

            // When bodies are not all needed and no earlier dictionary exists, the global map is
            // read from the file without a length check. In every other case an empty file leaves
            // the default map in place.
            if (needAllBodies != 1 && previouslySavedAssocDictionary.Count == 0)
                assocGlobalMap = AssocHelper.GetAssocMap(strAssocFilename);
            else
            {
                var info = new FileInfo(strAssocFilename);
                if (info.Length != 0)
                    assocGlobalMap = AssocHelper.GetAssocMap(strAssocFilename);
            }
            
            AssocAttribTranslator assocAttribTranslator = null;
            // The translator is tried only for a fresh start: no next body label in the map and no
            // earlier dictionary. It is kept only when it reports a highest label other than 0,
            // which then seeds nextBodyLabel; otherwise it is set back to null and the attribute
            // lookups in the Add helpers are skipped.
            if (assocGlobalMap.nextBodyLabel == 0 && previouslySavedAssocDictionary.Count == 0)
            {
                assocAttribTranslator = AssocAttribTranslator.TryCreateAssocAttribTranslator(doc);
                if (assocAttribTranslator != null)
                {
                    assocGlobalMap.nextBodyLabel = assocAttribTranslator.GetHighestLabel();
                    if (assocGlobalMap.nextBodyLabel == 0)
                        assocAttribTranslator = null;
                }
            }

            // GetTempPath returns a path ending in a separator, so direct concatenation gives a
            // folder path. That path is used as a file-name prefix, and OutputBody appends
            // "_<id>.txt" and "_<id>.sat" to it.
            String sRennetorLiveLinkTempDirRoot = System.IO.Path.GetTempPath();
            var tempDir = sRennetorLiveLinkTempDirRoot + "rennetor_inventor";

            List<string> filenames = new List<string>();
            string statusText = m_inventorApplication.StatusBarText;
            Inventor.Transaction trans = null;
            
            //When outputing the faces and edges that comprise a given solid, the outputed map 
            //within CAD was using the Spanish coma (decimal coma) instead of the English one
            //(decimal period) and outputing a properly formatted map.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");

            // Reset for each export so unlabeled bodies are numbered from 1 again. The culture set
            // just above makes numbers in the written files use a period as decimal separator
            // whatever the user's regional settings.
            this.bodycounter = 0;

            try
            {
                // Opens a reference-key context on the document before the transfer. The analyze
                // methods below create or load the context id they actually use for keys.
                doc.ReferenceKeyManager.CreateKeyContext();
                m_inventorApplication.StatusBarText = "Synchronizing with RENNETOR Multiphysics";

                // User interaction stays disabled for the whole transfer. The finally block turns
                // it back on and restores the saved status bar text even when analysis throws.
                m_inventorApplication.UserInterfaceManager.UserInteractionDisabled = true;

                // Open transaction to enable correct memory handling during the transfer of the geometry.
                trans = m_inventorApplication.TransactionManager._StartUnidentifiedTransaction();

                // Clears CADAssocHelper's body numbering so numbers from an earlier export do not
                // carry into this one.
                CADAssocHelper.ResetBodyNumberCounter();

                // Check if active document is Part or Assembly
                switch (doc.DocumentType)
                {
                    // cadAssocDictionary is passed by ref because both analyze methods replace it
                    // with a rebuilt dictionary. The finally block then saves whichever dictionary
                    // the variable holds at that point.
                    case Inventor.DocumentTypeEnum.kAssemblyDocumentObject:
                        status = AnalyzeAssembly(tempDir, filenames, doc, assocGlobalMap, assocAttribTranslator, previouslySavedAssocDictionary, ref cadAssocDictionary);
                        break;
                    // Document types other than part and assembly match neither case. Nothing is
                    // exported for them, filenames stays empty and filenamestr ends up empty.
                    case Inventor.DocumentTypeEnum.kPartDocumentObject:
                        status = AnalyzePart(tempDir, filenames, doc, assocGlobalMap, assocAttribTranslator, previouslySavedAssocDictionary, ref cadAssocDictionary); 
                        break;
                }
            }
            finally
            {
                // The transaction is ended, not aborted, and the association file is written even
                // when analysis threw, so a partly filled dictionary can be persisted in that
                // case.
                if (trans != null)
                    trans.End();
                SerializeDeserialize.SaveContextDataDictionary(strAssocFilename, cadAssocDictionary);
                m_inventorApplication.UserInterfaceManager.UserInteractionDisabled = false;
                m_inventorApplication.StatusBarText = statusText; 
            }

            // List of all generated .txt and .sat files. One of each per solid/surface body

            filenamestr = String.Join("§", filenames.ToArray());

                // Extra copies go to a fixed local folder only when that folder already exists.
                // The export result does not depend on it.
                string destDir = @"c:\comsoltemp";

                if (System.IO.Directory.Exists(destDir))
                {        
                    try
                        {
                    
                            foreach (string filename in filenames)
                            {
                               
                                string filenameToCopy = Path.GetFileName(filename);
                                // Copies keep only the file name and overwrite existing files. Any
                                // copy failure stops the remaining copies and is ignored.
                                File.Copy(filename, Path.Combine(destDir, filenameToCopy ), true);
                        
                            }
                    
                        }
                    catch (System.Exception ex)
                        {
                        }
                }

                
            // Whatever the analyze call returned, status reports success here.
            status = 0;
            // Indicate to any 5.x Plugin that the Model has been exported and the process has concluded.
            ModelIsBeingExported(false);

            return 0;
        }

        /// <summary>
        /// Gets a persistent reference key for a face in a new key context of its own and
        /// serialises that context into contextData, so each stored entity carries everything
        /// needed to bind the key again later. On any failure refKey is set to null and false is
        /// returned, and callers then skip the face.
        /// </summary>
        private bool GetReferenceKeyFromObject(Inventor.Document doc, Inventor.Face face, ref byte[] refKey, ref byte[] contextData)
        {
            try
            {
                // A new context is created for every call, not the shared export context, so the
                // saved context belongs to this one key.
                int ContextObject = doc.ReferenceKeyManager.CreateKeyContext();
                face.GetReferenceKey(ref refKey, ContextObject);
                doc.ReferenceKeyManager.SaveContextToArray(ContextObject, ref contextData);
            }
            catch (Exception ex)
            {
                refKey = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same steps as the face overload, for an edge: a new context, the key, then the
        /// serialised context; null key and false on failure.
        /// </summary>
        private bool GetReferenceKeyFromObject(Inventor.Document doc, Inventor.Edge edge, ref byte[] refKey, ref byte[] contextData)
        {
            try
            {
                int ContextObject = doc.ReferenceKeyManager.CreateKeyContext();
                edge.GetReferenceKey(ref refKey, ContextObject);
                doc.ReferenceKeyManager.SaveContextToArray(ContextObject, ref contextData);
            }
            catch (Exception ex)
            {
                refKey = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Collects association data for every unsuppressed leaf occurrence of an assembly,
        /// covering the occurrence's bodies and the work-surface bodies of its part, writes the
        /// geometry files, and rebuilds cadAssocDictionary under the placeholder key. The filename
        /// parameter is the output path prefix, not a single file. It always returns 0; exceptions
        /// thrown outside the guarded calls propagate.
        /// </summary>
        private int AnalyzeAssembly(string filename, List<string> filenames, Inventor.Document doc, AssocGlobalMap assocGlobalMap, 
            AssocAttribTranslator assocAttribTranslator, GeomContextDataDictionary previouslySavedAssocDictionary, ref GeomContextDataDictionary cadAssocDictionary)
        {
            byte[] refIdContextData = new byte[0];

            // Ensure all geometry is up to date before it is queried
            Inventor.AssemblyDocument asmDoc = doc as Inventor.AssemblyDocument;
            try
            {
                // Update failures are ignored, so an out-of-date model is still exported with
                // whatever geometry it has.
                asmDoc.Update();
            }
            catch (Exception e)
            {
                // We will try to output the model even if it's out-of-date
            }

            // Fixed at true and passed through to every helper and to the file writer.
            bool keepAssocBetweenSessions = true;

            // Holds the reference-key context id used for the whole export. It is either newly
            // created or loaded from saved data below, and it is serialised again at the end.
            int x = 0;

            // A new context is used only when neither the global map nor the earlier dictionary
            // has context data; in that case no earlier association exists to preserve.
            if ((assocGlobalMap == null || assocGlobalMap.oContextData.GetLength(0) == 0)
                && (previouslySavedAssocDictionary == null || previouslySavedAssocDictionary.Count == 0))
            {
                #region Create a new GeomComponentMap
                // No parameters have been changed before OW is opened.
                x = doc.ReferenceKeyManager.CreateKeyContext();
                cadAssocDictionary.DocumentType = GeomContextDataDictionary.ASSEMBLYDOCUMENT;
                cadAssocDictionary.DocumentGuid = m_inventorApplication.ActiveDocument.InternalName;
                // The single-byte array { 1 } acts as the placeholder key under which this
                // document's association data is filed. Byte arrays of any other length are
                // treated as context data themselves in the branch below.
                refIdContextData = new byte[] { 1 };
                #endregion
            }
            else
            {
                #region Load old GeomComponentMap into a new one
                // Context data from the global map comes first; the bytes are loaded into the
                // document and also used as the key for this export's entries.
                if (assocGlobalMap.oContextData.Length > 0)
                {
                    x = doc.ReferenceKeyManager.LoadContextFromArray(ref assocGlobalMap.oContextData);
                    refIdContextData = assocGlobalMap.oContextData;
                }
                else
                {
                    byte[] migratedContextData = new byte[0];
                    // If the earlier dictionary's first key is longer than one byte, that key
                    // holds the context data itself and is used both to load and as key. A
                    // one-byte key means the context was stored separately in ContextData, as
                    // written at the end of this method.
                    if (previouslySavedAssocDictionary.Keys.Count != 0 && previouslySavedAssocDictionary.Keys.First().Count() != 1)
                    {
                        refIdContextData = previouslySavedAssocDictionary.Keys.First();
                        migratedContextData = previouslySavedAssocDictionary.Keys.First();
                    }
                    else
                    {
                        migratedContextData = previouslySavedAssocDictionary.ContextData;
                        refIdContextData = new byte[] { 1 };
                    }

                    // The saved context is reloaded only for a dictionary saved from an assembly
                    // with the same internal document name, so keys from a different document are
                    // never bound here.
                    if (previouslySavedAssocDictionary.DocumentType == GeomContextDataDictionary.ASSEMBLYDOCUMENT && previouslySavedAssocDictionary.DocumentGuid == this.m_inventorApplication.ActiveDocument.InternalName)
                    {
                        x = doc.ReferenceKeyManager.LoadContextFromArray(ref migratedContextData);
                    }
                    else if (previouslySavedAssocDictionary.DocumentType == GeomContextDataDictionary.ASSEMBLYDOCUMENT && previouslySavedAssocDictionary.DocumentGuid.Length == 0)//means the Document plugin was not saving the DocumentGuid in case of assemby was allways this value
                    {
                        // A saved assembly dictionary with an empty DocumentGuid is also accepted,
                        // and its context is loaded as it is.
                        x = doc.ReferenceKeyManager.LoadContextFromArray(ref migratedContextData);
                    }
                    else
                    {
                        // Any other saved dictionary, such as one from a part or from another
                        // document, is discarded: a new context is made and null is passed on as
                        // the earlier dictionary, so no old associations are matched.
                        x = doc.ReferenceKeyManager.CreateKeyContext();
                        previouslySavedAssocDictionary = null;
                        refIdContextData = new byte[] { 1 };
                    }
                }

                cadAssocDictionary.DocumentType = GeomContextDataDictionary.ASSEMBLYDOCUMENT;
                cadAssocDictionary.DocumentGuid = m_inventorApplication.ActiveDocument.InternalName;
                #endregion
            }

            GeomComponentMap oMap = new GeomComponentMap(x);

            // These three maps are keyed by body object. CADAssocHelper.Add fills them with
            // per-body entity groups and non-manifold edge lists, and OutputBodiesToFiles reads
            // them afterwards.
            var faceDic = new Dictionary<object, Dictionary<int, List<int>>>();
            var edgeDic = new Dictionary<object, Dictionary<int, List<int>>>();
            var nde = new Dictionary<object, List<int>>();

            // Analyze top part documents to get the geometry
            foreach (Inventor.ComponentOccurrence oOcc in asmDoc.ComponentDefinition.Occurrences.AllLeafOccurrences)
            {
                // The occurrence's bodies are read before the suppression check. bodyCount is then
                // increased for each work-surface body found.
                Inventor.SurfaceBodies oSurfBodies = oOcc.SurfaceBodies;
                int bodyCount = oSurfBodies.Count;

                // Skip suppressed bodies.
                if (!oOcc.Suppressed)
                {
                    // Starts null so that occurrences without an accessible part document simply
                    // skip the work-surface pass below.
                    Inventor.Document partDoc = null;
                    Inventor.PartDocument part = null;
                    Inventor.ComponentDefinition compDef = null;
                    Inventor.WorkSurfaces workSurfaces = null;

                    //Top part 
                    try
                    {
                        // Only part documents go on to the work-surface lookup; assembly-level
                        // leaf definitions and documents that throw leave part null.
                        partDoc = oOcc.Definition.Document as Inventor.Document;
                        if (partDoc.DocumentType == Inventor.DocumentTypeEnum.kPartDocumentObject)
                            part = partDoc as Inventor.PartDocument;
                    }
                    catch (Exception e) //Some components have no accessible document
                    {
                    }

                    if (part != null)
                    {
                        compDef = (Inventor.ComponentDefinition)part.ComponentDefinition;
                    }

                    // Only a part component definition exposes work surfaces, so other definition
                    // types skip that pass.
                    if (compDef != null && compDef is Inventor.PartComponentDefinition)
                    {
                        workSurfaces = ((Inventor.PartComponentDefinition)compDef).WorkSurfaces;
                    }

                    if (workSurfaces != null)
                    {
                        foreach (Inventor.WorkSurface oWorkSurface in workSurfaces)
                        {
                            Inventor.SurfaceBodies oWorkSurfaceBodies = oWorkSurface.SurfaceBodies;
                            foreach (Inventor.SurfaceBody oWorkSurfaceBody in oWorkSurfaceBodies)
                            {
                                bodyCount += 1;

                                Object oProxy = null;
                                // The work-surface body lives in the part's space. The proxy
                                // places it in the assembly so that its geometry and keys match
                                // this occurrence.
                                oOcc.CreateGeometryProxy(oWorkSurfaceBody, out oProxy);
                                Inventor.SurfaceBodyProxy oSurfBody = oProxy as Inventor.SurfaceBodyProxy;

                                // Map body
                                AddAssemblyBodyToCadAssocHelper(faceDic, edgeDic, nde, doc, assocGlobalMap,
                                    x, refIdContextData, cadAssocDictionary, previouslySavedAssocDictionary,
                                    oOcc, oSurfBody, keepAssocBetweenSessions, assocAttribTranslator, oWorkSurfaceBody);

                            }
                        }
                    }
                    
                    // Add the occurrence's own bodies.
                    if (oSurfBodies != null)
                    {
                        // The occurrence's own bodies are handed over as one collection, after its
                        // work-surface bodies, so they are added to the maps in that order.
                        AddAssemblyBodiesToCadAssocHelper(faceDic, edgeDic, nde, doc, assocGlobalMap, 
                            x, refIdContextData, cadAssocDictionary, previouslySavedAssocDictionary,
                            oOcc, oSurfBodies, keepAssocBetweenSessions, assocAttribTranslator);
                    }
                }
            }

            // Writes the collected bodies to files and appends their paths to filenames. It also
            // gets the earlier dictionary and the context id x, so the writer can match old
            // associations.
            SaveGeometryToSatAndTxt.OutputBodiesToFiles(faceDic, edgeDic, nde, cadAssocDictionary, previouslySavedAssocDictionary, doc, refIdContextData, x, filename, filenames, keepAssocBetweenSessions, m_bidirectionalHandler);
            
            #region Save GeomContextDataDictionary before closing back to Rennetor Java Server
            // Rebuilding happens only when at least one body was associated. Otherwise
            // cadAssocDictionary stays as it is and is saved unchanged by the caller.
            if (cadAssocDictionary.Keys.Count != 0)
            {
                byte[] currGeomCMapDat = new byte[0];
                doc.ReferenceKeyManager.SaveContextToArray(x, ref currGeomCMapDat);
                // The new dictionary files the entry stored under refIdContextData under the
                // placeholder { 1 } and copies the metadata. ContextData is replaced with context
                // x as just serialised, so the next export takes the one-byte-key path and reloads
                // this context.
                GeomContextDataDictionary tempGeomCMap = new GeomContextDataDictionary(
                    new byte[] { 1 }, cadAssocDictionary[refIdContextData])
                {
                    DocumentGuid = cadAssocDictionary.DocumentGuid,
                    DocumentType = cadAssocDictionary.DocumentType,
                    HiddenEntities = cadAssocDictionary.HiddenEntities,
                    KeyContext = cadAssocDictionary.KeyContext,
                    RevisionId = cadAssocDictionary.RevisionId,
                    ContextData = currGeomCMapDat
                };
                // Because the parameter is passed by ref, the caller's variable now refers to the
                // rebuilt dictionary, and that is what AnalyzeGeometry saves.
                cadAssocDictionary = tempGeomCMap;
            }
            #endregion

            // Always 0; AnalyzeGeometry overwrites status with 0 afterwards anyway.
            return 0;
        }

        /// <summary>
        /// Adds the bodies of a part to the association maps according to visibility and the
        /// handler's solid and surface filters. In the hidden-bodies mode only bodies in the static
        /// set are added, again subject to the type filters.
        /// </summary>
        private void AddPartBodiesToCadAssocHandler(Dictionary<object, Dictionary<int, List<int>>> surfaceBodyFaceEdgeGroupsDictionary,
            Dictionary<object, Dictionary<int, List<int>>> surfaceBodyFaceVertexGroupsDictionary, Dictionary<object, List<int>> nonManifoldEdges,
            Inventor.Document doc, AssocGlobalMap assocGlobalMap, GeomContextDataDictionary previouslySavedAssocDictionary, int iSavedKeyContext,
            byte[] contextData, GeomContextDataDictionary cadAssocDictionary, Inventor.SurfaceBodies sb, bool keepAssocBetweenSessions, AssocAttribTranslator assocAttribTranslator)
        {
            // The hidden-bodies mode applies only when the set is non-null and the named
            // environment is active; outside that environment the set is ignored even when it is
            // filled.
            if (HiddenBodiesToTransfer != null && m_inventorApplication.ActiveEnvironment.InternalName.Equals(RennetorMultiphysicsAnalyzeEnvironmentInternalName))
            {
                foreach (Inventor.SurfaceBody body in sb)
                {
                    if (HiddenBodiesToTransfer.Contains(body))
                    {
                        // A body passes when it is a solid and solids are enabled, or a surface
                        // and surfaces are enabled; with both filters off nothing is added.
                        if ((body.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSolids) ||
                            (!body.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSurfaces))
                        {
                            CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                                nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData, iSavedKeyContext, null, null, body, doc, keepAssocBetweenSessions, assocAttribTranslator, assocGlobalMap);
                        }
                    }
                }
            }
            else
            {
                // The normal mode adds visible bodies that pass the type filter. Hidden bodies get
                // a second check below that ignores the type filter.
                foreach (Inventor.SurfaceBody body in sb)
                {
                    // Skip hidden bodies.
                    if (body.Visible == true && ((body.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSolids) || (!body.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSurfaces)))
                    {
                        CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                            nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData, iSavedKeyContext, null, null, body
                            , doc, keepAssocBetweenSessions, assocAttribTranslator, assocGlobalMap);

                    }
                    // A hidden body is added when the global map has no HiddenEntities value, or
                    // when the earlier dictionary's HiddenEntities starts with "legacy". The &&
                    // binds tighter than ||, so the earlier dictionary is checked only in the
                    // second case.
                    if (body.Visible == false && (assocGlobalMap.HiddenEntities == null || previouslySavedAssocDictionary != null && previouslySavedAssocDictionary.HiddenEntities.StartsWith("legacy"))) // compatibility remove also checks of visible == false
                    {
                        CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                            nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData, iSavedKeyContext, null, null, body
                            , doc, keepAssocBetweenSessions, assocAttribTranslator, assocGlobalMap);
                        // Adding any hidden body marks the new dictionary with "legacy50", so a
                        // later export that reads this dictionary also takes the hidden-body
                        // branch.
                        cadAssocDictionary.HiddenEntities = "legacy50";
                    }
                }
            }
        }

        /// <summary>
        /// Single-body form of the part helper, used for work-surface bodies. In the hidden-bodies
        /// mode it checks only set membership, without the type filters.
        /// </summary>
        private void AddPartBodyToCadAssocHelper(Dictionary<object, Dictionary<int, List<int>>> surfaceBodyFaceEdgeGroupsDictionary,
            Dictionary<object, Dictionary<int, List<int>>> surfaceBodyFaceVertexGroupsDictionary, Dictionary<object, List<int>> nonManifoldEdges,
            Inventor.Document doc, AssocGlobalMap assocGlobalMap, GeomContextDataDictionary previouslySavedAssocDictionary, int iSavedKeyContext,
            byte[] contextData, GeomContextDataDictionary cadAssocDictionary, Inventor.SurfaceBody body, bool keepAssocBetweenSessions, AssocAttribTranslator assocAtribTranslator)
        {
            if (HiddenBodiesToTransfer != null && m_inventorApplication.ActiveEnvironment.InternalName.Equals(RennetorMultiphysicsAnalyzeEnvironmentInternalName))
            {
                if (HiddenBodiesToTransfer.Contains(body))
                    CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                        nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData, iSavedKeyContext, null, null, body, doc, keepAssocBetweenSessions, assocAtribTranslator, assocGlobalMap);
                // The hidden-bodies mode ends here, so the visibility rules below never run for
                // it.
                return;
            }
          
            // Skip hidden bodies.
            if (body.Visible == true && ((body.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSolids) || (!body.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSurfaces)))
            {
                // Get faces and edges
               
                CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                    nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData, iSavedKeyContext, null, null, body
                    , doc, keepAssocBetweenSessions, assocAtribTranslator, assocGlobalMap);

            }
            // Unlike the collection form, hidden bodies here must also pass the solid and surface
            // filters before the legacy check is made.
            if (body.Visible == false && ((body.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSolids) || (!body.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSurfaces)) && (assocGlobalMap.HiddenEntities == null || previouslySavedAssocDictionary != null && previouslySavedAssocDictionary.HiddenEntities.StartsWith("legacy")))
            {
                CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                    nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData, iSavedKeyContext, null, null, body
                    , doc, keepAssocBetweenSessions, assocAtribTranslator, assocGlobalMap);
                cadAssocDictionary.HiddenEntities = "legacy50";
            }
        }

        /// <summary>
        /// Assembly form of the collection helper: each body is passed together with its occurrence
        /// so CADAssocHelper.Add receives the proxy. The hidden-bodies mode checks only membership
        /// and passes a null proxy for bodies that are not proxies.
        /// </summary>
        private void AddAssemblyBodiesToCadAssocHelper(Dictionary<object, Dictionary<int, List<int>>> surfaceBodyFaceEdgeGroupsDictionary,
            Dictionary<object, Dictionary<int, List<int>>> surfaceBodyFaceVertexGroupsDictionary, Dictionary<object, List<int>> nonManifoldEdges,
            Inventor.Document doc, AssocGlobalMap assocGlobalMap, int iSavedKeyContext,
            byte[] contextData, GeomContextDataDictionary cadAssocDictionary, GeomContextDataDictionary previouslySavedAssocDictionary,
            Inventor.ComponentOccurrence co, Inventor.SurfaceBodies sb, bool keepAssocBetweenSessions, AssocAttribTranslator assocAtribTranslator)
        {
            // Same mode switch as in the part helpers: a non-null set only counts while the named
            // environment is active.
            if (HiddenBodiesToTransfer != null && m_inventorApplication.ActiveEnvironment.InternalName.Equals(RennetorMultiphysicsAnalyzeEnvironmentInternalName))
            {
                foreach (Inventor.SurfaceBody body in sb)
                {
                    // A null body is skipped before the membership test.
                    if (HiddenBodiesToTransfer != null && body != null && HiddenBodiesToTransfer.Contains(body))
                        CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                            nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData, iSavedKeyContext, co, body as Inventor.SurfaceBodyProxy, null, doc, keepAssocBetweenSessions, assocAtribTranslator, assocGlobalMap);
                }
            }
            else
            {
                // The loop variable is typed as SurfaceBodyProxy, so every body of an occurrence
                // is expected to be a proxy; a body that is not would raise a cast exception here.
                foreach (Inventor.SurfaceBodyProxy body in sb)
                {
                    // Skip hidden bodies.
                    if (body.Visible == true && ((body.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSolids) || (!body.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSurfaces)))
                    {
                        CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                            nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData, iSavedKeyContext, co, body, null, doc, keepAssocBetweenSessions, assocAtribTranslator, assocGlobalMap);

                    }

                    // In the assembly helpers the legacy test reads the new dictionary's
                    // HiddenEntities, which an earlier hidden body in this same export may already
                    // have set to "legacy50". Hidden bodies are not type-filtered here.
                    if (body.Visible == false && (assocGlobalMap.HiddenEntities == null || cadAssocDictionary.HiddenEntities.StartsWith("legacy")))
                    {
                        CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                            nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData, iSavedKeyContext, co, body, null, doc, keepAssocBetweenSessions, assocAtribTranslator, assocGlobalMap);
                        cadAssocDictionary.HiddenEntities = "legacy50";
                    }
                }
            }
        }

        /// <summary>
        /// Single-body assembly helper, used for proxied work-surface bodies. originSurfaceBody is
        /// the body from the part document, so the membership test can use it while the proxy is
        /// still what gets added.
        /// </summary>
        private void AddAssemblyBodyToCadAssocHelper(Dictionary<object, Dictionary<int, List<int>>> surfaceBodyFaceEdgeGroupsDictionary,
            Dictionary<object, Dictionary<int, List<int>>> surfaceBodyFaceVertexGroupsDictionary, Dictionary<object, List<int>> nonManifoldEdges,
            Inventor.Document doc, AssocGlobalMap assocGlobalMap, int iSavedKeyContext,
            byte[] contextData, GeomContextDataDictionary cadAssocDictionary, GeomContextDataDictionary previouslySavedAssocDictionary,
            Inventor.ComponentOccurrence co, Inventor.SurfaceBodyProxy oSurfBody, bool keepAssocBetweenSessions, AssocAttribTranslator assocAttribTranslator, Inventor.SurfaceBody originSurfaceBody=null)
        {
            // When the hidden-bodies mode is active, only this membership test decides, and the
            // method returns without applying visibility rules.
            if (HiddenBodiesToTransfer != null && m_inventorApplication.ActiveEnvironment.InternalName.Equals(RennetorMultiphysicsAnalyzeEnvironmentInternalName))
            {
                // The part-level body is preferred for the membership test. Without it the proxy
                // itself is tested, cast to SurfaceBody.
                var surfaceBody = (originSurfaceBody != null) ? originSurfaceBody : oSurfBody as Inventor.SurfaceBody;
                if (surfaceBody != null  && HiddenBodiesToTransfer.Contains(surfaceBody))
                            CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                                nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData,
                                iSavedKeyContext, co, oSurfBody, null, doc, keepAssocBetweenSessions, assocAttribTranslator, assocGlobalMap);
                return;
            }
            // Skip hidden bodies.
            if (oSurfBody.Visible == true && ((oSurfBody.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSolids) || (!oSurfBody.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSurfaces)))
            {
                    // Get faces and edges
                    CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                        nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData, iSavedKeyContext, co, oSurfBody, null, doc, keepAssocBetweenSessions, assocAttribTranslator, assocGlobalMap);
            }

            // Hidden proxied bodies must pass the type filters and the legacy check. The legacy
            // check reads the new dictionary's HiddenEntities, as in the collection helper.
            if (oSurfBody.Visible == false && ((oSurfBody.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSolids) || (!oSurfBody.IsSolid && m_bidirectionalHandler.m_ObjectTypeFilterSurfaces)) && (assocGlobalMap.HiddenEntities == null || cadAssocDictionary.HiddenEntities.StartsWith("legacy")))
            {
                CADAssocHelper.Add(surfaceBodyFaceEdgeGroupsDictionary, surfaceBodyFaceVertexGroupsDictionary,
                    nonManifoldEdges, cadAssocDictionary, previouslySavedAssocDictionary, contextData, iSavedKeyContext, co, oSurfBody, null, doc, keepAssocBetweenSessions, assocAttribTranslator, assocGlobalMap);
                cadAssocDictionary.HiddenEntities = "legacy50";
            }

        }

        /// <summary>
        /// Writes one body as a "&lt;prefix&gt;_&lt;id&gt;.sat" geometry file and a
        /// "&lt;prefix&gt;_&lt;id&gt;.txt" description holding the header, instance lines, the
        /// given entity text and the material selection lines, then adds both paths to filenames.
        /// Bodies with no faces produce no files.
        /// </summary>
        private void OutputBody(string strInstances, string filename, List<string> filenames, Inventor.SurfaceBody body, string strBodyStr, int iBodyLabel, Inventor.Document doc, string bodyName)
        {
            // Do not export this body if its face collection is empty.
            if (body.Faces.Count == 0)
                return;

            // Export this body to a .sat file and a .txt description file
            int iBodyID;
            // A label of -1 means none was given; the body then gets the next bodycounter value,
            // so with labels 5 and -1 the ids are 5 and then 1.
            if (iBodyLabel != -1)
                iBodyID = iBodyLabel;
            else
                iBodyID = ++this.bodycounter;
            string txtFilename = filename + "_" + iBodyID + ".txt";
            string satFilename = filename + "_" + iBodyID + ".sat";

            using (StreamWriter outfile = new StreamWriter(txtFilename))
            {
                // The header lines come first and in this order, followed by either a default
                // transform and instance id or the supplied instance text, which is written as it
                // is.
                outfile.WriteLine("Version: 1");

                outfile.WriteLine("LengthUnit: cm");
                // An empty strInstances produces "Transform: None" and an instance id made of
                // "AAA" and the body id, for example "AAA3" for body 3.
                if (strInstances == "")
                {
                    outfile.WriteLine("Transform: None");
                    outfile.WriteLine("InstanceID: {0}{1}", "AAA", iBodyID);
                }
                else
                    outfile.Write(strInstances);

                // Save material name and properties of the body (only 1 material per solid body)

                StringBuilder sb = new StringBuilder();
                
                Inventor.Material mat = null;

                Inventor.PartDocument partDoc = doc as Inventor.PartDocument;
                // For an assembly the material is taken from the part of the unsuppressed leaf
                // occurrence whose Name equals bodyName. If no occurrence matches, mat stays null
                // and no selection lines are written.
                if (partDoc == null)
                {
                    // If body is from an assembly, open the part file.
                    Inventor.AssemblyDocument asmDoc = doc as Inventor.AssemblyDocument;
		            
                    // Every leaf occurrence is visited without stopping early, so if several share
                    // the name, the last match sets the material.
                    foreach (Inventor.ComponentOccurrence oOcc in asmDoc.ComponentDefinition.Occurrences.AllLeafOccurrences)
                    {
                        if(!oOcc.Suppressed)
                        {   
                            partDoc = oOcc.Definition.Document as Inventor.PartDocument;
                            if (bodyName == oOcc.Name)
                                mat = partDoc.ComponentDefinition.Material;
                        }
                    }
                }
                else
                    mat = partDoc.ComponentDefinition.Material;

                if (mat != null)
                {
                    // The material name is everything after the first colon of InternalName. For
                    // an internal name "12:Steel" this gives "Steel", and if there is no colon it
                    // gives an empty string.
                    Match strMatInternalName = Regex.Match(mat.InternalName, @":(.+)");
                    string strMatName = strMatInternalName.Groups[1].Value;

                    sb.Append("SelectionId: ");
                    // The id is the digits just before a colon, so "12:Steel" gives "SelectionId:
                    // 12Steel", with id and name written back to back.
                    Match strMatId = Regex.Match(mat.InternalName, @"(\d+):");
                    sb.Append(strMatId.Groups[1].Value.ToString());
                    sb.Append(strMatName);
                    sb.Append(Environment.NewLine);

                    sb.Append("SelectionName: ");
                    sb.Append(strMatName);
                    sb.Append(Environment.NewLine);

                    // The instance id for the selection uses the digits after "AAA" in
                    // strInstances when that text is given, or else this body's id.
                    sb.Append("InstanceIDSel: ");
                    sb.Append("AAA");
                    if (strInstances != "")
                    {
                        // Only the first "AAA<digits>" match in strInstances is used, so
                        // multi-instance text refers back to its first instance.
                        sb.Append(Regex.Match(strInstances, @"AAA(\d+)").Groups[1].Value.ToString());
                    }
                    else
                    {
                        sb.Append(iBodyID);
                    }
                    sb.Append(Environment.NewLine);

                    // Solids get selection level 3 and surface bodies level 2.
                    if (body.IsSolid)
                        sb.Append("SelectionLevel: 3");
                    else
                        sb.Append("SelectionLevel: 2");
                    sb.Append(Environment.NewLine);


                    // Save the selection state for this body - minimum Vertex, Edge or Face Dependent
                    sb.Append("BodySel: ");

                    //Use the smallest vertex id, else the smallest edge id, else the smallest face id
                    if (Regex.Match(strBodyStr, @"VertexId: (\d+)").ToString() != "")
                    {
                        var collectionVertexId = Regex.Matches(strBodyStr, @"VertexId: (\d+)");

                        // Takes the smallest vertex id found in the entity text. For "VertexId:
                        // 12" and "VertexId: 7" the line becomes "BodySel: BodyMinVertex$7". Edges
                        // are used only if there are no vertex ids, and faces only if there are no
                        // edge ids.
                        var small = int.Parse(collectionVertexId[0].Groups[1].Value);

                        // A linear scan from the second match on keeps the minimum; int.Parse
                        // cannot fail because the regex captures digits only, though very long
                        // digit strings would overflow.
                        for (var y = 1; y < collectionVertexId.Count; y++)
                        {
                            if (int.Parse(collectionVertexId[y].Groups[1].Value) < small)
                                small = int.Parse(collectionVertexId[y].Groups[1].Value);
                        }
                        sb.Append("BodyMinVertex");
                        sb.Append("$");
                        sb.Append(small);

                    }

                    else if (Regex.Match(strBodyStr, @"EdgeId: (\d+)").ToString() != "")
                    {             
                        var collectionEdgesId = Regex.Matches(strBodyStr, @"EdgeId: (\d+)");

                        var small = int.Parse(collectionEdgesId[0].Groups[1].Value);

                        for (var y = 1; y < collectionEdgesId.Count; y++)
                        {
                            if (int.Parse(collectionEdgesId[y].Groups[1].Value) < small)
                                small = int.Parse(collectionEdgesId[y].Groups[1].Value);
                        }
                        sb.Append("BodyMinEdge");
                        sb.Append("$");
                        
                        sb.Append(small);
                        
                    }

                    else if (Regex.Match(strBodyStr, @"FaceId: (\d+)").ToString() != "")
                    {    
                        var collection = Regex.Matches(strBodyStr, @"FaceId: (\d+)");

                        var small = int.Parse(collection[0].Groups[1].Value);

                        for (var i = 1; i < collection.Count; i++)
                        {
                            if (int.Parse(collection[i].Groups[1].Value) < small)
                                small = int.Parse(collection[i].Groups[1].Value);
                        }
                        sb.Append("BodyMinFace");
                        sb.Append("$");
                        sb.Append(small);

                    }
                }

                // The entity text is written after the header and before the selection block, so
                // the file order is header, instances, entities, then material selection.
                outfile.Write(strBodyStr);
                outfile.Write(sb.ToString());
                outfile.Close();
            }
            Inventor.SurfaceBody tempSat = body;
            // The SAT file is written from the body returned by get_AlternateBody(16), not from
            // the body as given, using the "ACIS SAT with TransientKeys" format.
            tempSat = tempSat.get_AlternateBody(16);
            tempSat.DataIO.WriteDataToFile("ACIS SAT with TransientKeys", satFilename);

            // The SAT path is added before the TXT path, so each body adds a .sat, .txt pair to
            // the list.
            filenames.Add(satFilename);
            filenames.Add(txtFilename);

            return;
        }

        /// <summary>
        /// Part counterpart of AnalyzeAssembly: it chooses or loads the key context in the same way
        /// but checks for a part document type, adds the part's bodies and then its work-surface
        /// bodies, writes the files and rebuilds the dictionary under the placeholder key. It
        /// always returns 0.
        /// </summary>
        private int AnalyzePart(string filepath, List<string> filenames, Inventor.Document doc, AssocGlobalMap assocGlobalMap, 
            AssocAttribTranslator assocAttribTranslator, GeomContextDataDictionary previouslySavedAssocDictionary, ref GeomContextDataDictionary cadAssocDictionary)
        {
            byte[] refIdContextData = new byte[0];
            // Ensure all geometry is up to date before it is queried
            Inventor.PartDocument partDoc = doc as Inventor.PartDocument;

            // Unlike the assembly path, a failing Update is not caught here, so it ends the export
            // and leaves handling to AnalyzeGeometry's finally block.
            partDoc.Update();
            bool keepAssocBetweenSessions = true;

            // Reset transient key value in CADAssocHelper
            CADAssocHelper.m_OldBodyPartNumbering = 0;
            // These two static CADAssocHelper fields are reset only on the part path, together
            // with the numbering counter reset done by the caller.
            CADAssocHelper.m_UsedBodyPartNumbers = new List<int>();

            Inventor.ComponentDefinition compDef =
                (Inventor.ComponentDefinition)partDoc.ComponentDefinition;

            // Reference-key context id for this export, handled as in the assembly method.
            int x = 0;

            // A new context is created only when neither the global map nor the earlier dictionary
            // holds context data.
            if ((assocGlobalMap == null || assocGlobalMap.oContextData.GetLength(0) == 0)
                && (previouslySavedAssocDictionary == null || previouslySavedAssocDictionary.Count == 0))
            {
                #region Create a new GeomComponentMap
                // No parameters have been changed before OW is opened.
                x = doc.ReferenceKeyManager.CreateKeyContext();
                cadAssocDictionary.DocumentType = GeomContextDataDictionary.PARTDOCUMENT;
                cadAssocDictionary.DocumentGuid = m_inventorApplication.ActiveDocument.InternalName;
                refIdContextData = new byte[] { 1 };
                #endregion
            }
            else
            {
                #region Load old GeomComponentMap into a new one
                // Context data from the global map takes priority and its bytes double as the
                // entry key.
                if (assocGlobalMap.oContextData.Length > 0)
                {
                    x = doc.ReferenceKeyManager.LoadContextFromArray(ref assocGlobalMap.oContextData);
                    refIdContextData = assocGlobalMap.oContextData;
                }
                else
                {
                    byte[] migratedContextData = new byte[0];
                    // A key longer than one byte is taken as the context data itself; a one-byte
                    // key means the context is in ContextData.
                    if (previouslySavedAssocDictionary.Keys.Count != 0 && previouslySavedAssocDictionary.Keys.First().Count() != 1)
                    {
                        refIdContextData = previouslySavedAssocDictionary.Keys.First();
                        migratedContextData = previouslySavedAssocDictionary.Keys.First();
                    }
                    else
                    {
                        migratedContextData = previouslySavedAssocDictionary.ContextData;
                        refIdContextData = new byte[] { 1 };
                    }

                    // Saved context is reloaded only for part dictionaries from the same document
                    // or with an empty DocumentGuid; anything else drops the earlier dictionary
                    // and starts a new context.
                    if (previouslySavedAssocDictionary.DocumentType == GeomContextDataDictionary.PARTDOCUMENT
                        && previouslySavedAssocDictionary.DocumentGuid == this.m_inventorApplication.ActiveDocument.InternalName)
                    {
                        x = doc.ReferenceKeyManager.LoadContextFromArray(ref migratedContextData);
                    }
                    else if (previouslySavedAssocDictionary.DocumentType == GeomContextDataDictionary.PARTDOCUMENT 
                        && previouslySavedAssocDictionary.DocumentGuid.Length == 0)//means the Document plugin was not saving the DocumentGuid in case of part
                    {
                        x = doc.ReferenceKeyManager.LoadContextFromArray(ref migratedContextData);
                    }
                    else 
                    {
                        x = doc.ReferenceKeyManager.CreateKeyContext();
                        previouslySavedAssocDictionary = null;
                        refIdContextData = new byte[] { 1 };
                    }
                }

                cadAssocDictionary.DocumentType = GeomContextDataDictionary.PARTDOCUMENT;
                cadAssocDictionary.DocumentGuid = m_inventorApplication.ActiveDocument.InternalName;
                #endregion
            }

            // For each body in the part, we add it to the helper class list containing all the minimal faces' dependencies.
            var faceDic = new Dictionary<object, Dictionary<int, List<int>>>();
            var edgeDic = new Dictionary<object, Dictionary<int, List<int>>>();
            var nde = new Dictionary<object, List<int>>();

            // The part's own solid and surface bodies are added first, then the work-surface
            // bodies, which sets the order of entries in the maps.
            Inventor.SurfaceBodies sb = compDef.SurfaceBodies;
            int bodyCount = sb.Count;
            Inventor.WorkSurfaces workSurfaces = null;
            if (compDef is Inventor.PartComponentDefinition)
            {
                Inventor.PartComponentDefinition partCompDef = compDef as Inventor.PartComponentDefinition;
                workSurfaces = partCompDef.WorkSurfaces;
                // bodyCount counts work surfaces, not their bodies, so a work surface with two
                // bodies counts once here.
                bodyCount += workSurfaces.Count;
            }

            if (sb != null)
            {
                AddPartBodiesToCadAssocHandler(faceDic, edgeDic,
                    nde, doc, assocGlobalMap, previouslySavedAssocDictionary, x,
                    refIdContextData, cadAssocDictionary, sb, keepAssocBetweenSessions, assocAttribTranslator);
            }

            if (workSurfaces != null)
            {
                foreach (Inventor.WorkSurface oWorkSurface in workSurfaces)
                {
                    // Each work surface has its own try, so one without a body representation is
                    // skipped and the others are still processed.
                    try
                    {
                        Inventor.SurfaceBodies oWorkSurfaceBodies = oWorkSurface.SurfaceBodies;
                        foreach (Inventor.SurfaceBody oWorkSurfaceBody in oWorkSurfaceBodies)
                        {
                            AddPartBodyToCadAssocHelper(faceDic, edgeDic,
                                nde, doc, assocGlobalMap, previouslySavedAssocDictionary, x,
                                refIdContextData, cadAssocDictionary, oWorkSurfaceBody, keepAssocBetweenSessions, assocAttribTranslator);
                        }
                    }
                    catch(Exception e)
                    {
                        // Do nothing: Some planes may have no body representation
                    }
                }

            }

            // Writes the files for all collected bodies and appends their paths for
            // AnalyzeGeometry to join.
            SaveGeometryToSatAndTxt.OutputBodiesToFiles(faceDic, edgeDic, nde, cadAssocDictionary, previouslySavedAssocDictionary, doc, refIdContextData, x, filepath, filenames, keepAssocBetweenSessions, m_bidirectionalHandler);

            #region Save GeomContextDataDictionary before closing back to Rennetor Java Server
            // Same rebuild as in the assembly path: the placeholder key { 1 }, copied metadata and
            // the current serialised context, handed back through the ref parameter.
            if (cadAssocDictionary.Keys.Count != 0)
            {
                byte[] currGeomCMapDat = new byte[0];
                doc.ReferenceKeyManager.SaveContextToArray(x, ref currGeomCMapDat);
                GeomContextDataDictionary tempGeomCMap = new GeomContextDataDictionary(
                    new byte[]{1}, cadAssocDictionary[refIdContextData])
                {
                    DocumentGuid = cadAssocDictionary.DocumentGuid,
                    DocumentType = cadAssocDictionary.DocumentType,
                    HiddenEntities = cadAssocDictionary.HiddenEntities,
                    KeyContext = cadAssocDictionary.KeyContext,
                    RevisionId = cadAssocDictionary.RevisionId,
                    ContextData = currGeomCMapDat
                };
                cadAssocDictionary = tempGeomCMap;
            }
            #endregion
            return 0;
        }

        /// <summary>
        /// Returns a "Faces count: N" line and makes sure the body's attribute sets contain the
        /// marker set. Any failure is swallowed, and the text built up to that point (possibly
        /// empty) is returned.
        /// </summary>
        private string BodyEntitiesToString(Inventor.SurfaceBody body)
        {
            string str = "";
            try
            {
                str += string.Format("Faces count: {0}\r\n", body.Faces.Count);
                Inventor.AttributeSets bodyAttSets = body.AttributeSets;
                // UpdateAttrib's result is ignored; the returned text does not depend on whether
                // the attribute set could be added.
                UpdateAttrib(bodyAttSets);
            }
            catch (Exception ex)
            {
            }
            return str;
        }

        /// <summary>
        /// Formats a 4x4 matrix as "Transform: " followed by 16 comma-separated values, or
        /// "Transform: None" when the matrix is null.
        /// </summary>
        private string TransformToString(Inventor.Matrix transform)
        {
            if (transform == null)
                return "Transform: None";
            // GetMatrixData fills the array row by row, so element (i, j) is at i * 4 + j.
            double[] mat = new double[16];
            transform.GetMatrixData(ref mat);

            string str = "Transform: ";


            Inventor._Document doc = m_inventorApplication.ActiveDocument;
            Inventor.UnitsOfMeasure uoMeasure = doc.UnitsOfMeasure;
            Inventor.UnitsTypeEnum lengthUnits = uoMeasure.LengthUnits;


            // For each of the first three rows the three rotation values are written as they are
            // and the fourth, translation, value is converted; row 1, for example, writes indices
            // 4, 5, 6 and the converted index 7.
            for (int i = 0; i < 3; ++i)
            {
                for (int j = 0; j < 3; ++j)
                {
                    str += mat[i * 4 + j];
                    str += ",";
                }

                // Inventor keeps lengths internally in centimeters, so translations are converted
                // from "cm" into the active document's length unit; the numbers follow the thread
                // culture set during export.
                double num2 = uoMeasure.ConvertUnits(mat[i * 4 + 3], "cm", lengthUnits);
                str += num2;
                str += ",";
            }

            // The bottom row (indices 12 to 15) is written without conversion.
            str += mat[12];
            str += ",";
            str += mat[13];
            str += ",";
            str += mat[14];
            str += ",";
            str += mat[15];

            return str;
        }

        /// <summary>
        /// Makes sure the attribute sets contain a set with the fixed name, adding it if missing.
        /// It returns 1 on success and -1 when the lookup or the add throws.
        /// </summary>
        private int UpdateAttrib(Inventor.AttributeSets attsets)
        {
            try
            {
                // The RENNETOR attribute set is created only if it is missing, so repeated exports
                // do not add duplicates.
                if (attsets.NameIsUsed["RENNETOR"] == true)
                {
                    // The existing set is only looked up; nothing is changed on it.
                    Inventor.AttributeSet existingSet = attsets["RENNETOR"];
                }
                else
                {
                    // The second argument false is passed to AttributeSets.Add with the fixed set
                    // name.
                    attsets.Add("RENNETOR", false);
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Builds the association text for one body by running the face, edge and vertex updates in
        /// that order on the same stored body map and joining their output. Exceptions are rethrown
        /// to the caller.
        /// </summary>
        private string UpdateAssocBody(GeomBodyMap geomBodyList, AssocBodyLabel assocBodyMap, AssocGlobalMap assocGlobalMap, Inventor.Document doc, AssocAttribTranslator assocAttribTranslator)
        {
            string str = "";
            try
            {
                str += UpdateAssocFace(geomBodyList, assocBodyMap, doc, assocAttribTranslator);
                str += UpdateAssocEdge(geomBodyList, assocBodyMap, doc, assocAttribTranslator);
                str += UpdateAssocVertex(geomBodyList, assocBodyMap, doc, assocAttribTranslator);
            }
            catch (Exception ex)
            {
                throw;
            }
            return str;
        }

        /// <summary>
        /// Brings stored face associations up to date with the current geometry. Each stored entity
        /// is bound again through its persistent key and saved context; a match takes the face's
        /// current transient key, and entities that fail to bind are removed. Faces that no stored
        /// entity matched are then given new reference keys and added. The result is one line per
        /// matched or new face.
        /// </summary>
        private string UpdateAssocFace(GeomBodyMap geomBodyList, AssocBodyLabel assocBodyMap, Inventor.Document doc, AssocAttribTranslator assocAttribTranslator)
        {
            
            string str = "";
            int num = 0;
            List<int> list = new List<int>();
            // Each stored entity carries its own context data, so binding does not depend on the
            // export's shared context.
            foreach (AssocEntity assocFaceId in assocBodyMap.Faces)
            {
                int oldTransKey = -1;
                
                object MatchType = null;
                Byte[] refKey = new byte[] { };

                // The stored persistent id is a string, and StringToKey turns it back into the
                // byte key that binding needs.
                doc.ReferenceKeyManager.StringToKey(assocFaceId.GetPersistentId(), ref refKey);
                // MatchType is received but not used; any binding result that is not null counts
                // as a match if it is a Face.
                object oObject = GetObjectFromReferenceKey(doc, refKey, assocFaceId.oContextData, out MatchType);
                if (oObject != null)
                {
                    Inventor.Face oFace = oObject as Inventor.Face;

                    if (oFace != null)
                    {
                        num++;
                        

                        // The current transient keys of matched faces are recorded so the second
                        // pass can skip them.
                        list.Add(oFace.TransientKey);
                        oldTransKey = assocFaceId.TransientKey;
                        assocFaceId.TransientKey = oFace.TransientKey;
                        assocFaceId.SetIsMatched(true);
                        // A matched face writes "FaceId: new, old, new", for example "FaceId: 42,
                        // 17, 42" when the stored key 17 now binds to face 42.
                        str += string.Format("{0}Id: {1}, {2}, {3}\r\n", new object[]
				{
					"Face",assocFaceId.TransientKey,oldTransKey,assocFaceId.TransientKey
				});
                        }
                    }
                
                else
                {
                    // Entities that cannot be bound are flagged unmatched and are dropped by
                    // RemoveUnMatched just below.
                    assocFaceId.SetIsMatched(false);
                }
            }
            // Pruning takes place before new faces are added, so the map holds only entities that
            // still bind, plus the new ones.
            assocBodyMap.Faces.RemoveUnMatched();
            
            // The new-face pass runs only when the body has more faces than were matched; if every
            // face was matched, nothing is added.
            if (geomBodyList.faces.Count > num)
            {
                foreach (Inventor.Face face in geomBodyList.faces)
                {

                    int key = face.TransientKey;

                    // IndexOf on a list is linear, so this check grows with the number of matched
                    // faces times the body's face count.
                    if (list.IndexOf(key) == -1)
                    {
                        int attrib = -1;
                        if (assocAttribTranslator != null)
                        {
                            // With a translator, the attribute label is read from the face and, if
                            // absent on an assembly proxy, from its native face; without a
                            // translator it stays -1.
                            attrib = AssocAttribTranslator.GetAttrib(
                                face.AttributeSets);
                            if (attrib == -1)
                            {
                                // Only proxies, that is faces seen in assembly context, have a
                                // native object to fall back to.
                                Inventor.FaceProxy oFaceProxy = face as Inventor.FaceProxy;
                                if (oFaceProxy != null)
                                {
                                    attrib = AssocAttribTranslator.GetAttrib(oFaceProxy.NativeObject.AttributeSets);
                                }
                            }
                        }

                        byte[] byteRefKey = new byte[] { };
                        byte[] byteContextData = new byte[] { };

                        // Faces whose key cannot be created are skipped completely: no entity and
                        // no output line.
                        if(GetReferenceKeyFromObject(doc, face, ref byteRefKey, ref byteContextData))
                        {
                            string refKey = doc.ReferenceKeyManager.KeyToString(ref byteRefKey);
                            // The new entity stores its own serialised context, the key as a
                            // string and the current transient key, so it can be matched on the
                            // next export.
                            AssocEntity aFace = new AssocEntity(byteContextData, refKey, face.TransientKey);
                            assocBodyMap.Faces.Add(aFace);

                            str += string.Format("{0}Id: {1}, {2}, {3}\r\n", new object[]
					        {
						        "Face",key,attrib,face.TransientKey
					        });
                        }

                    }

                }
            }

            return str;
        }

        /// <summary>
        /// Edge version of the face update, with the same two passes: bind and prune the stored
        /// edges, then add keys for unmatched edges, with output lines starting "EdgeId: ".
        /// </summary>
        private string UpdateAssocEdge(GeomBodyMap geomBodyList, AssocBodyLabel assocBodyMap, Inventor.Document doc, AssocAttribTranslator assocAttribTranslator)
        {
            
            string str = "";
            int num = 0;
            List<int> list = new List<int>();
            foreach (AssocEntity assocEdgeId in assocBodyMap.Edges) 
            {
                int oldTransKey = -1;

                object MatchType = null;
                Byte[] refKey = new byte[] { };

                doc.ReferenceKeyManager.StringToKey(assocEdgeId.GetPersistentId(), ref refKey);
                object oObject = GetObjectFromReferenceKey(doc, refKey, assocEdgeId.oContextData, out MatchType);
                if (oObject != null)
                {
                    Inventor.Edge oEdge = oObject as Inventor.Edge;

                    if (oEdge != null)
                    {
                        num++;
 

                        list.Add(oEdge.TransientKey);
                        oldTransKey = assocEdgeId.TransientKey;
                        assocEdgeId.TransientKey = oEdge.TransientKey;
                        assocEdgeId.SetIsMatched(true);
                        str += string.Format("{0}Id: {1}, {2}, {3}\r\n", new object[]
				{
					"Edge",assocEdgeId.TransientKey,oldTransKey,assocEdgeId.TransientKey
				});
                    }
                }
                else
                {
                    assocEdgeId.SetIsMatched(false);
                }
                   

            }
            assocBodyMap.Edges.RemoveUnMatched();
            
            // New edges are added only when the body has more edges than were matched.
            if (geomBodyList.edges.Count > num)
            {
                foreach (Inventor.Edge edge in geomBodyList.edges)
                {
                    int key = edge.TransientKey;

                    if (list.IndexOf(key) == -1)
                    {
                        int attrib = -1;
                        if (assocAttribTranslator != null)
                        {
                            attrib = AssocAttribTranslator.GetAttrib(
                                edge.AttributeSets);
                            if (attrib == -1)
                            {
                                Inventor.EdgeProxy oEdgeProxy = edge as Inventor.EdgeProxy;
                                if (oEdgeProxy != null)
                                {
                                    attrib = AssocAttribTranslator.GetAttrib(oEdgeProxy.NativeObject.AttributeSets);
                                }
                            }
                        }


                        byte[] byteRefKey = new byte[] { };
                        byte[] byteContextData = new byte[] { };

                        if (GetReferenceKeyFromObject(doc, edge, ref byteRefKey, ref byteContextData))
                        {
                            string refKey = doc.ReferenceKeyManager.KeyToString(ref byteRefKey);
                            AssocEntity assocEdge = new AssocEntity(byteContextData, refKey, edge.TransientKey);
                            assocBodyMap.Edges.Add(assocEdge);

                            str += string.Format("{0}Id: {1}, {2}, {3}\r\n", new object[]
					        {
						        "Edge",key,attrib,edge.TransientKey
					        });
                        }



                    }
                }
            }

            return str;
        }

        /// <summary>
        /// Vertex version of the same two-pass update. Its output lines start with "VertexId: ",
        /// the text that OutputBody looks for to choose the minimum vertex.
        /// </summary>
        private string UpdateAssocVertex(GeomBodyMap geomBodyList, AssocBodyLabel assocBodyMap, Inventor.Document doc, AssocAttribTranslator assocAttribTranslator)
        {
            
            string str = "";
            int num = 0;
            List<int> list = new List<int>();
            foreach (AssocEntity assocVertexId in assocBodyMap.Vertices)
            {
                int oldTransKey = -1;
                object MatchType = null;
                Byte[] refKey = new byte[] { };


                doc.ReferenceKeyManager.StringToKey(assocVertexId.GetPersistentId(), ref refKey);
                object oObject = GetObjectFromReferenceKey(doc, refKey, assocVertexId.oContextData, out MatchType);

                if (oObject != null)
                {
                    Inventor.Vertex oVertex = oObject as Inventor.Vertex;

                    if (oVertex != null)
                    {
                        num++;

                        list.Add(oVertex.TransientKey);
                        oldTransKey = assocVertexId.TransientKey;
                        assocVertexId.TransientKey = oVertex.TransientKey;
                        assocVertexId.SetIsMatched(true);
                        str += string.Format("{0}Id: {1}, {2}, {3}\r\n", new object[]
				{
					"Vertex",assocVertexId.TransientKey,oldTransKey,assocVertexId.TransientKey
				});
                    }
                }
                else
                {
                    assocVertexId.SetIsMatched(false);
                }

            }
            assocBodyMap.Vertices.RemoveUnMatched();
        
            // New vertices are added only when the body has more vertices than were matched.
            if (geomBodyList.vertices.Count > num)
            {
                foreach (Inventor.Vertex vertex in geomBodyList.vertices)
                {
                    int key = vertex.TransientKey;
                    if (list.IndexOf(key) == -1)
                    {
                        int attrib = -1;
                        if (assocAttribTranslator != null)
                        {
                            attrib = AssocAttribTranslator.GetAttrib(
                                vertex.AttributeSets);
                            if (attrib == -1)
                            {
                                Inventor.VertexProxy oVertexProxy = vertex as Inventor.VertexProxy;
                                if (oVertexProxy != null)
                                {
                                    attrib = AssocAttribTranslator.GetAttrib(oVertexProxy.NativeObject.AttributeSets);
                                }
                            }
                        }

                        byte[] byteRefKey = new byte[] { };
                        byte[] byteContextData = new byte[] { };

                        if (GetReferenceKeyFromObject(doc, vertex, ref byteRefKey, ref byteContextData))
                        {
                            string refKey = doc.ReferenceKeyManager.KeyToString(ref byteRefKey);
                            AssocEntity assocVertex = new AssocEntity(byteContextData, refKey, vertex.TransientKey);
                            assocBodyMap.Vertices.Add(assocVertex);

                            str += string.Format("{0}Id: {1}, {2}, {3}\r\n", new object[]
					        {
						        "Vertex",key,attrib,vertex.TransientKey
					        });
                        }
                    }
                }

            }

            return str;
        }

        /// <summary>
        /// Vertex overload of the key helper: a new context, the key, then the serialised context;
        /// null key and false on any exception.
        /// </summary>
        private bool GetReferenceKeyFromObject(Inventor.Document doc, Inventor.Vertex vertex, ref byte[] refKey, ref byte[] contextData)
        {
            try
            {
                int ContextObject = doc.ReferenceKeyManager.CreateKeyContext();
                vertex.GetReferenceKey(ref refKey, ContextObject);
                doc.ReferenceKeyManager.SaveContextToArray(ContextObject, ref contextData);
            }
            catch (Exception ex)
            {
                refKey = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the saved context, binds the key, and returns the bound object or null. When
        /// binding gives a collection, only its first item is returned, taken with the 1-based COM
        /// index.
        /// </summary>
        private object GetObjectFromReferenceKey(Inventor.Document oDoc, byte[] refKey, byte[] contextData, out object MatchType)
        {
            try
            {   
                object obj;               
                // A separate context id is loaded for each lookup from the entity's own saved
                // bytes.
                int ContextKey = oDoc.ReferenceKeyManager.LoadContextFromArray(ref contextData);
                obj = oDoc.ReferenceKeyManager.BindKeyToObject(ref refKey, ContextKey, out MatchType);

                if (obj is Inventor.ObjectCollection)
                    return ((Inventor.ObjectCollection)obj)[1];
                else
                    return obj;
            }
            catch (Exception ex)
            {
                // Every failure, including a key that no longer resolves, gives null with
                // MatchType null, which the update methods treat as unmatched.
                MatchType = null;
                return null;
            }
        }

        /// <summary>
        /// Applies several parameter assignments in one Inventor transaction. name and value are
        /// "§"-separated lists paired by position, so "a§b" with "1§2" sets a to 1 and b to 2. It
        /// returns 1 with status 3 when any name was not found; the change is still committed in
        /// that case, and the not-found names are passed to the handler as warning text.
        /// </summary>
        public long UpdateEquation(string name, string value, out int status)
        {
            long returnValue = 0;
            status = 0;

            string delimiter = "§";
            Char[] myDelimiter = delimiter.ToCharArray();
            
            string[] splitName = null;
            string[] splitValue = null;

            // Both strings are split with the same separator; value needs at least as many parts
            // as name, since each name index is used on the value array as well.
            splitName = name.Split(myDelimiter);
            splitValue = value.Split(myDelimiter);

		    Inventor.Transaction oTransaction = null;

            try
            {
                // Open transaction to enable correct model update.
                oTransaction = m_inventorApplication.TransactionManager._StartUnidentifiedTransaction();

                StringBuilder sbWarning = new StringBuilder();
                bool isFirstWarning = false;
                // status is overwritten on every pass, so after the loop it reflects only the last
                // parameter; not-found names are tracked through isFirstWarning.
                for ( int i = 0; i < splitName.GetLength(0); i++ )
                {
                    returnValue = UpdateEquationSingle(splitName[i], splitValue[i], out status);

                    // A not-found parameter sets returnValue back to 0, so it does not lead to an
                    // abort in finally, and adds its name to the warning text.
                    if (status == 3)
                    {
                        returnValue = 0;
                        if (!isFirstWarning)
                        {
                            sbWarning.Append(string.Format("The_following_parameters_were_not_found_in_Inventor_X#{0}", splitName[i]));
                            isFirstWarning = true;
                        }
                        else
                        {
                            sbWarning.Append(string.Format(", {0}", splitName[i]));
                        }
                    }
                }

                // Check if two or more similar named parameters are from different documents, show warnings if found
                IDuplicateParameterResolver duplicateParameterChecker = new DuplicateParameterResolver();
                // Warnings about same-named parameters in different documents are appended after
                // the not-found list.
                sbWarning.Append(duplicateParameterChecker.GetDuplicateNamesWarning(splitName, m_inventorApplication.ActiveDocument.DisplayName));
                
                // Called on every run, so an empty string replaces any warning left from an
                // earlier call.
                m_bidirectionalHandler.setLastWarnings(sbWarning.ToString());
                // Returning 1 here leaves the local returnValue at 0, so the finally block ends,
                // and does not abort, the transaction and keeps the parameters that were set.
                if (isFirstWarning)
                {
                    isFirstWarning = false;
                    status = 3;
                    //we must not abort the transaction in order to associate the attribut with the right component.
                    return 1;
                }
            }
            finally
            {	
                // The transaction is aborted only when returnValue or status is 1; status 1 comes
                // from there being no active document.
                if (returnValue == 1 || status == 1)
                {
			        oTransaction.Abort();		
				    returnValue = 1;
                }
                else if (oTransaction != null)
                    oTransaction.End();
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the text after the last backslash, or else after the last slash, or the whole
        /// string; for "dir\sub\Part1.ipt" it gives "Part1.ipt".
        /// </summary>
        string GetFileName(string fullPathFileName)
        {
            int pos = fullPathFileName.LastIndexOf("\\");
            if (pos != -1)
                return fullPathFileName.Substring(pos + 1);
            pos = fullPathFileName.LastIndexOf("/");
            if (pos != -1)
                return fullPathFileName.Substring(pos + 1);
            return fullPathFileName;
        }

        /// <summary>
        /// Sets one parameter, addressed as "param" or "param.file.ext". Part documents look only
        /// at their own parameters, using the full name. Assemblies try their own parameters first
        /// and then the referenced document whose file name matches. It returns 0 when found and,
        /// for assemblies, 1 with status 3 when not found.
        /// </summary>
        public long UpdateEquationSingle(string name, string value, out int status)
        {
            Inventor._Document doc = m_inventorApplication.ActiveDocument;
            if (doc == null)
            {
                status = 1;
                return 0;
            }

            string fileName = "";
            string paramName = name;
            // Everything after the first dot is taken as the file part, with the extension
            // lower-cased. "Len.Part1.IPT" gives fileName "Part1.ipt" and paramName "Len";
            // "Len.ipt" gives only "ipt".
            int firstPos = name.IndexOf(".");
            int lastPos = name.LastIndexOf(".");
            if (firstPos != -1)
            {
                fileName = name.Substring(firstPos + 1, lastPos - firstPos) + name.Substring(lastPos + 1).ToLower();
                paramName = name.Substring(0, firstPos);
            }

            Inventor.Parameters param;
            // Check if active document is Part or Assembly
            switch (doc.DocumentType)
            {
                case Inventor.DocumentTypeEnum.kAssemblyDocumentObject:

                    Inventor.AssemblyDocument asmDoc = (Inventor.AssemblyDocument)doc;

                    param = asmDoc.ComponentDefinition.Parameters;
                    bool paramFound = false;
                    long retUpdate;

                    // The assembly's own parameters are searched when no file was given or when
                    // its file name matches exactly.
                    if (fileName == "" || GetFileName(doc.FullFileName) == fileName)
                    {
                        retUpdate = UpdateParam(paramName, value, param, false, out status);
                        if (status == 0)
                            paramFound = true;
                    }

                    // If that fails, the referenced documents are searched by file name, part or
                    // assembly. The first document whose name matches decides the result, whether
                    // or not the parameter is found in it.
                    if (!paramFound)
                    {
                        // find "external" parameter

                        foreach (Inventor.Document file in asmDoc.AllReferencedDocuments)
                        {
                            string currFileName = GetFileName(file.FullFileName);
                            // Referenced file names get their extension lower-cased in the same
                            // way, so "Part1.IPT" becomes "Part1.ipt".
                            firstPos = currFileName.LastIndexOf(".");
                            currFileName = currFileName.Substring(0, firstPos + 1) + currFileName.Substring(firstPos + 1).ToLower();
                            if (file is Inventor.PartDocument)
                            {
                                // The comparison is case-sensitive for the base name, so
                                // "part1.ipt" and "Part1.ipt" do not match.
                                if (string.Compare(currFileName, fileName, false) != 0)
                                    continue;
                                param = ((Inventor.PartDocument)file).ComponentDefinition.Parameters;
                                retUpdate = UpdateParam(paramName, value, param, false, out status);
                                if (status != 0)
                                    break;
                                paramFound = true;
                                break;
                            }
                            else if (file is Inventor.AssemblyDocument)
                            {
                                if (string.Compare(currFileName, fileName, false) != 0)
                                    continue;
                                param = ((Inventor.AssemblyDocument)file).ComponentDefinition.Parameters;
                                retUpdate = UpdateParam(paramName, value, param, false, out status);
                                if (status != 0)
                                    break;
                                paramFound = true;
                                break;
                            }
                        }
                    }
                    // The final status and return value depend only on paramFound; the value
                    // returned by UpdateParam is replaced.
                    if (paramFound)
                    {
                        status = 0;
                        retUpdate = 0;
                    }
                    else
                    {
                        status = 3;
                        retUpdate = 1;
                    }
                    return retUpdate;

                case Inventor.DocumentTypeEnum.kPartDocumentObject:

                    Inventor.PartDocument partDoc = (Inventor.PartDocument)doc;

                    param = partDoc.ComponentDefinition.Parameters;

                    // In part documents the whole dotted name is used as the parameter name, so a
                    // "file" suffix makes the lookup fail.
                    return UpdateParam(name, value, param, false, out status);
            }

            status = 0;
            return 0;
        }

        /// <summary>
        /// Sets a parameter by name, user parameters first and then, unless bUserOnly is set, model
        /// parameters. It always returns 0. status is 3 when the name is not found or the
        /// expression is rejected, and 0 otherwise.
        /// </summary>
        static private long UpdateParam(string name, string value, Inventor.Parameters param, bool bUserOnly, out int status)
        {
            Inventor.UserParameter inParam = null;
            Inventor.ModelParameter modelParam = null;
            try
            {
                // The indexer throws for an unknown name, and that is taken to mean the parameter
                // does not exist.
                inParam = param.UserParameters[name];
            }
            catch (Exception ex)
            {
                inParam = null;
            }
            if (inParam != null)
            {
                try
                {
                    // An invalid expression causes an immediate return with status 3, and no
                    // fallback to a model parameter of the same name is tried.
                    inParam.Expression = value;
                }
                catch (Exception ex)
                {
                    status = 3;
                    return 0;
                }
            }
            else if (!bUserOnly)
            {
                try
                {
                    // Model parameters are looked up only when no user parameter has that name.
                    modelParam = param.ModelParameters[name];
                }
                catch (Exception ex)
                {
                    modelParam = null;
                }
                if (modelParam != null)
                {
                    try
                    {
                        modelParam.Expression = value;
                    }
                    catch (Exception ex)
                    {
                        status = 3;
                        return 0;
                    }
                }
            }
            // With bUserOnly set and no user parameter, modelParam is never assigned, so this
            // check reports not found.
            if (inParam == null && modelParam == null)
            {
                status = 3;
                return 0;
            }
            status = 0;
            return 0;
        }

        /// <summary>
        /// Opens a file using its last active design view representation. DocType is not used.
        /// status is 1 on any failure and 0 otherwise, and 0 is returned in both cases.
        /// </summary>
        public long OpenModel(string modelname, int DocType, out int status)
        {
            // Open model from file.

            try
            {
                // The stored view name is read from the file first and passed as the
                // "DesignViewRepresentation" option, so the model reopens in the view last used.
                String designView = m_inventorApplication.FileManager.GetLastActiveDesignViewRepresentation(modelname);
                
                Inventor.NameValueMap designViewMap = m_inventorApplication.TransientObjects.CreateNameValueMap();
                designViewMap.Value["DesignViewRepresentation"] = designView;
                // The third argument asks for the document to be opened visible.
                m_inventorApplication.Documents.OpenWithOptions(modelname, designViewMap, true);
            }
            catch (Exception ex)
            {
                status = 1;
                return 0;
            }
            
            status = 0;
            return 0;
        }

        /// <summary>
        /// Saves the active document to its own path, or as a copy at another path. Errors,
        /// including an empty filename, give status 1.
        /// </summary>
        public long SaveModel(string filename, out int status)
        {
            // Save as file.
            try
            {
                if (filename == null || filename.Length == 0)
                    throw new Exception("filename must not be empty");

                Inventor._Document doc = m_inventorApplication.ActiveDocument;
                
                // The current silent-operation setting is saved so the finally block can restore
                // it after suppressing dialogs during the save.
                bool silentOperation = m_inventorApplication.SilentOperation;

                // Silent mode for the Save As File Location folder dialog.
                m_inventorApplication.SilentOperation = true;

                try
                {
                    // The path is compared exactly, case included, with the document's path;
                    // anything else goes through SaveAs with true passed as the second argument.
                    if (filename.Equals(doc.FullFileName))
                        doc.Save();
                    else
                        doc.SaveAs(filename, true);
                }
                finally
                {
                    m_inventorApplication.SilentOperation = silentOperation;
                }
            }
            catch (Exception ex)
            {
                status = 1;
                return 0;
            }

            status = 0;
            return 0;
        }

        /// <summary>
        /// Calls CloseAll with false. status is 1 on any exception and 0 otherwise.
        /// </summary>
        public long Close(out int status)
        {
            // Close a model.
            try
            {
                //Close all documents without saving the changes.
                m_inventorApplication.Documents.CloseAll(false);
            }
            catch (Exception ex)
            {
                status = 1;
                return 0;
            }

            status = 0;
            return 0;
        }

        /// <summary>
        /// Asks Inventor to quit, which in turn deactivates this add-in. status is 1 if the call
        /// throws.
        /// </summary>
        public long Quit(out int status)
        {
            // Quit an application.

            try
            {
                //Close Inventor (This method Deactivate & terminated)
                m_inventorApplication.Quit();

            }
            catch (Exception ex)
            {
                status = 1;
                return 0;
            }

            status = 0;
            return 0;
        }

        /// <summary>
        /// Gives the unit abbreviation for type 1 (length) or type 2 (angle) of the active
        /// document. Any other type, or any failure, gives status 1, and unit keeps its last
        /// assigned value.
        /// </summary>
        public long getGeomunit(int type, out string unit, out int status)
        {
            // Starts as "in", so an early failure still hands back a unit string.
            unit = "in";
            status = 0;

            try
            {
                Inventor._Document doc = m_inventorApplication.ActiveDocument;
                Inventor.UnitsOfMeasure uoMeasure = doc.UnitsOfMeasure;
                switch (type)
                {
                    // length
                    case 1:
                        Inventor.UnitsTypeEnum lengthUnits = uoMeasure.LengthUnits;
                        switch (lengthUnits)
                        {
                            case Inventor.UnitsTypeEnum.kInchLengthUnits:
                                unit = "in";
                                break;
                            case Inventor.UnitsTypeEnum.kFootLengthUnits:
                                unit = "ft";
                                break;
                            case Inventor.UnitsTypeEnum.kCentimeterLengthUnits:
                                unit = "cm";
                                break;
                            case Inventor.UnitsTypeEnum.kMillimeterLengthUnits:
                                unit = "mm";
                                break;
                            case Inventor.UnitsTypeEnum.kMeterLengthUnits:
                                unit = "m";
                                break;
                            case Inventor.UnitsTypeEnum.kMicronLengthUnits:
                                unit = "um";
                                break;
                            case Inventor.UnitsTypeEnum.kYardLengthUnits:
                                unit = "yd";
                                break;
                            case Inventor.UnitsTypeEnum.kMileLengthUnits:
                                unit = "mi";
                                break;
                            default:
                                // Units without a short code here use Inventor's own string for
                                // the unit type.
                                unit = uoMeasure.GetStringFromType(lengthUnits);
                                break;
                        }
                        break;
                    // angle
                    case 2:
                        Inventor.UnitsTypeEnum angleUnits = uoMeasure.AngleUnits;
                        switch (angleUnits)
                        {
                            case Inventor.UnitsTypeEnum.kDegreeAngleUnits:
                                unit = "deg";
                                break;
                            case Inventor.UnitsTypeEnum.kRadianAngleUnits:
                                unit = "rad";
                                break;
                            default:
                                unit = uoMeasure.GetStringFromType(angleUnits);
                                break;
                        }
                        break;
                    default:
                        // An unknown type returns before the final status reset, so status stays
                        // 1.
                        status = 1;
                        return 0;
                }
            }
            catch (Exception ex)
            {
                status = 1;
                return 0;
            }

            status = 0;
            return 0;
        }
        #endregion

        /// <summary>
        /// Dictionary-based counterpart of UpdateEquation: one transaction, the updates done by
        /// UpdateEquationSingle2, and the not-found names joined into warning text for the handler.
        /// It returns 1 with status 3 when names are missing, and the transaction is still
        /// committed in that case.
        /// </summary>
        public long UpdateEquations(Dictionary<string, string> eqDic, Dictionary<string, string> topLevelEqDic, bool onlyTopLevelParameters, out int status)
        {
            status = 0;
            long returnValue = 0;
            List<string> notFoundParameters = new List<string>();
       
            Inventor.Transaction oTransaction = null;

            try
            {
                // Open transaction to enable correct model update
                oTransaction = m_inventorApplication.TransactionManager._StartUnidentifiedTransaction();

                StringBuilder sbWarning = new StringBuilder();
                bool isFirstWarning = false;

                // The dictionaries passed in are changed: entries that were set are removed, so
                // afterwards the caller holds only names that were not resolved.
                returnValue = UpdateEquationSingle2(eqDic, topLevelEqDic, onlyTopLevelParameters, out notFoundParameters, out status);
                // The warning lists the missing names after a fixed prefix, separated by ", ", for
                // example "...#a, b, c".
                if (notFoundParameters.Count != 0)
                {
                    isFirstWarning = true;
                    bool firstEntry = true;

                    foreach (string parName in notFoundParameters)
                    {
                        if (firstEntry)
                        {
                            sbWarning.Append(string.Format("The_following_parameters_were_not_found_in_Inventor_X#{0}", parName));
                            firstEntry = false;
                            continue;
                        }
                        else
                            sbWarning.Append(string.Format(", {0}", parName));
                    }
                }
                // Always called, so having no missing names clears earlier warnings.
                m_bidirectionalHandler.setLastWarnings(sbWarning.ToString());
                // return 1 leaves returnValue at 0, so the finally block ends the transaction and
                // keeps the partial update.
                if (isFirstWarning)
                {
                    isFirstWarning = false;
                    status = 3;
                    //we must not abort the transaction in order to associate the attribut with the right component.
                    return 1;
                }
            }
            finally
            {
                // Aborts only for returnValue or status 1, which UpdateEquationSingle2 produces
                // when there is no active document.
                if (returnValue == 1 || status == 1)
                {
                    oTransaction.Abort();
                    returnValue = 1;
                }
                else if (oTransaction != null)
                    oTransaction.End();
            }

            return returnValue;
        }

        /// <summary>
        /// Updates all parameter in the current document (part or assembly).
        /// The parameters belonging to a document are identified acording to the
        /// name of the document. A parameter name can be "name1.ParName" to inidcate
        /// that it belongs to the part/assembly "name1.ipt/.iam"
        /// </summary>
        /// <param name="eqDic">the parameter names and their expressions</param>
        /// <param name="topLevelEqDic">the top level parameter names and their expressions</param>
        /// <param name="onlyTopLevelParameters">whether only the top level parameters are set</param>
        /// <param name="notFoundParameters">the names of the parameters that were not found</param>
        /// <param name="status">OC status</param>
        /// <returns></returns>
        public long UpdateEquationSingle2(Dictionary<string, string> eqDic, Dictionary<string, string> topLevelEqDic, bool onlyTopLevelParameters,
            out List<string> notFoundParameters, out int status)
        {
            // Applies parameters by document. Part documents set every dictionary entry on their
            // own parameters. Assemblies first set topLevelEqDic on the assembly and then, unless
            // onlyTopLevelParameters is true, resolve each key "param.docpath" to a document and
            // set it there. status is 3 when anything stays unresolved.
            long returnValue = 0;
            status = 0;
            
            List<string> myList = new List<string>();
            notFoundParameters = new List<string>();

            Inventor._Document doc = m_inventorApplication.ActiveDocument;
            if (doc == null)
            {
                status = 1;
                return 0;
            }

            Inventor.Parameters param;
            // Check if active document is Part or Assembly
            switch (doc.DocumentType)
            {
                case Inventor.DocumentTypeEnum.kAssemblyDocumentObject:
                    Inventor.AssemblyDocument asmDoc = (Inventor.AssemblyDocument)doc;
                    // Top-level names are set on the assembly's own parameters first. With
                    // onlyTopLevelParameters the method returns right after; otherwise the
                    // not-found list from this step is kept and extended below.
                    param = asmDoc.ComponentDefinition.Parameters;

                    // Set top level parameters first
                    if (onlyTopLevelParameters)
                        return UpdateParam(topLevelEqDic, param, out notFoundParameters, out status);
                    else if (topLevelEqDic.Count != 0)
                        UpdateParam(topLevelEqDic, param, out notFoundParameters, out status);

                    // Maps document path keys to documents. The assembly itself is stored under
                    // its display name without extension, and that is also the key used for names
                    // that have no dot.
                    Dictionary<string, Inventor.Document> docs = new Dictionary<string, Inventor.Document>();

                    //Current asm doc
                    docs.Add(withoutSuffix(asmDoc.DisplayName), doc);

                    string currFileName = "";
                    Inventor.Document refDoc = null;
                    string prevFile = "", currFile = "";

                    // Every referenced document gets a key made of its own name and the chain of
                    // first referencing documents up to the top, joined with "@". "Bolt.ipt"
                    // inside "Sub.iam" inside "Top.iam" gives "Bolt@Sub@Top".
                    foreach (Inventor.Document file in asmDoc.AllReferencedDocuments)
                    {
                        currFileName = withoutSuffix(file.DisplayName);
                        // ReferencingDocuments is 1-based, so only the first referencing document
                        // is followed at each level; a document used in several places gets the
                        // key of that single path.
                        refDoc = file.ReferencingDocuments[1];
                        prevFile = withoutSuffix(refDoc.DisplayName);
                        currFile = currFileName + "@" + prevFile;

                        while (refDoc.ReferencingDocuments.Count != 0)
                        {
                            refDoc = refDoc.ReferencingDocuments[1];
                            currFile = currFile + "@" + withoutSuffix(refDoc.DisplayName);
                        }

                        // The first document that produces a given key keeps it and later
                        // duplicates are ignored.
                        if (!docs.ContainsKey(currFile))
                            docs.Add(currFile, file);
                    }
                    string paramName = "";
                    foreach (string pName in eqDic.Keys)
                    {
                        currFile = "";
                        // Everything after the first dot is the document key, so
                        // "Len.Bolt@Sub@Top" sets "Len" in that document. A key that contains a
                        // file extension, such as "Len.Bolt.ipt", would not match.
                        int firstPos = pName.IndexOf(".");

                        if (firstPos != -1)
                        {
                            currFile = pName.Substring(firstPos + 1);
                            paramName = pName.Substring(0, firstPos);
                        }
                        else
                            paramName = pName;

                        if (currFile == "")
                            currFile = withoutSuffix(asmDoc.DisplayName);

                        if (docs.ContainsKey(currFile))
                        {
                            refDoc = docs[currFile];
                            if (refDoc != null)
                            {
                                if (refDoc is Inventor.PartDocument)
                                    param = ((Inventor.PartDocument)refDoc).ComponentDefinition.Parameters;
                                else
                                    param = ((Inventor.AssemblyDocument)refDoc).ComponentDefinition.Parameters;

                                // This overload sets every model or user parameter with the name.
                                // Names whose key is missing from docs are neither set nor
                                // removed, and so end up reported as not found.
                                returnValue = UpdateParam(paramName, eqDic[pName], param, out status);
                                if (status == 0)
                                    myList.Add(pName);
                            }
                        }
                    }
                    // Set names are removed from eqDic after the loop, not inside it, because
                    // removing keys while iterating the dictionary would throw.
                    if (myList.Count != 0)
                    {
                        foreach (string parName in myList)
                            eqDic.Remove(parName);
                    }
                    if (eqDic.Count != 0)
                    {
                        // Whatever is left in eqDic is reported together with any top-level names
                        // not found earlier.
                        notFoundParameters.AddRange(eqDic.Keys);
                    }
                    if (notFoundParameters.Count != 0)
                    {
                        status = 3;
                    }
                    return returnValue;

                case Inventor.DocumentTypeEnum.kPartDocumentObject:
                    Inventor.PartDocument partDoc = (Inventor.PartDocument)doc;
                    param = partDoc.ComponentDefinition.Parameters;
                    // Part documents ignore topLevelEqDic and onlyTopLevelParameters and apply
                    // eqDic as it is.
                    return UpdateParam(eqDic, param, out notFoundParameters, out status);
            }

            status = 0;
            return 0;
        }

        /// <summary>
        /// Updates all parameters in the model from the parameter names and values in the given HashMaps.
        /// </summary>
        /// <param name="eqDic">Parameter names and values</param>
        /// <param name="param">Parameter list from the model</param>
        /// <param name="notFoundParameters">List with all parameter names that were not found</param>
        /// <param name="status">Status of run</param>
        /// <returns>0L on success</returns>
        static private long UpdateParam(Dictionary<string, string> eqDic, Inventor.Parameters param,
            out List<string> notFoundParameters, out int status)
        {
            // Model parameters are searched before user parameters. Each set name is removed from
            // the caller's dictionary, so after the call eqDic holds only the names that were not
            // found.
            status = 0;
            long returnValue = 0;

            notFoundParameters = new List<string>();
            List<string> myList = new List<string>();

            // Parameters are iterated and looked up in the dictionary, so this costs one pass over
            // the model parameters whatever the dictionary's size.
            foreach (Inventor.ModelParameter modelPar in param.ModelParameters)
            {
                if (eqDic.ContainsKey(modelPar.Name))
                {
                    modelPar.Expression = eqDic[modelPar.Name];
                    myList.Add(modelPar.Name);
                }
            }
            // Removal happens after iteration because eqDic is only read inside the loop; the list
            // is cleared so it can collect user parameters next.
            if (myList.Count != 0)
            {
                foreach (string parName in myList)
                    eqDic.Remove(parName);
                myList.Clear();
            }
            
            // no need to find all user parameters to set if there's none left to resolve
            if (eqDic.Count != 0)
            {
                foreach (Inventor.UserParameter userPar in param.UserParameters)
                {
                    if (eqDic.ContainsKey(userPar.Name))
                    {
                        userPar.Expression = eqDic[userPar.Name];
                        myList.Add(userPar.Name);
                    }
                }
                if (myList.Count != 0)
                {
                    foreach (string parName in myList)
                        eqDic.Remove(parName);
                }
            }
            // Any names left mean status 3; returnValue is always 0.
            if (eqDic.Count != 0)
            {
                notFoundParameters.AddRange(eqDic.Keys);
                status = 3;
            }
            return returnValue;
        }

        /// <summary>
        /// Updates a single parameter in the model from the given parameter name and value.
        /// </summary>
        /// <param name="parameterName">Parameter name</param>
        /// <param name="parameterValue">Parameter value</param>
        /// <param name="param">Parameter list from the model</param>
        /// <param name="status">Status of run</param>
        /// <returns>0L on success</returns>
        static private long UpdateParam(string parameterName, string parameterValue, Inventor.Parameters param, out int status)
        {
            // Sets every model parameter with the name; only when none has it are user parameters
            // tried. status is 3 when neither has the name, and the return value is always 0.
            status = 0;
            long returnValue = 0;

            bool foundParameter = false;
            // The loop does not stop at the first match, so each model parameter with this name
            // gets the value.
            foreach (Inventor.ModelParameter modelPar in param.ModelParameters)
            {
                if (modelPar.Name == parameterName)
                {
                    modelPar.Expression = parameterValue;
                    foundParameter = true;
                }
            }
            // User parameters are not checked once a model parameter matched, so a user parameter
            // with the same name is left unchanged in that case.
            if (!foundParameter)
            {
                foreach (Inventor.UserParameter userPar in param.UserParameters)
                {
                    if (userPar.Name == parameterName)
                    {
                        userPar.Expression = parameterValue;
                        foundParameter = true;
                    }
                }
                if (!foundParameter)
                    status = 3;
            }
            return returnValue;
        }
        /// <summary>
        /// Returns the file name without extension.
        /// </summary>
        /// <param name="docName">the file name with extension.</param>
        /// <returns></returns>
        public string withoutSuffix(string docName)
        {
            // Only the last extension is removed: "a.b.ipt" becomes "a.b", and a name without a
            // dot is returned unchanged.
            int firstPos = docName.LastIndexOf(".");
            if (firstPos != -1)
                return docName.Substring(0, firstPos);
            return docName;
        }

        /// <summary>
        /// When OW has opened before everyhting needs to be done, the body transfer should use this function to know wich bodies should be transfered
        /// to RENNETOR
        /// </summary>
        /// <param name="surfaceBodies"></param>
        public void SetHiddenBodiesToTransfer(HashSet<Inventor.SurfaceBody> surfaceBodies)
        {
            // Replaces the static set for every instance; passing null switches the body helpers
            // back to their normal visibility rules.
            Trace.WriteLine("SetHiddenBodiesToTransfer(List<SurfaceBody> surfaceBodies)");
            HiddenBodiesToTransfer = surfaceBodies;
        }

        /// <summary>
        /// Reads SelectionUI.m_IsSelectionsChanged without resetting it; SelectionChangedReceived
        /// sets it to false.
        /// </summary>
        public bool IsSelectionsChanged()
        {
            return SelectionUI.m_IsSelectionsChanged;
        }

        /// <summary>
        /// Called once a change has been handled, so the next IsSelectionsChanged returns false
        /// until the flag is set again.
        /// </summary>
        public void SelectionChangedReceived()
        {
            SelectionUI.m_IsSelectionsChanged = false;
        }

        #region NEW CODE FROM RENNETOR 5.0 Interface 
        /// <summary>
        /// Looks for an activated add-in whose ClientId matches the given id and that exposes an
        /// automation object, and stores that object for the export notifications. If none matches,
        /// the previous reference stays, and errors are ignored.
        /// </summary>
        public void RequestReciprocalAutomationConnection(string clientId)
        {
            // ClientId values are in braces and upper case, so "ab-12" is turned into "{AB-12}"
            // before the exact comparison.
            var partClientId = "{" + clientId.ToUpper() + "}";

            try
            {

                foreach (Inventor.ApplicationAddIn addIn in m_inventorApplication.ApplicationAddIns)
                {
                    // The first matching add-in is used and the search stops.
                    if (addIn.ClientId.Equals(partClientId) && (addIn.Activated) && (addIn.Automation != null))
                    {

                        OneWindowAutomation = addIn.Automation;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
            }

        }

        /// <summary>
        /// Tells the connected add-in that an export is starting (true) or finished (false) through
        /// a late-bound call to ModelIsBeingExportedByLiveLink. Without a connection nothing
        /// happens, and exceptions from the call are ignored.
        /// </summary>
        private void ModelIsBeingExported(bool preExport)
        {
            if (OneWindowAutomation != null)
            {
                try
                {
                    System.Diagnostics.Debug.WriteLine("Entering:: ModelIsBeingExported(bool preExport).");
                    ((dynamic)OneWindowAutomation).ModelIsBeingExportedByLiveLink(preExport);
                    System.Diagnostics.Debug.WriteLine("Exiting:: ModelIsBeingExported(bool preExport).");
                }
                catch (System.Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Returns the GuidAttribute value of a type in braces, or "" when the type has no such
        /// attribute, since indexing an empty array throws and the catch returns the empty string.
        /// </summary>
        private static string AddInGuid(Type t)
        {
            string guid = "";
            try
            {
                object[] customAttributes = t.GetCustomAttributes(typeof(GuidAttribute), false);
                GuidAttribute gAttr = (GuidAttribute)customAttributes[0];
                guid = "{" + gAttr.Value.ToString() + "}";

            }
            catch
            {
            }
            return guid;
        }

        /// <summary>
        /// Passes the handler object on to BidirectionalHandler unchanged; m_bidirectionalHandler
        /// has to exist, so Activate must have succeeded.
        /// </summary>
        public void SetActiveParameterListHandler(object activeParameterListHandler)
        {
            this.m_bidirectionalHandler.SetActiveParameterListHandler(activeParameterListHandler);
        } 

        /// <summary>
        /// Returns whatever parameter list handler BidirectionalHandler holds at the moment.
        /// </summary>
        public object GetParameterListHandler()
        {
            return this.m_bidirectionalHandler.GetParameterListHandler();
        }

        #endregion

        #region Parameter selection

        /// <summary>
        /// Sets the parameter UI state with the given flag and true as its second argument.
        /// </summary>
        public void InitializeParameterSelection(bool isHighestLiveLinkVerison)
        {
            m_bidirectionalHandler.ParameterUi.SetState(isHighestLiveLinkVerison, true);
        }
        #endregion

    }
}
