using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;

namespace Rennetor.CadInterface.Selections {
    /// <summary>
    /// Keeps named selections of an Inventor document in its private storage "InvSel", stream
    /// "InvSelStr", and merges, checks and copies them between document dictionaries.
    /// </summary>
    public class SelectionHandler {
        #region Members

        private Inventor.Application m_InventorApplication;

        /// <summary>
        /// Part features are matched by this raw object type value in the merge switch below, and
        /// it must stay a constant so it can be used as a case label.
        /// </summary>
        private const Inventor.ObjectTypeEnum PartFeatureObjectType = (Inventor.ObjectTypeEnum)83886848;

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor for this class
        /// </summary>
        /// <param name="inventorApplication">Inventor 2012 Application object</param>
        public SelectionHandler(Inventor.Application inventorApplication) {
            // The "as" cast turns an argument of the wrong runtime type into null instead of
            // throwing, so later use of the field would fail rather than this constructor.
            this.m_InventorApplication = inventorApplication as Inventor.Application;
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// Saves the list of id's for Inventor objects to a Document's private storage (part/assembly)
        /// </summary>
        /// <param name="topLevelDocument">The Document for which the selections should be saved</param>
        /// <param name="fileStream">Stream holding the serialized selections</param>
        /// <returns>
        /// False if the selection dictionary could not be stored under the document's private storage or 
        /// if the files private storage is corrupt. True is returned upon successful save of the selections for
        /// a document in to the private storage.
        /// </returns>
        public bool SaveSelectionsToInventorFile(Inventor.Document topLevelDocument, System.IO.Stream fileStream) {
            // Both COM objects start as null so the finally block releases only what was actually
            // opened.
            IStream targetStream = null;
            IStorage targetStorage = null;

            try {
                // A null document returns false before any storage is opened or created.
                if (topLevelDocument != null) {
                    // Open and create private storage in target
                    targetStorage = (IStorage)topLevelDocument.GetPrivateStorage("InvSel", true);
                    if (targetStorage == null) {
                        return false;
                    }

                    // Create and open stream inside private storage
                    targetStorage.CreateStream("InvSelStr", (uint)(STGM.STGM_CREATE | STGM.STGM_READWRITE | STGM.STGM_SHARE_EXCLUSIVE), 0, 0, out targetStream);
                    if (targetStream == null) {
                        return false;
                    }
                }
                else {
                    return false;
                }

                // Write the string containing selection list to the target stream
                byte[] sourceBytes = new byte[0];

                List<Byte> byteList = new List<byte>();
                // Rewinding first means the whole stream is written, even if the caller left the
                // position at its end.
                fileStream.Position = 0;
                // The loop runs Length times, and a -1 from ReadByte is skipped so that a stream
                // shorter than reported never adds a bogus byte.
                for (int x = 0; x < fileStream.Length; x++) {
                    int data = fileStream.ReadByte();
                    if (data != -1) {
                        byteList.Add(Convert.ToByte(data));
                    }
                }
                sourceBytes = byteList.ToArray();
                // The caller's stream is closed here and again in finally, so it can't be reused
                // after this call, whether or not saving worked.
                fileStream.Close();

                IntPtr written = IntPtr.Zero;
                // Passing IntPtr.Zero for the written count means the number of bytes actually
                // written is never reported back.
                targetStream.Write(sourceBytes, sourceBytes.Length, written);

                // Commit both changes made to target streams
                targetStream.Commit((int)STGC.STGC_OVERWRITE);
                targetStorage.Commit((uint)STGC.STGC_OVERWRITE);
            }
            catch (System.Exception ex) {
                // Error: Failed to create document selections storage
                return false;
            }
            finally {
                // release Inventor storage objects
                if (targetStream != null) {
                    Marshal.ReleaseComObject(targetStream);
                    targetStream = null;
                }
                if (targetStorage != null) {
                    Marshal.ReleaseComObject(targetStorage);
                    targetStorage = null;
                }
                // close the stream memory
                fileStream.Close();
            }
            // Any exception returns false in the catch above, so reaching here means the write and
            // commit succeeded.
            return true;
        }
        /// <summary>
        /// Clears the selections stored in an Inventor's file private storage
        /// </summary>
        /// <param name="topLevelDocument">The Document for which the selections should be cleared</param>
        /// <returns>False if the private storage could not be opened, otherwise true</returns>
        public bool ClearSelectionsInInventorFile(Inventor.Document topLevelDocument) {
            // The clear uses the same storage and stream names as the save, so it targets the data
            // the save wrote.
            IStream targetStream = null;
            IStorage targetStorage = null;

            try {
                if (topLevelDocument != null) {
                    // Open and create private storage in target
                    targetStorage = (IStorage)topLevelDocument.GetPrivateStorage("InvSel", true);
                    if (targetStorage == null) {
                        return false;
                    }

                    // Create and open stream inside private storage
                    targetStorage.CreateStream("InvSelStr", (uint)(STGM.STGM_CREATE | STGM.STGM_READWRITE | STGM.STGM_SHARE_EXCLUSIVE), 0, 0, out targetStream);
                    if (targetStream == null) {
                        return false;
                    }
                }
                else {
                    return false;
                }

                // Write the string containing selection list to the target stream
                string sourceString = "";
                // An empty string gives a zero-length array, so the stream is left holding no
                // selection bytes.
                byte[] sourceBytes = System.Text.Encoding.ASCII.GetBytes(sourceString);
                IntPtr written = IntPtr.Zero;
                targetStream.Write(sourceBytes, sourceBytes.Length, written);

                // Commit both changes made to target streams
                targetStream.Commit((int)STGC.STGC_OVERWRITE);
                targetStorage.Commit((uint)STGC.STGC_OVERWRITE);
            }
            catch (System.Exception ex) {
                // Error: Failed to create document selections storage
                return false;
            }
            finally {
                // release Inventor storage objects
                if (targetStream != null) {
                    Marshal.ReleaseComObject(targetStream);
                    targetStream = null;
                }
                if (targetStorage != null) {
                    Marshal.ReleaseComObject(targetStorage);
                    targetStorage = null;
                }
            }
            // As with saving, any exception returns false above.
            return true;
        }


        /// <summary>
        /// Loads selections from Inventor private storage and places them in a stream
        /// for use by the CS Server. 
        /// </summary>
        /// <param name="topLevelDocument">Document object for the part/assembly</param>
        /// <param name="stream">Stream receiving the selections stored in the document</param>
        /// <returns>False if no selection stream were found in the private storage or if
        /// reading the selections from the private storage failed</returns>
        public bool LoadSelectionsFromInventorFile(Inventor.Document topLevelDocument, out System.IO.Stream stream) {
            IStream sourceStream = null;
            IStorage sourceStorage = null;
            System.Runtime.InteropServices.ComTypes.STATSTG VBStatStorage = new System.Runtime.InteropServices.ComTypes.STATSTG();
            // The out stream is created before any check, so callers get a non-null, empty
            // MemoryStream even when false is returned.
            stream = new MemoryStream();
            try {
                // Asking HasPrivateStorage first avoids calling GetPrivateStorage with
                // create=false on a document that never stored selections.
                if (!topLevelDocument.HasPrivateStorage("InvSel")) {
                    return false;
                }

                // Passing false opens the storage only if it exists and does not create it.
                sourceStorage = (IStorage)topLevelDocument.GetPrivateStorage("InvSel", false);
                if (sourceStorage == null) {
                    return false;
                }

                sourceStorage.OpenStream("InvSelStr", IntPtr.Zero, (uint)(STGM.STGM_READWRITE | STGM.STGM_SHARE_EXCLUSIVE), 0, out sourceStream);
                if (sourceStream == null) {
                    return false;
                }

                // Stat supplies the stream size cbSize, which sets the length of the read buffer.
                sourceStream.Stat(out VBStatStorage, (int)STATFLAG.STATFLAG_DEFAULT);


                // convert to byte array:
                byte[] pscb = new byte[VBStatStorage.cbSize];
                sourceStream.Read(pscb, pscb.Length, IntPtr.Zero);
                // The stream was opened read-write, so it is committed before release even though
                // this method only reads.
                sourceStream.Commit((int)STGC.STGC_CONSOLIDATE);

                {
                    // The MemoryStream is returned positioned at its end after the copy, so
                    // readers must rewind it first.
                    stream.Position = 0;
                    foreach (var item in pscb) {
                        stream.WriteByte(item);
                    }
                }
                // stream is now ready for post-processing
                return true;


            }
            catch (System.Exception ex) {
                // Reading the stream failed
                return false;
            }
            finally {
                // release Inventor storage objects
                if (sourceStream != null) {
                    Marshal.ReleaseComObject(sourceStream);
                    sourceStream = null;
                }
                if (sourceStorage != null) {
                    Marshal.ReleaseComObject(sourceStorage);
                    sourceStorage = null;
                }
            }
        }

        /// <summary>
        /// Adds the selections loaded from Inventor's file private storage to the document
        /// dictionary for the current document. Duplicate selection entries are avoided as
        /// a selection given it's name (i.e. Material1) may or may not exist previously in
        /// the current document. If it doesn't exist then the new selection is copied in to
        /// the current document dictionary. But if it already exists then a check is done for a
        /// duplicate of the entity (i.e. face, edge or part) within the list of other possible
        /// entities. Duplicates are muted out.
        /// </summary>
        /// <param name="newDocumentDictionary">Selections of the current session</param>
        /// <param name="loadedDocumentDictionary">Selection loaded from Inventor file</param>
        /// <param name="activeDocumentName">Current document's name</param>
        public void AddLoadedSelectionsToActiveDocumentDictionary(DocumentDictionary newDocumentDictionary,
                                                                  DocumentDictionary loadedDocumentDictionary,
                                                                  string activeDocumentName) {
            // This flag is shared across all current entities for one loaded entity and is reset
            // after each check, so one match anywhere marks the loaded entity as a duplicate.
            bool duplicate = false;

            SelectionsDictionary loadedInventorDocumentDictionary = null;
            Inventor.ObjectTypeEnum type;

            // Every loaded document's selections are merged into the one active document name,
            // whatever name they were loaded under.
            foreach (string loadedInventorDocument in loadedDocumentDictionary.Keys) {

                loadedInventorDocumentDictionary = loadedDocumentDictionary[loadedInventorDocument];

                // Loop for each selection (i.e. Material1, Material2..) in the document dictionary
                foreach (string loadedSelection in loadedInventorDocumentDictionary.Keys) {
                    // Loop for each entity stored under the selection

                    foreach (SelectionEntityObject loadedSelectionEntityObject in loadedInventorDocumentDictionary[loadedSelection]) {
                        // check if the selection exists in the new dictionary
                        if (newDocumentDictionary.ContainsKey(activeDocumentName) &&
                            newDocumentDictionary[activeDocumentName].ContainsKey(loadedSelection)) {

                            // selection exists already, now check if the effective entity of this selection type
                            // has not been previously selected (duplicated) in a previous selection session
                            foreach (SelectionEntityObject currentDocumentSelectionEntityObject in
                                     newDocumentDictionary[activeDocumentName][loadedSelection]) {

                                // Type is read by late-bound reflection so any Inventor COM entity
                                // can be tested without knowing its interface.
                                if (currentDocumentSelectionEntityObject.entity == null) continue;
                                type = (Inventor.ObjectTypeEnum)currentDocumentSelectionEntityObject.entity.GetType().InvokeMember("Type", System.Reflection.BindingFlags.GetProperty, null, currentDocumentSelectionEntityObject.entity, null);
                                // A loaded entity that is null keeps type 0 and so matches no
                                // current entity type.
                                Inventor.ObjectTypeEnum loadedEntityObjectType = 0;

                                if (loadedSelectionEntityObject.entity != null) {
                                    loadedEntityObjectType = (Inventor.ObjectTypeEnum)loadedSelectionEntityObject.entity.GetType().InvokeMember("Type", System.Reflection.BindingFlags.GetProperty, null, loadedSelectionEntityObject.entity, null);
                                }

                                // verify if an Inventor entity object is of the same type, i.e. face
                                if (type == loadedEntityObjectType) {
                                    // cast the entity object to the correct Inventor object
                                    switch (type) {
                                        case Inventor.ObjectTypeEnum.kFaceObject:
                                            // These casts compare references, so only the same COM
                                            // wrapper object counts as a duplicate, not an equal
                                            // but separate object.
                                            if ((currentDocumentSelectionEntityObject.entity as Inventor.Face) != (loadedSelectionEntityObject.entity as Inventor.Face)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case Inventor.ObjectTypeEnum.kFaceProxyObject:
                                            if ((loadedSelectionEntityObject.entity as Inventor.FaceProxy) != (currentDocumentSelectionEntityObject.entity as Inventor.FaceProxy)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case Inventor.ObjectTypeEnum.kEdgeObject:
                                            if ((loadedSelectionEntityObject.entity as Inventor.Edge) != (currentDocumentSelectionEntityObject.entity as Inventor.Edge)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case Inventor.ObjectTypeEnum.kEdgeProxyObject:
                                            if ((loadedSelectionEntityObject.entity as Inventor.EdgeProxy) != (currentDocumentSelectionEntityObject.entity as Inventor.EdgeProxy)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case Inventor.ObjectTypeEnum.kVertexObject:
                                            if ((loadedSelectionEntityObject.entity as Inventor.Vertex) != (currentDocumentSelectionEntityObject.entity as Inventor.Vertex)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case Inventor.ObjectTypeEnum.kVertexProxyObject:
                                            if ((loadedSelectionEntityObject.entity as Inventor.VertexProxy) != (currentDocumentSelectionEntityObject.entity as Inventor.VertexProxy)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case PartFeatureObjectType:
                                            if ((loadedSelectionEntityObject.entity as Inventor.PartFeature) != (currentDocumentSelectionEntityObject.entity as Inventor.PartFeature)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case Inventor.ObjectTypeEnum.kSurfaceBodyObject:
                                            if ((loadedSelectionEntityObject.entity as Inventor.SurfaceBody) != (currentDocumentSelectionEntityObject.entity as Inventor.SurfaceBody)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case Inventor.ObjectTypeEnum.kSurfaceBodyProxyObject:
                                            if ((loadedSelectionEntityObject.entity as Inventor.SurfaceBodyProxy) != (currentDocumentSelectionEntityObject.entity as Inventor.SurfaceBodyProxy)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case Inventor.ObjectTypeEnum.kComponentOccurrenceObject:
                                            if ((loadedSelectionEntityObject.entity as Inventor.ComponentOccurrence) != (currentDocumentSelectionEntityObject.entity as Inventor.ComponentOccurrence)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case Inventor.ObjectTypeEnum.kComponentOccurrenceProxyObject:
                                            if ((loadedSelectionEntityObject.entity as Inventor.ComponentOccurrenceProxy) != (currentDocumentSelectionEntityObject.entity as Inventor.ComponentOccurrenceProxy)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case Inventor.ObjectTypeEnum.kAssemblyComponentDefinitionObject:
                                            if ((loadedSelectionEntityObject.entity as Inventor.AssemblyComponentDefinition) != (currentDocumentSelectionEntityObject.entity as Inventor.AssemblyComponentDefinition)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        case Inventor.ObjectTypeEnum.kPartComponentDefinitionObject:
                                            if ((loadedSelectionEntityObject.entity as Inventor.PartComponentDefinition) != (currentDocumentSelectionEntityObject.entity as Inventor.PartComponentDefinition)) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;

                                        default:
                                            // Every other type is compared by object reference.
                                            if ((object)loadedSelectionEntityObject.entity != (object)currentDocumentSelectionEntityObject.entity) {
                                                break;
                                            }
                                            duplicate = true;
                                            break;
                                    }
                                }
                            }

                            // add the loaded selection to the proper selection type in the document dictionary
                            if (duplicate == false)
                                newDocumentDictionary.Add(activeDocumentName, loadedSelection, loadedSelectionEntityObject);
                            else
                                duplicate = false;

                        }
                        else {
                            // add the loaded selection even if it doesn't exist in the new dictionary since it will be a new selection type (i.e. material2)
                            // or first time the part/assembly's selections are loaded into current session document dictionary
                            newDocumentDictionary.Add(activeDocumentName, loadedSelection, loadedSelectionEntityObject);
                        }

                    }
                }

                // The two flags are overwritten from each loaded document in turn, so the last
                // loaded document's flags win.
                if (newDocumentDictionary.ContainsKey(activeDocumentName)) {
                    newDocumentDictionary[activeDocumentName].GenerateMaterialSelections =
                        loadedDocumentDictionary[loadedInventorDocument].GenerateMaterialSelections;
                    newDocumentDictionary[activeDocumentName].SaveSelectionListInInvFile =
                        loadedDocumentDictionary[loadedInventorDocument].SaveSelectionListInInvFile;
                }
            }
        }

        /// <summary>
        /// Verifies the integrity of the active document dictionary selections
        /// by testing the transient key of each selection. If a selection is 
        /// invalid then a FALSE value is returned. True is returned if all selection
        /// transient keys are valid for the active document.
        /// </summary>
        /// <param name="documentDictionary">Selection dictionary with selections for Inventor documents</param>
        /// <param name="documentName">Full pathname of active Inventor document running in Inventor</param>
        /// <returns>
        /// False if a single selection in the current document's selection list has an invalid transient key.
        /// True if all transient key's are valid.
        /// </returns>
        public bool TestIntegrityOfActiveDocumentSelections(DocumentDictionary documentDictionary,
                                                            string documentName) {
            // Returns false on the first entity whose probe property throws; types not listed in
            // the switch are not tested and pass.
            Inventor.ObjectTypeEnum type;

            // The document name must already be a key, or this indexer throws.
            foreach (string selections in documentDictionary[documentName].Keys) {


                foreach (SelectionEntityObject selectionEntityObject in documentDictionary[documentName][selections]) {

                    if (selectionEntityObject.entity == null) {
                        return false;
                    }
                    type = (Inventor.ObjectTypeEnum)selectionEntityObject.entity.GetType().InvokeMember("Type", System.Reflection.BindingFlags.GetProperty, null, selectionEntityObject.entity, null);

                    // cast the entity object to the correct Inventor object
                    switch (type) {
                        case Inventor.ObjectTypeEnum.kFaceObject:
                            // Reading TransientKey is only a probe: the value is unused, and an
                            // exception means the entity no longer resolves.
                            try {
                                int TransientKey = (selectionEntityObject.entity as Inventor.Face).TransientKey;
                            }
                            catch (System.Exception e) {
                                return false;
                            }
                            break;

                        case Inventor.ObjectTypeEnum.kFaceProxyObject:
                            try {
                                int TransientKey = (selectionEntityObject.entity as Inventor.FaceProxy).TransientKey;
                            }
                            catch (System.Exception e) {
                                return false;
                            }
                            break;

                        case Inventor.ObjectTypeEnum.kEdgeObject:
                            try {
                                int TransientKey = (selectionEntityObject.entity as Inventor.Edge).TransientKey;
                            }
                            catch (System.Exception e) {
                                return false;
                            }
                            break;

                        case Inventor.ObjectTypeEnum.kEdgeProxyObject:
                            try {
                                int TransientKey = (selectionEntityObject.entity as Inventor.EdgeProxy).TransientKey;
                            }
                            catch (System.Exception e) {
                                return false;
                            }
                            break;

                        case Inventor.ObjectTypeEnum.kVertexObject:
                            try {
                                int TransientKey = (selectionEntityObject.entity as Inventor.Vertex).TransientKey;
                            }
                            catch (System.Exception e) {
                                return false;
                            }
                            break;

                        case Inventor.ObjectTypeEnum.kVertexProxyObject:
                            try {
                                int TransientKey = (selectionEntityObject.entity as Inventor.VertexProxy).TransientKey;
                            }
                            catch (System.Exception e) {
                                return false;
                            }
                            break;

                        case Inventor.ObjectTypeEnum.kAssemblyComponentDefinitionObject:
                            try {
                                // Component definitions and occurrences have no TransientKey, so
                                // reading SurfaceBodies is used as the probe instead.
                                Inventor.SurfaceBodies SurfaceBodies = (selectionEntityObject.entity as Inventor.AssemblyComponentDefinition).SurfaceBodies;
                            }
                            catch (System.Exception e) {
                                return false;
                            }
                            break;

                        case Inventor.ObjectTypeEnum.kPartComponentDefinitionObject:
                            try {
                                Inventor.SurfaceBodies SurfaceBodies = (selectionEntityObject.entity as Inventor.PartComponentDefinition).SurfaceBodies;
                            }
                            catch (System.Exception e) {
                                return false;
                            }
                            break;

                        case Inventor.ObjectTypeEnum.kComponentOccurrenceObject:
                            try {
                                Inventor.SurfaceBodies SurfaceBodies = (selectionEntityObject.entity as Inventor.ComponentOccurrence).SurfaceBodies;
                            }
                            catch (System.Exception e) {
                                return false;
                            }
                            break;

                        case Inventor.ObjectTypeEnum.kComponentOccurrenceProxyObject:
                            try {
                                Inventor.SurfaceBodies SurfaceBodies = (selectionEntityObject.entity as Inventor.ComponentOccurrenceProxy).SurfaceBodies;
                            }
                            catch (System.Exception e) {
                                return false;
                            }
                            break;

                    }



                }


            }

            // All selections have a valid transient key
            return true;
        }

       

        /// <summary>
        /// Safe copy of DocumentDictionary source to target dictionary selection set
        /// </summary>
        /// <param name="source">source SelectionsDictionary</param>
        /// <param name="target">target SelectionsDictionary</param>
        /// <param name="documentName">Inventor document name</param>
        public void CopyDocumentDictionary(DocumentDictionary source,
                                          DocumentDictionary target,
                                          string documentName) {

            // Does nothing when the source has no entry for the document, and leaves the target
            // untouched.
            if (source.ContainsKey(documentName)) {
                SelectionsDictionary sel = source[documentName];
                if (sel.Keys.Count != 0) {
                    foreach (string selectionName in sel.Keys) {
                        if (sel[selectionName].Count != 0) {
                            foreach (SelectionEntityObject eo in sel[selectionName]) {
                                // Each entity wrapper is cloned field by field, but the Inventor
                                // entity and the other values are shared, not deep-copied.
                                SelectionEntityObject eoCopy = new SelectionEntityObject();
                                {
                                    eoCopy.entity = eo.entity;
                                    eoCopy.EntityId = eo.EntityId;
                                    eoCopy.ContextData = eo.ContextData;
                                    eoCopy.DocumentGuid = eo.DocumentGuid;
                                    eoCopy.transientKey = eo.transientKey;
                                    eoCopy.SelectionEntityType = eo.SelectionEntityType;
                                }
                                target.Add(documentName, selectionName, eoCopy);
                            }
                        }
                        else {
                            // An empty selection is still created in the target, so its name
                            // survives the copy.
                            target.Add(documentName, selectionName);
                        }
                        // The flags are set again for every selection name; the value is always
                        // the same source document's flags.
                        target[documentName].GenerateMaterialSelections =
                                    source[documentName].GenerateMaterialSelections;
                        target[documentName].SaveSelectionListInInvFile =
                                    source[documentName].SaveSelectionListInInvFile;
                    }
                }
            }
        }

        #endregion
    }
}
