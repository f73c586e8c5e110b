/*
 * Exports the 3D geometry of the current drawing into a timestamped folder next to the associated
 * file, writing one ACIS .sat file per solid, surface, region or body and one .txt file per solid
 * or surface, which holds its transform, per-face and per-edge colours and material selections.
 * GetGeometry sets the output folder and then calls ExportGeometry. ExportGeometry selects every
 * entity, records block material overrides, and hands each entity to ExportBody. ExportBody
 * recurses into block references, composing transforms and handle prefixes along the way. Before
 * the text file is written, the faces and edges of solids and surfaces are recoloured with
 * sequential RGB values so that each subentity can be identified. An idle-time UNDO is queued to
 * revert that recolouring afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Rennetor.LiveLink.AutoCAD.Loader;
using Surface = Autodesk.AutoCAD.DatabaseServices.Surface;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    /// <summary>
    /// Keeps per-export state in fields: _RennetorTempFolder is set by GetGeometry, _GeometryFiles
    /// is reset by ExportGeometry, and _FileCounter is incremented during the walk. ExportGeometry
    /// and ExportBody therefore depend on GetGeometry having set the folder first, or on the caller
    /// setting it some other way.
    /// </summary>
    public class GeometryExtractor : IGeometryExtractor
    {
        /// <summary>
        /// Set only when SelectAll returns a status other than OK. It is never cleared, so a later
        /// successful export still reports the old message.
        /// </summary>
        public string LastError { get; private set; }

        private string _LastTime;
        private string _RennetorTempFolder;
        /// <summary>
        /// Numbers the .sat/.txt pairs. Nothing in this class resets it, so numbering continues
        /// across exports made with the same instance.
        /// </summary>
        private int _FileCounter;
        /// <summary>
        /// Only its Logging flag is read, to decide whether exported files are copied to the log
        /// folder.
        /// </summary>
        private Constants _Constant = new Constants();
        /// <summary>
        /// Written to each text file as the LengthUnit line unless it equals "undefined".
        /// </summary>
        private string _LinearUnit;
        /// <summary>
        /// Collects every written .txt and .sat path for the current export. Files are added by
        /// ExportTxtFile and ExportBody and returned by ExportGeometry.
        /// </summary>
        private List<string> _GeometryFiles;
        /// <summary>
        /// Fixed offset added by TrueColourNumber to the packed RGB value. Every colour number
        /// written to the text files is this base plus the sequential index assigned in
        /// ColourEdges.
        /// </summary>
        private readonly int _TrueColourBase = -1040187392;

        /// <summary>
        /// The AutoCAD database of the current drawing.
        /// </summary>
        private Database _Database;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="database">
        /// The AutoCAD database of the current drawing.
        /// </param>
        /// <param name="linearunit">
        /// The linear unit of the current drawing.
        /// </param>
        public GeometryExtractor(Database database, string linearunit)
        {
            _Database = database;
            _LinearUnit = linearunit;
        }

        /// <summary>
        /// Gets the geometries from the cad database that is passed in the constructor. A new
        /// folder with all the geoemtry is created with each geometry being a sat file
        /// accompanied by a text file.
        /// </summary>
        /// <param name="assocfilename">
        /// The AssocFile name, contains the file extension.
        /// </param>
        /// <returns>
        /// The exported geometry files.
        /// </returns>
        public IEnumerable<string> GetGeometry(string assocfilename)
        {
            IEnumerable<string> geometries = new List<string>();

            try
            {
                // Stored in _LastTime, but ExportGeometry builds its folder name from its own
                // fresh timestamp.
                string time = GetTimeStamp();
                _LastTime = time;

                // Must run before ExportGeometry, because CreateFileName combines this folder with
                // the per-export subfolder.
                _RennetorTempFolder = GetRennetorTempFolder(assocfilename);

                // If an AutoCAD exception escapes, this assignment never happens, and the caller
                // gets the initial empty list even if some files were already written.
                geometries = ExportGeometry();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
            }

            return geometries;
        }

        /// <summary>
        /// Gets the name of the AssocFile dir.
        /// </summary>
        /// <param name="assocFileName">
        /// The assoc file name.
        /// </param>
        /// <returns>
        /// The dir of the AssocFile.
        /// </returns>
        private string GetRennetorTempFolder(string assocFileName)
        {
            // Keeps everything up to and including the last backslash: "C:\p\a.dwg" gives "C:\p\".
            // With no backslash, LastIndexOf returns -1, so the result is an empty string and
            // output goes under the current directory.
            return assocFileName.Substring(0, assocFileName.LastIndexOf("\\") + 1);
        }

        /// <summary>
        /// Gets the current time.
        /// </summary>
        /// <returns>
        /// The current file name time.
        /// </returns>
        private string GetTimeStamp()
        {
            // Local time with one-second resolution, so two exports started within the same second
            // get the same folder name.
            return DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Exports the current drawing geometry. A new folder is created that contains all the geoemtry,
        /// each geoemtry is in a sat file along with a text file that describes its transform, colours
        /// and selections.
        /// </summary>
        /// <returns>
        /// The exported geometry files.
        /// </returns>
        public IEnumerable<string> ExportGeometry()
        {
            // Reset here so the returned list holds only this export's files. ExportBody and
            // ExportTxtFile append to it during the walk.
            _GeometryFiles = new List<string>();
            Editor edtr = Active.Editor;
            PromptSelectionResult selection = edtr.SelectAll();

            // Any non-OK status, including an empty drawing, ends the export with an empty list
            // and LastError set.
            if (selection.Status != PromptStatus.OK)
            {
                LastError = "The_AutoCAD_document_contains_no_geometry";
                return _GeometryFiles;
            }

            List<ObjectId> objectids = new List<ObjectId>();
            string stamp = GetTimeStamp();
            // Subfolder name shared by every file of this export and by the log backup copy, for
            // example "LLACAD_<stamp>".
            string folder = "LLACAD_" + stamp;
            objectids = selection.Value.GetObjectIds().ToList<ObjectId>();
            Dictionary<string, string> blockMaterialName = new Dictionary<string, string>();

            // First pass: builds a map from block definition name to the material set on a
            // reference to it. Later references to the same block overwrite earlier ones.
            // ColourEdges looks up entities by their owning block name, so nested entities inherit
            // the material.
            _Database.UsingModelSpaceWrite((transaction, modelspace) =>
            {
                objectids = selection.Value.GetObjectIds().ToList<ObjectId>();

                foreach (ObjectId obid in objectids)
                {
                    string blockname = string.Empty;
                    string material = string.Empty;
                    GetBlockMaterialNames(_Database, obid, out blockname, out material);

                    // A non-empty block name means the entity was a block reference. ByBlock and
                    // ByLayer are left out so they fall through to layer-based resolution in
                    // ColourEdges.
                    if (blockname != string.Empty && material != "ByBlock" && material != "ByLayer")
                    {
                        blockMaterialName[blockname] = material;
                    }
                }

                // Second pass: exports each top-level entity at nesting level 0 with an identity
                // transform and no handle prefix or block layer. The counter is bumped after each
                // one, so the next entity gets new file names.
                objectids.ForEach(x => 
                {
                    ExportBody(_Database, x, 0, Matrix3d.Identity, string.Empty, folder, blockMaterialName, string.Empty);
                    _FileCounter++;
                });
            });

            // When logging is on, every file from this export is copied flat into a same-named
            // folder under the log path, overwriting files of the same name.
            if (_Constant.Logging)
            {
                LogPathResolver logpathresolver = new LogPathResolver();
                string logfolder = logpathresolver.GetLoggingPath();
                DirectoryInfo backupfolder = Directory.CreateDirectory(Path.Combine(logfolder, folder));
                _GeometryFiles.ToList<string>().ForEach(x =>
                {
                    string filename = Path.GetFileName(x);
                    File.Copy(x, Path.Combine(backupfolder.FullName, filename), true);
                });
            }

            // The one-shot idle handler runs once on the main thread when AutoCAD next goes idle
            // and sends UNDO 1 to the document that was exported, which reverts the subentity
            // recolouring done during export. The colours must already be written to the text
            // files by then.
            Document undoDocument = Active.ActiveDocument;
            // Declared first and assigned afterwards so that the lambda can refer to itself and
            // unsubscribe.
            EventHandler onIdle = null;
            onIdle = (sender, e) =>
            {
                // Unsubscribing before acting makes the handler run exactly once, even though Idle
                // fires repeatedly.
                Application.Idle -= onIdle;
                ComputeBoundOperation(undoDocument);
            };
            Application.Idle += onIdle;
            return _GeometryFiles;
        }

        /// <summary>
        /// Hack to get around a possible bug in ACAD 2014. Create a sendandstring exectute undo command that will
        /// undo a command (nested selected command) that we called using sendstringexectute.
        /// this hack will force a document regeneration so its not clean.
        /// </summary>
        /// <param name="state"></param>
        private static void ComputeBoundOperation(object state)
        {
            // Runs on the main thread and acts on the document passed in as state.
            Document dr = (Document)state;
            // The three trailing false arguments leave the command unactivated, not wrapped for
            // undo, and not echoed. The "\n" separators act as Enter after UNDO and after the
            // count 1.
            dr.SendStringToExecute("UNDO\n1\n", false, false, false);
        }

        /// <summary>
        /// Iterates through all the entites (objects) in the selection set. If the entity is a region or
        /// body it is exported immediatly. If the entity is a block reference it has each child object iterated
        /// further based on the number of block references encountered. When no more block references are left
        /// to process the objects are exported. All the data except segment geometry (such as region, sat, etc)
        /// its indentifier (handle) and properties (such as materials etc) are written into text files.
        /// </summary>
        /// <param name="database">
        /// The current drawing database.
        /// </param>
        /// <param name="objectid">
        /// The object to operate on.
        /// </param>
        /// <param name="blockReferenceLevel">
        /// The nested block reference count.
        /// </param>
        /// <param name="transform">
        /// The 3d transformation matrix that encapsulates rotation and translation.
        /// </param>
        /// <param name="handle">
        /// The handle of the nested entity.
        /// </param>
        /// <param name="folder">
        /// The parent geometry folder.
        /// </param>
        /// <param name="blockMaterialName">
        /// The blockMaterialName.
        /// </param>
        public void ExportBody(Database database, ObjectId objectid, int blockReferenceLevel, Matrix3d transform,
            string handle, string folder, Dictionary<string, string> blockMaterialName, string blockLayerName)
        {
            // File names are computed up front from the current _FileCounter, so the .sat and .txt
            // of one entity share a base name, such as "Plan.dwg_5.sat" and "Plan.dwg_5.txt".
            string satFile = string.Empty;
            string txtFile = string.Empty;
            // These three flags carry early-exit decisions out of the transaction lambda, where a
            // return only leaves the lambda and not the method.
            bool returnFromBlockReferenceOrOther = false;
            bool isLockedLayer = false;
            bool isLayerOff = false;

            satFile = CreateFileName(database.Filename, folder, true);
            txtFile = CreateFileName(database.Filename, folder, false);
            // Kept outside the lambda so that the type test and AcisOut after the transaction can
            // use the object that was read.
            DBObject dbObject = null;

            database.UsingModelSpaceWrite((transaction, modelspace) =>
            {
                try
                {
                    dbObject = transaction.GetObject(objectid, OpenMode.ForRead);
                    Solid3d solid = null;
                    Surface surface = null;
                    Dictionary<string, List<SubentityId>> materialSubentityDictionary = new Dictionary<string, List<SubentityId>>();
                    string bodyMaterialName = "";

                    if (dbObject is Solid3d) //Solid
                    {
                        solid = dbObject as Solid3d;

                        // Entities on locked layers are skipped entirely: no colouring, no text
                        // file and no .sat.
                        if (IsLockedLayer(database, solid.Layer) == true)
                        {
                            isLockedLayer = true;
                            return;
                        }
                        else if ((IsLayerOffOrIsLayerHidden(database, solid.Layer) == true && blockLayerName == string.Empty) || 
                            blockLayerName != string.Empty && IsLayerOffOrIsLayerHidden(database, blockLayerName) == true)
                        {
                            isLayerOff = true;
                            return;
                        }

                        // Recolours faces and edges before the text file is written, because
                        // ExportTxtFile reads those colours back. Also returns the face groups per
                        // material and the body material.
                        materialSubentityDictionary = ColourEdges(database, solid, out bodyMaterialName, blockMaterialName, blockLayerName);

                        ExportTxtFile(string.Format(CultureInfo.InvariantCulture, "{0}{1}", handle, dbObject.Handle),
                                        txtFile, solid, transform, materialSubentityDictionary, bodyMaterialName);
                    }
                    else if (dbObject is Region || dbObject is Body)
                    {
                        // Regions and bodies skip the layer checks. With solid null and an empty
                        // material, the text file holds only the header lines, with no face, edge
                        // or selection data.
                        ExportTxtFile(string.Format(CultureInfo.InvariantCulture, "{0}{1}", handle, dbObject.Handle),
                                        txtFile, solid, transform, materialSubentityDictionary, bodyMaterialName);
                    }
                    else if (dbObject is Surface) // Surface
                    {
                        surface = dbObject as Surface;

                        if (IsLockedLayer(database, surface.Layer) == true)
                        {
                            isLockedLayer = true;
                            return;
                        }
                        else if ((IsLayerOffOrIsLayerHidden(database, surface.Layer) == true && blockLayerName == string.Empty) || 
                            blockLayerName != string.Empty && IsLayerOffOrIsLayerHidden(database, blockLayerName) == true)
                        {
                            isLayerOff = true;
                            return;
                        }

                        // The surface overload returns no per-face material groups, so surface
                        // text files carry at most one body-level selection.
                        ColourEdges(database, surface, out bodyMaterialName, blockMaterialName, blockLayerName);
                        ExportTxtFile(string.Format(CultureInfo.InvariantCulture, "{0}{1}", handle, dbObject.Handle),
                                        txtFile, surface, transform, bodyMaterialName);
                    }

                    else if (dbObject is BlockReference)
                    {
                        Handle indentifier = dbObject.Handle;
                        BlockReference blockReference = dbObject as BlockReference;
                        ObjectId blocktablerecordid = blockReference.BlockTableRecord;
                        // PreMultiplyBy gives transform × BlockTransform, so child coordinates are
                        // mapped by this block first and then by every enclosing block, up to
                        // world space.
                        Matrix3d newTransform = blockReference.BlockTransform.PreMultiplyBy(transform);
                        BlockTableRecord btr = transaction.GetObject(blocktablerecordid, OpenMode.ForRead) as BlockTableRecord;
                        ObjectIdCollection btrObjectIdCollection = btr.GetBlockReferenceIds(false, false);
                        // Overwrites the parameter so that all children, including nested block
                        // references, see this reference's layer. A deeper block reference then
                        // overwrites it again for its own children.
                        blockLayerName = blockReference.Layer;

                        foreach (ObjectId childObjId in btr)
                        {
                            // The handle prefix grows by one segment per level. A child 3F inside
                            // reference 1A2 gets InstanceID "1A2_3F", and one more level gives
                            // "1A2_4B_3F".
                            ExportBody(database, childObjId, blockReferenceLevel + 1,
                                        newTransform, string.Format(CultureInfo.InvariantCulture, "{0}{1}_", handle, indentifier),
                                        folder, blockMaterialName, blockLayerName);
                            // Incremented after every child. A block reference writes no files
                            // itself, so its own counter value is reused by its first child, and
                            // numbering can skip values.
                            _FileCounter++;
                        }

                        blockLayerName = string.Empty;
                        // Marks block references, unsupported entity types and failed reads alike
                        // as "no .sat to write" for the code after the transaction.
                        returnFromBlockReferenceOrOther = true;
                        return;
                    }
                    else
                    {
                        returnFromBlockReferenceOrOther = true;
                        return;
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                    // An AutoCAD exception anywhere in the steps above skips the .sat for this
                    // entity. A text file already written for it stays on disk and stays in
                    // _GeometryFiles.
                    returnFromBlockReferenceOrOther = true;
                    return;
                }
            });

            if (returnFromBlockReferenceOrOther || isLockedLayer || isLayerOff)
                return;

            // Only these four types reach here. AcisOut writes the single object as ACIS text into
            // the .sat whose name matches the .txt.
            if (dbObject is Solid3d || dbObject is Region || dbObject is Surface || dbObject is Body)
            {
                DBObjectCollection dbObjectCollection = new DBObjectCollection();
                dbObjectCollection.Add(dbObject);
                Body.AcisOut(satFile, dbObjectCollection);
                // The .sat is listed after its .txt, which ExportTxtFile added earlier.
                _GeometryFiles.Add(satFile);
            }
        }

        /// <summary>
        /// Writes the descriptor for a surface: header, one line per readable face and edge colour,
        /// and an optional body-level material selection. It relies on ColourEdges having just set
        /// the colours.
        /// </summary>
        private void ExportTxtFile(string handle, string txtFileName, Surface surface, Matrix3d transform, string bodyMaterialName)
        {
            using (StreamWriter sw = new StreamWriter(txtFileName))
            {
                sw.WriteLine("Version: 1");
                // Any unit string other than "undefined" is written as given, including an empty
                // one.
                if (_LinearUnit != "undefined")
                    sw.WriteLine("LengthUnit: {0}", _LinearUnit);
                sw.WriteLine("ColorAttribName: truecolor");
                // Emits the full 4×4 world transform built up through the block nesting.
                sw.WriteLine(TransformToString(transform));
                sw.WriteLine("InstanceID: {0}", handle);

                List<SubentityId> subentityIdFaceIdList = new List<SubentityId>();
                List<SubentityId> subentityIdEdgeIdList = new List<SubentityId>();

                if (surface != null)
                {
                    // Subentity IDs come from the persistent-subentity protocol extension. If the
                    // surface has none, returning here leaves the file with the header only and
                    // skips adding it to _GeometryFiles.
                    IntPtr ptr = surface.QueryX(RXObject.GetClass(typeof(AssocPersSubentityIdPE)));
                    if (ptr == IntPtr.Zero) return;

                    AssocPersSubentityIdPE t = RXObject.Create(ptr, false) as AssocPersSubentityIdPE;
                    // Face IDs are listed in the order the protocol extension returns them.
                    SubentityId[] fsid = t.GetAllSubentities(surface, SubentityType.Face);

                    fsid.ToList<SubentityId>().ForEach(x => {
                        try
                        {
                            Color colorFace = surface.GetSubentityColor(x);
                            // The subentity index is written twice as the face ID, followed by the
                            // colour, as for solids.
                            int faceRGBColour = TrueColourNumber(colorFace);
                            sw.WriteLine("FaceId: {1}, {1}, {0}", faceRGBColour, x.IndexPtr.ToString());
                            // Only faces whose colour could be read are recorded, so BodySel's
                            // minimum is taken over these faces alone.
                            subentityIdFaceIdList.Add(x);
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception) { }
                    });

                    SubentityId[] esid = t.GetAllSubentities(surface, SubentityType.Edge);
                    esid.ToList<SubentityId>().ForEach(x =>
                    {
                        try
                        {
                            Color colorEdge = surface.GetSubentityColor(x);
                            int edgeRGBColour = TrueColourNumber(colorEdge);
                            // Same format as faces, told apart by the EdgeId prefix, because edge
                            // colour numbering restarts at 1.
                            sw.WriteLine("EdgeId: {1}, {1}, {0}", edgeRGBColour, x.IndexPtr.ToString());
                            subentityIdEdgeIdList.Add(x);
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception) { }
                    });
                }

                // Body selection is indicated by none of the faces have selection.
                if (bodyMaterialName != "")
                {
                    // Surface selections are marked with the "surface" suffix and level 2. Solid
                    // body selections use level 3 with no suffix.
                    sw.WriteLine("SelectionId: " + bodyMaterialName + " ACAD " + "surface");
                    sw.WriteLine("SelectionName: " + bodyMaterialName + ".surface");
                    sw.WriteLine("SelectionLevel: 2");
                    sw.WriteLine("InstanceIDSel: " + handle);
                    // Identifies the body by its smallest edge index, or by its smallest face
                    // index when no edges were read.
                    sw.WriteLine("BodySel: " + GetBodyMinString(subentityIdFaceIdList, subentityIdEdgeIdList));
                }
            }

            // Not reached after the early return above, so a header-only file is not listed.
            _GeometryFiles.Add(txtFileName);
        }

        /// <summary>
        /// Solid variant. It writes the same header and face/edge colour lines, plus one level-2
        /// selection per material that covers at least one recorded face and an optional level-3
        /// body selection.
        /// </summary>
        private void ExportTxtFile(string handle, string txtFileName, Solid3d solid, Matrix3d transform,
            Dictionary<string, List<SubentityId>> materialSubentityDictionary, string bodyMaterialName)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(txtFileName))
                {
                    sw.WriteLine("Version: 1");
                    if (_LinearUnit != "undefined")
                        sw.WriteLine("LengthUnit: {0}", _LinearUnit);
                    sw.WriteLine("ColorAttribName: truecolor");
                    sw.WriteLine(TransformToString(transform));
                    sw.WriteLine("InstanceID: {0}", handle);

                    List<SubentityId> subentityIdFaceIdList = new List<SubentityId>();
                    List<SubentityId> subentityIdEdgeIdList = new List<SubentityId>();

                    if (solid != null)
                    {
                        IntPtr ptr = solid.QueryX(RXObject.GetClass(typeof(AssocPersSubentityIdPE)));
                        // As in the surface overload, returning here skips the selections and the
                        // _GeometryFiles entry. The header is still flushed when the using block
                        // disposes the writer.
                        if (ptr == IntPtr.Zero) return;

                        AssocPersSubentityIdPE t = RXObject.Create(ptr, false) as AssocPersSubentityIdPE;
                        SubentityId[] fsid = t.GetAllSubentities(solid, SubentityType.Face);

                        fsid.ToList<SubentityId>().ForEach(x =>
                        {
                            try
                            {
                                Color colorFace = solid.GetSubentityColor(x);
                                int faceRGBColour = TrueColourNumber(colorFace);
                                sw.WriteLine("FaceId: {1}, {1}, {0}", faceRGBColour, x.IndexPtr.ToString());
                                subentityIdFaceIdList.Add(x);
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception) { }
                        });

                        SubentityId[] esid = t.GetAllSubentities(solid, SubentityType.Edge);
                        esid.ToList<SubentityId>().ForEach(x =>
                        {
                            try
                            {
                                Color colorEdge = solid.GetSubentityColor(x);
                                int edgeRGBColour = TrueColourNumber(colorEdge);
                                sw.WriteLine("EdgeId: {1}, {1}, {0}", edgeRGBColour, x.IndexPtr.ToString());
                                subentityIdEdgeIdList.Add(x);
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception) { }
                        });
                    }

                    // Keys come from ColourEdges. Material names are listed in dictionary order,
                    // and each one's faces are filtered to those whose colour was readable above.
                    if (materialSubentityDictionary.Keys.Count != 0)
                    {
                        StringBuilder subdataSB = new StringBuilder();
                        foreach (string materialName in materialSubentityDictionary.Keys)
                        {
                            List<int> facesList = new List<int>();
                            foreach (SubentityId subId in materialSubentityDictionary[materialName])
                            {
                                // Drops faces whose colour could not be read, so every FaceSel
                                // index also appears on a FaceId line.
                                if (subentityIdFaceIdList.Contains(subId))
                                {
                                    // Face numbers are the subentity index parsed from its string
                                    // form. For example, faces with indices 2, 5 and 7 produce
                                    // "FaceSel: 2 5 7".
                                    facesList.Add(int.Parse(subId.IndexPtr.ToString()));
                                }
                            }

                            if (facesList.Count != 0)
                            {
                                sw.WriteLine("SelectionId: " + materialName + " ACAD " + "surface");
                                sw.WriteLine("SelectionName: " + materialName + ".surface");
                                sw.WriteLine("SelectionLevel: 2");
                                sw.WriteLine("InstanceIDSel: " + handle);
                                // This line uses the BodyId key, while the body-level selection
                                // below uses BodySel. Both carry the same min-index string.
                                sw.WriteLine("BodyId: " + GetBodyMinString(subentityIdFaceIdList, subentityIdEdgeIdList));

                                StringBuilder sb = new StringBuilder();
                                foreach (var faceId in facesList)
                                {
                                    sb.Append(" ");
                                    sb.Append(faceId);
                                }
                                sw.WriteLine("FaceSel:" + sb.ToString());
                            }
                        }
                    }

                    // Body selection is indicated by none of the faces have selection.
                    if (bodyMaterialName != "")
                    {
                        // Body-level selection for the whole solid's resolved material. It is
                        // written whenever that name is non-empty, even if per-face selections
                        // were already written.
                        sw.WriteLine("SelectionId: " + bodyMaterialName + " ACAD ");
                        sw.WriteLine("SelectionName: " + bodyMaterialName);
                        sw.WriteLine("SelectionLevel: 3");
                        sw.WriteLine("InstanceIDSel: " + handle);
                        sw.WriteLine("BodySel: " + GetBodyMinString(subentityIdFaceIdList, subentityIdEdgeIdList));
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
                throw; //leave original exception unchanged
            }

            _GeometryFiles.Add(txtFileName);
        }

        #region EditMethods
        private string TransformToString(Matrix3d transform)
        {
            string matrix = string.Empty;
            double[] ts = new double[16];
            // ToArray returns the 16 elements row by row, and the whole array is replaced, so the
            // preallocated array above is never used.
            ts = transform.ToArray();

            matrix = "Transform: ";
            // The loops emit rows 0–2, and the lines after them emit row 3, so all 16 values
            // appear in row-major order. The identity gives "Transform:
            // 1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1".
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // The invariant culture keeps '.' as the decimal separator, so the commas
                    // between values stay unambiguous.
                    matrix = matrix + ts[i * 4 + j].ToString(CultureInfo.InvariantCulture);
                    matrix += ",";
                }
            }
            matrix = matrix + ts[12].ToString(CultureInfo.InvariantCulture);
            matrix += ",";
            matrix = matrix + ts[13].ToString(CultureInfo.InvariantCulture);
            matrix += ",";
            matrix = matrix + ts[14].ToString(CultureInfo.InvariantCulture);
            matrix += ",";
            matrix = matrix + ts[15].ToString(CultureInfo.InvariantCulture);

            return matrix;
        }

        private bool IsLockedLayer(Database database, string layer)
        {
            bool islocked = false;

            // Runs a separate read-only lookup by layer name each time it is called. A layer name
            // missing from the table fails in the indexer rather than returning false.
            database.UsingTransaction(transaction =>
            {
                LayerTable lt = transaction.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
                LayerTableRecord ltr = transaction.GetObject(lt[layer], OpenMode.ForRead) as LayerTableRecord;

                if (ltr != null)
                {
                    if (ltr.IsLocked == true)
                    {
                        islocked = true;
                    }
                }
            });

            return islocked;
        }

        private bool IsLayerOffOrIsLayerHidden(Database database, string layer)
        {
            bool isOff = false;

            database.UsingTransaction(transaction =>
            {
                LayerTable lt = transaction.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
                LayerTableRecord ltr = transaction.GetObject(lt[layer], OpenMode.ForRead) as LayerTableRecord;

                if (ltr != null)
                {
                    // Both switched-off and hidden layers count as invisible, and either one makes
                    // the entity be skipped.
                    if (ltr.IsOff || ltr.IsHidden)
                    {
                        isOff = true;
                    }
                }
            });

            return isOff;
        }

        /// <summary>
        /// Resolves a ByLayer/ByBlock material to the material assigned to the named layer.
        /// </summary>
        private string GetMaterialNameFromLayer(Database database, string layer)
        {
            string materialname = string.Empty;

            database.UsingTransaction(transaction =>
            {
                LayerTable lt = transaction.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
                LayerTableRecord ltr = transaction.GetObject(lt[layer], OpenMode.ForRead) as LayerTableRecord;

                // The direct cast assumes the layer's MaterialId opens as a Material.
                Material material = (Material)transaction.GetObject(ltr.MaterialId, OpenMode.ForRead);
                materialname = material.Name;
            });

            return materialname;
        }

        /// <summary>
        /// For a block reference, returns the block definition name and the reference's material
        /// name. For any other entity both outputs stay empty, which ExportGeometry uses to ignore
        /// it.
        /// </summary>
        private void GetBlockMaterialNames(Database database, ObjectId objectId, out string blockName, out string materialName)
        {
            string _blockName = string.Empty;
            string _materialName = string.Empty;

            database.UsingModelSpaceWrite((transaction, modelspace) =>
            {
                DBObject dbObject = transaction.GetObject(objectId, OpenMode.ForRead);

                if (dbObject is BlockReference)
                {
                    BlockReference blockReference = dbObject as BlockReference;

                    ObjectId blocktablerecordid = blockReference.BlockTableRecord;
                    BlockTableRecord blocktablerecord = transaction.GetObject(blocktablerecordid,
                        OpenMode.ForRead) as BlockTableRecord;

                    _blockName = blocktablerecord.Name;
                    // The material is taken from the reference itself, not from the block
                    // definition.
                    _materialName = blockReference.Material;
                }
            });

            blockName = _blockName;
            materialName = _materialName;
        }

        /// <summary>
        /// Gives every face, then every edge, its own RGB colour from a count starting at 1, as for
        /// solids (a colour index would run out after 254 faces). The surface must be open for
        /// write, so it is upgraded.
        /// </summary>
        private void ColourEdges(Database database, Surface surface, out string bodyMaterialName, Dictionary<string, string> blockMaterialName, string blockLayerName)
        {
            // Stays empty if the surface has no protocol extension or if material resolution
            // throws, and then no selection is written for it.
            bodyMaterialName = "";
            string matName = "";
            database.UsingModelSpaceWrite((transaction, modelspace) =>
            {
                IntPtr ptr = surface.QueryX(RXObject.GetClass(typeof(AssocPersSubentityIdPE)));
                if (ptr == IntPtr.Zero) return;

                // Recolouring needs write access, so a surface opened for read is upgraded in
                // place.
                if (!surface.IsWriteEnabled) { surface.UpgradeOpen(); }

                AssocPersSubentityIdPE t = RXObject.Create(ptr, false) as AssocPersSubentityIdPE;
                int colourIndex = 0;

                SubentityId[] fsid = t.GetAllSubentities(surface, SubentityType.Face);
                try{
                    // BlockName is the owner block, so entities inside a block definition pick up
                    // the material from the ExportGeometry map. Top-level entities match only if a
                    // block shares the model space name.
                    if (blockMaterialName.ContainsKey(surface.BlockName))
                    {
                        matName = blockMaterialName[surface.BlockName];
                    }
                    else
                    {
                        ObjectId obid = surface.MaterialId;
                        Material mat = transaction.GetObject(obid, OpenMode.ForRead) as Material;
                        matName = mat.Name;

                        // A ByLayer or ByBlock material outside any block falls back to the
                        // entity's own layer. Inside a block, the second branch uses the enclosing
                        // reference's layer.
                        if (blockLayerName == string.Empty && matName == "ByLayer" || blockLayerName == string.Empty && matName == "ByBlock")
                        {
                            matName = GetMaterialNameFromLayer(database, surface.Layer);
                        }
                        else if(matName == "ByLayer" || matName == "ByBlock")
                        {
                            matName = GetMaterialNameFromLayer(database, blockLayerName);
                        }
                    }
                }
                catch(Autodesk.AutoCAD.Runtime.Exception){}
                var did = surface.ObjectId;

                fsid.ToList<SubentityId>().ForEach(x => {
                    try   // For non-selectable entity - e.g. layer OFF, this statement will fail.
                    {
                        // The counter is incremented before the call, so a face whose colouring
                        // fails still uses up its number. Face colours stay aligned with their
                        // position in the ID list, starting at 1.
                        colourIndex++;
                        Color color = CreateRgbColour(colourIndex);
                        surface.SetSubentityColor(x, color);
                    }
                    catch (System.Exception) { }
                });

                // Edge numbering restarts, so face and edge colours overlap. They are told apart
                // by subentity type.
                colourIndex = 0;
                // Unlike the faces, edge colouring has no try block, so a failure here propagates
                // to the caller.
                SubentityId[] esid = t.GetAllSubentities(surface, SubentityType.Edge);
                esid.ToList<SubentityId>().ForEach(x =>
                {
                    colourIndex++;
                    Color colorEdge = CreateRgbColour(colourIndex);
                    surface.SetSubentityColor(x, colorEdge);


                });
            });
            // Assigned after the transaction because out parameters cannot be set inside the
            // lambda.
            bodyMaterialName = matName;
        }

        /// <summary>
        /// Solid variant. It resolves the body material the same way, colours faces 1..n and edges
        /// 1..m, and groups faces by their own resolved material. Faces whose material lookup fails
        /// are left out of the returned dictionary.
        /// </summary>
        private Dictionary<string, List<SubentityId>> ColourEdges(Database database, Solid3d solid, out string bodyMaterialName, Dictionary<string, string> blockMaterialName, string blockLayerName)
        {
            bodyMaterialName = "";
            Dictionary<string, List<SubentityId>> materialSubentityDictionary = new Dictionary<string, List<SubentityId>>();
            string matName = "";

            database.UsingModelSpaceWrite((transaction, modelspace) =>
            {
                IntPtr ptr = solid.QueryX(RXObject.GetClass(typeof(AssocPersSubentityIdPE)));
                if (ptr == IntPtr.Zero) return;

                if (!solid.IsWriteEnabled) { solid.UpgradeOpen(); }

                AssocPersSubentityIdPE t = RXObject.Create(ptr, false) as AssocPersSubentityIdPE;
                int colourIndex = 0;

                SubentityId[] fsid = t.GetAllSubentities(solid, SubentityType.Face);
                try
                {
                    // Entries equal to "ByBlock" fall through to the entity's own material.
                    // ExportGeometry already excludes them from the map.
                    if (blockMaterialName.ContainsKey(solid.BlockName) && blockMaterialName[solid.BlockName] != "ByBlock")
                    {
                        BlockTableRecord blockTableRecord = transaction.GetObject(solid.BlockId, OpenMode.ForRead) as BlockTableRecord;
                        matName = blockMaterialName[solid.BlockName];
                    }
                    else
                    {
                        // Solids read the material name directly here, while surfaces open the
                        // Material object through its id.
                        matName = solid.Material;
                        if (blockLayerName == string.Empty && matName == "ByLayer" || blockLayerName == string.Empty && matName == "ByBlock")
                        {
                            matName = GetMaterialNameFromLayer(database, solid.Layer);
                        }
                        else if (matName == "ByLayer" || matName == "ByBlock")
                        {
                            matName = GetMaterialNameFromLayer(database, blockLayerName);
                        }
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception) { }

                fsid.ToList<SubentityId>().ForEach(x =>
                {
                    colourIndex++;
                    Color color = CreateRgbColour(colourIndex);
                    // Colour is set before the material lookup and outside its try, so every face
                    // is coloured even if its material cannot be resolved.
                    solid.SetSubentityColor(x, color);

                    try
                    {
                        // Per-face material, resolved through layers with the same ByLayer/ByBlock
                        // rules as the body material.
                        ObjectId obid = solid.GetSubentityMaterial(x);
                        Material mat = transaction.GetObject(obid, OpenMode.ForRead) as Material;
                        string materialName = mat.Name;

                        if (blockLayerName == string.Empty && materialName == "ByLayer" || blockLayerName == string.Empty && materialName == "ByBlock")
                        {
                            materialName = GetMaterialNameFromLayer(database, solid.Layer);
                        }
                        else if (materialName == "ByLayer" || materialName == "ByBlock")
                        {
                            materialName = GetMaterialNameFromLayer(database, blockLayerName);
                        }

                        // Faces with an empty resolved name are not grouped. The first face of a
                        // material creates its list, and later faces append, keeping face order.
                        if (materialSubentityDictionary != null && materialName != "" && !materialSubentityDictionary.ContainsKey(materialName))
                        {
                            materialSubentityDictionary.Add(materialName, new List<SubentityId> { x });
                        }
                        else if (materialSubentityDictionary != null && materialName != "" && materialSubentityDictionary.ContainsKey(materialName))
                        {
                            materialSubentityDictionary[materialName].Add(x);
                        }
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception) { }
                });

                // Edge numbers restart at 1, matching the surface overload and the separate EdgeId
                // lines in the text file.
                colourIndex = 0;

                SubentityId[] esid = t.GetAllSubentities(solid, SubentityType.Edge);
                esid.ToList<SubentityId>().ForEach(x =>
                {
                    colourIndex++;
                    Color color = CreateRgbColour(colourIndex);
                    solid.SetSubentityColor(x, color);
                });
            });
            bodyMaterialName = matName;
            return materialSubentityDictionary;
        }

        /// <summary>
        /// Packs a 24-bit index into RGB, from high byte to low: 1 gives (0,0,1), and 300 gives
        /// (0,1,44) because 300/256 = 1 and 300 % 256 = 44. Indices of 16,777,216 or more wrap in
        /// the red byte.
        /// </summary>
        private Color CreateRgbColour(int colourIndex)
        {
            byte red = (byte)(colourIndex / 65536);
            byte green = (byte)((colourIndex % 65536) / 256);
            byte blue = (byte)(colourIndex % 256);
            Color color = Color.FromRgb(red, green, blue);

            return color;
        }

        private int TrueColourNumber(Color colour)
        {
            // Reverses the packing and adds the base. A face set to (0,1,44) reads back as
            // _TrueColourBase + 300.
            return _TrueColourBase + colour.Red * 65536 + colour.Green * 256 + colour.Blue;
        }

        /// <summary>
        /// Create a filename in the rennetor geometries folder.
        /// </summary>
        /// <param name="targetFileName">
        /// The target file name csdx'd.
        /// </param>
        /// <param name="folder">
        /// The folder to store the geometry in.
        /// </param>
        /// <param name="isSatFile">
        /// Indicates if the file is a sat file or a txt file.
        /// </param>
        /// <returns>
        /// The file name to associate to.
        /// </returns>
        private string CreateFileName(string targetFileName, string folder, bool isSatFile)
        {
            string filename = string.Empty;
            // All files of one export go under the associated file's folder in the per-export
            // subfolder, for example "<folder>\LLACAD_<stamp>".
            string folderPath = Path.Combine(_RennetorTempFolder, folder);

            try
            {
                // CreateDirectory does nothing when the folder exists, so calling it for every
                // file is harmless. An IOException is ignored and surfaces later when the file is
                // written.
                Directory.CreateDirectory(folderPath);
            }
            catch (IOException)
            {
            }

            string dwgFileName = Path.GetFileName(targetFileName);
            // Uses the drawing's file name with extension plus the current counter, for example
            // "Plan.dwg_5". Two calls with the same counter give the same base name.
            filename = Path.Combine(folderPath, string.Format("{0}_{1}", dwgFileName, _FileCounter));

            if (isSatFile)
            {
                filename += ".sat";
            }
            else
            {
                filename += ".txt";
            }

            return filename;
        }

       /// <summary>
       /// Retreive min number for Faces and Edges to be written to the text file header.
       /// </summary>
       /// <param name="subentityIdFaceIdList"></param>
       /// <param name="subentityIdEdgeIdList"></param>
       /// <returns>minstring for faces or edges.</returns>
        private static string GetBodyMinString(List<SubentityId> subentityIdFaceIdList, List<SubentityId> subentityIdEdgeIdList)
        {
            string bodyMinString = "";
            int bodyMinValue = int.MaxValue;
            SubentityId subentityIDMinFace = SubentityId.Null;

            // Edges take priority: if any edge was recorded, faces are ignored. Edges 3, 1 and 2
            // give "BodyMinEdge$1".
            if (subentityIdEdgeIdList.Count != 0)
            {
                SubentityId subId = subentityIdEdgeIdList.First();
                foreach (SubentityId subidItem in subentityIdEdgeIdList)
                {
                    if (int.Parse(subidItem.IndexPtr.ToString()) < bodyMinValue)
                    {
                        bodyMinValue = int.Parse(subidItem.IndexPtr.ToString());
                    }
                }
                bodyMinString = "BodyMinEdge$" + bodyMinValue;
            }
            else if (subentityIdFaceIdList.Count != 0)
            {
                SubentityId subId = subentityIdFaceIdList.First();
                foreach (SubentityId subidItem in subentityIdFaceIdList)
                {
                    // The index is compared numerically after parsing its string form, so 10 ranks
                    // above 9.
                    if (int.Parse(subidItem.IndexPtr.ToString()) < bodyMinValue)
                    {
                        bodyMinValue = int.Parse(subidItem.IndexPtr.ToString());
                    }
                }
                bodyMinString = "BodyMinFace$" + bodyMinValue;
            }

            // Empty when neither list has entries, and then the BodySel or BodyId line ends right
            // after its label.
            return bodyMinString;
        }

        #endregion

    }
}
