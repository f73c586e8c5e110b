/*
 * Exports Inventor surface bodies for one context key as pairs of temporary files: an ACIS SAT
 * file with the geometry and a text file with a header, entity ids and selection data.
 * OutputBodiesToFiles walks the current context dictionary from component keys to body keys and
 * resolves each key against the document. It decides whether each body counts as changed, then
 * hands off to WriteBodyToSatFile and WriteBodyToTxtFile. The text file's selection content
 * depends on whether the running version is older than the latest running version; if it is, the
 * reflection helper first replaces the static SelectionUI document dictionary with data read from
 * the latest loaded assembly. The log handler is a static field that only the constructor sets, so
 * the reflection path can log only after an instance has been created.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Inventor;
using Environment = System.Environment;

using Rennetor.CadInterface.Selections;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;

namespace Rennetor.CadInterface.Associativity
{
    /// <summary>
    /// Holds no per-instance state; the constructor exists only to set the static log handler used
    /// by the static export methods.
    /// </summary>
    class SaveGeometryToSatAndTxt
    {
        /// <summary>
        /// Static, so every instance shares it and the most recent constructor call decides which
        /// handler the static methods use; it stays null until an instance is built.
        /// </summary>
        private static ILogHandler _LogHandler;
        public SaveGeometryToSatAndTxt(ILogHandler logHandler)
        {
            _LogHandler = logHandler;
        }
        /// <summary>
        /// Does nothing when the current dictionary is null or has no entry for contextData.
        /// Otherwise, for every body key that resolves to a SurfaceBody or SurfaceBodyProxy, it
        /// creates one SAT and one text file and appends both names to fileNames. Edge groups and
        /// non-manifold edges are looked up by the body object itself: the proxy when there is one,
        /// otherwise the native body.
        /// </summary>
        public static void OutputBodiesToFiles(Dictionary<Object, Dictionary<int, List<int>>> surfaceBodyFaceEdgeGroupsDictionary, Dictionary<Object, Dictionary<int, List<int>>> surfaceBodyFaceVertexGroupsDictionary,
                                               Dictionary<Object, List<int>> nonManifoldEdges, GeomContextDataDictionary currentGeomContextDataDictionary, GeomContextDataDictionary previousGeomContextDataDictionary,
                                               Document document, byte[] contextData, int keyContext, string filePath, List<string> fileNames,
                                               bool keepAssocBetweenSessions, BidirectionalHandler bidirectionalHandler)
        {
            // Only a starting value; GenerateEntityIdString overwrites it through its out
            // parameter for every body before it is read.
            bool bodychanged = true;

            if (currentGeomContextDataDictionary != null && currentGeomContextDataDictionary.ContainsKey(contextData))
            {
                foreach (GeomComponentDictionary geomComponentDictionary in currentGeomContextDataDictionary[contextData])
                {
                    foreach (byte[] key in geomComponentDictionary.Keys)
                    {
                        ComponentOccurrence comp = null;
                        Object tempObj = null;
                        // Resolves the component reference key; the returned object, when present,
                        // supplies the transformation written into each body's text header.
                        Object obj = InventorUtil.GetObjectFromReferenceKey(document, key, contextData, keyContext, out tempObj);
                        string transformationData;

                        if (obj != null)
                        {
                            comp = obj as Inventor.ComponentOccurrence;
                            transformationData = InventorUtil.TransformToString(comp.Transformation, document);
                        }
                        else
                        {
                            // An unresolved component key still exports its bodies, but their
                            // headers carry this fixed text instead of a transform.
                            transformationData = "Transform: None";
                        }

                        // Each component key maps to a list of body dictionaries, and every body
                        // key inside them is resolved separately against the same document and
                        // context.
                        foreach (GeomBodyDictionary geomBodyDictionary in geomComponentDictionary[key])
                        {
                            foreach (byte[] bodyKey in geomBodyDictionary.Keys)
                            {
                                tempObj = null;
                                Object body = InventorUtil.GetObjectFromReferenceKey(document, bodyKey, contextData, keyContext, out tempObj);

                                if (body != null)
                                {
                                    SurfaceBody surfaceBody = null;
                                    SurfaceBodyProxy surfaceBodyProxy = null;
                                    // For a proxy, the native body supplies the geometry for the
                                    // SAT export, while the proxy is kept for the manifold lookups
                                    // and the selection output, which are keyed or filtered by the
                                    // proxy.
                                    if (body is SurfaceBodyProxy)
                                    {
                                        surfaceBody = ((SurfaceBodyProxy)body).NativeObject;
                                        surfaceBodyProxy = body as SurfaceBodyProxy;
                                    }
                                    else
                                    {
                                        surfaceBody = body as SurfaceBody;
                                    }

                                    if (surfaceBody != null)
                                    {
                                        string tempBodyMinLabel = "";
                                        // Produces the entity id text and, through out parameters,
                                        // the changed flag and the minimum label that is used when
                                        // the body is unchanged; comp is null here if the
                                        // component key did not resolve.
                                        StringBuilder entityString = CADAssocHelper.GenerateEntityIdString(currentGeomContextDataDictionary, document, surfaceBodyProxy, surfaceBody, comp, keyContext, contextData, out bodychanged, out tempBodyMinLabel, keepAssocBetweenSessions);
                                        string satFileName = "";
                                        string txtFileName = "";
                                        // A fresh SAT/text name pair is taken before the changed
                                        // check, so each exported body gets its own pair whichever
                                        // branch follows.
                                        bidirectionalHandler.GetTempFileName(".sat", out satFileName, ".txt", out txtFileName);

                                        // Because && binds tighter than ||, each side reads "body
                                        // present, more than one face shell, and unchanged"; a
                                        // body with, say, 2 face shells is therefore always
                                        // exported in full.
                                        if (surfaceBody != null && surfaceBody.FaceShells.Count > 1 && !bodychanged ||
                                            surfaceBodyProxy != null && surfaceBodyProxy.FaceShells.Count > 1 && !bodychanged)
                                        {
                                            bodychanged = true;
                                        }

                                        // A body reported as unchanged still has to pass the
                                        // manifold check below; a failure turns it back into a
                                        // full export.
                                        if (!bodychanged)
                                        {
                                            if (surfaceBodyProxy != null)
                                            {
                                                Dictionary<int, Dictionary<int, List<int>>> createdSurfaceEdgeGroupsDictionary = new Dictionary<int, Dictionary<int, List<int>>>();
                                                List<int> createdNonManifoldEdges = new List<int>();

                                                // Copies the body's recorded non-manifold edge
                                                // indices into a new list for GetManifold, leaving
                                                // the caller's list untouched by this method.
                                                if (nonManifoldEdges.ContainsKey(surfaceBodyProxy))
                                                {
                                                    createdNonManifoldEdges.AddRange(nonManifoldEdges[surfaceBodyProxy]);
                                                }
                                                // With an empty edge-group dictionary the manifold
                                                // check is skipped and the body stays unchanged.
                                                if (surfaceBodyFaceEdgeGroupsDictionary.Keys.Count != 0)
                                                {
                                                    // A false result from GetManifold marks the body as
                                                    // changed, so its geometry and full entity list are
                                                    // written.
                                                    if (!InventorUtil.GetManifold(surfaceBodyFaceEdgeGroupsDictionary[surfaceBodyProxy], createdNonManifoldEdges, out createdSurfaceEdgeGroupsDictionary))
                                                    {
                                                        bodychanged = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Same check as the proxy branch, keyed by the
                                                // native body instead.
                                                Dictionary<int, Dictionary<int, List<int>>> createdSurfaceEdgeGroupsDictionary = new Dictionary<int, Dictionary<int, List<int>>>();
                                                List<int> createdNonManifoldEdges = new List<int>();

                                                if (nonManifoldEdges.ContainsKey(surfaceBody))
                                                {
                                                    createdNonManifoldEdges.AddRange(nonManifoldEdges[surfaceBody]);
                                                }
                                                if (surfaceBodyFaceEdgeGroupsDictionary.Keys.Count != 0)
                                                {
                                                    if (!InventorUtil.GetManifold(surfaceBodyFaceEdgeGroupsDictionary[surfaceBody], createdNonManifoldEdges, out createdSurfaceEdgeGroupsDictionary))
                                                    {
                                                        bodychanged = true;
                                                    }
                                                }
                                            }
                                        }

                                        // Changed bodies get real SAT geometry and the full entity
                                        // id string; no minimum label is passed, because that line
                                        // is written only for unchanged bodies.
                                        if (bodychanged)
                                        {
                                            WriteBodyToSatFile(surfaceBody, satFileName);
                                            WriteBodyToTxtFile(document, surfaceBody, surfaceBodyProxy, txtFileName, transformationData, geomBodyDictionary[bodyKey], entityString, bodychanged, null);
                                        }
                                        else
                                        {
                                            // create an empty sat file.
                                            System.IO.File.WriteAllText(satFileName, "");
                                            // The text file then carries an UnchangedBodyId line
                                            // built from tempBodyMinLabel in place of the entity
                                            // id string.
                                            WriteBodyToTxtFile(document, surfaceBody, surfaceBodyProxy, txtFileName, transformationData, geomBodyDictionary[bodyKey], entityString, bodychanged, tempBodyMinLabel);
                                        }

                                        // Each body adds two consecutive entries to the caller's
                                        // list, SAT name first and text name second.
                                        fileNames.Add(satFileName);
                                        fileNames.Add(txtFileName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A body without faces returns before any write, so no file is created under that name;
        /// otherwise the body's ACIS-kernel alternate body is written in the format named by the
        /// string below.
        /// </summary>
        private static void WriteBodyToSatFile(SurfaceBody surfaceBody, string fileName)
        {
            if (surfaceBody.Faces.Count == 0)
            {
                return;
            }

            SurfaceBody transientBody = surfaceBody.AlternateBody[SolidModelingKernelEnum.kACISKernel] as SurfaceBody;
            transientBody.DataIO.WriteDataToFile("ACIS SAT with TransientKeys", fileName);
        }

        /// <summary>
        /// Writes the text file in this order: a "Version: 1" and "LengthUnit: cm" preamble, the
        /// body header, either the unchanged id or the entity string, then material and custom
        /// selections. Where the selection data comes from depends on the version comparison and on
        /// the state of the static selection dialog.
        /// </summary>
        private static void WriteBodyToTxtFile(Document document, SurfaceBody surfaceBody, SurfaceBodyProxy surfaceBodyProxy, string fileName, string transformationData, GeomEntityDictionary body, StringBuilder entityString, bool bodychanged, string bodyMinLabel)
        {
            // The format arguments are swapped relative to their use: with transformationData
            // "Transform: None" and BodyNumber 3 the header is "Transform: None\r\nInstanceID:
            // AAA3\r\n".
            string bodyHeader = string.Format("{1}\r\nInstanceID: AAA{0}\r\n", body.BodyNumber, transformationData);
            string tempFullDocName = "";

            // This name is the key used to look up the current document in
            // SelectionUI.documentDictionary below.
            if (document.FullDocumentName != null)
            {
                tempFullDocName = document.FullDocumentName;
            }
            else
            {
                tempFullDocName = document.InternalName;
            }

            Version runningVersion = VersionHandler.GetCurrentRunningVersion();
            Version latestVersion;

            // The Inventor application comes from the native body when one is given, otherwise
            // from the proxy; it is needed to find the latest running version.
            if (surfaceBody != null)
            {
                latestVersion = VersionHandler.GetLatestRunningVersion(surfaceBody.ComponentDefinition.Application as Inventor.Application);
            }
            else
            {
                latestVersion = VersionHandler.GetLatestRunningVersion(surfaceBodyProxy.ComponentDefinition.Application as Inventor.Application);
            }

            bool autoGenerateMaterialSelections = false;

            // When an older version is running, the static SelectionUI dictionary is replaced by
            // one rebuilt from the latest version's assembly, and the material flag is taken from
            // that assembly as well.
            if (runningVersion < latestVersion)
            {
                // Call the new SelectionUI logic with reflection...
                Rennetor.CadInterface.Selections.SelectionUI.documentDictionary = GetDocumentDictionaryAndAutoGenerateMaterialSelectionsPropertyThroughReflection(latestVersion, out autoGenerateMaterialSelections);
            }

            // Every write sits inside this try, and the empty catch swallows any exception,
            // including ones from the selection helpers; the text file can then be left incomplete
            // while its name is still listed by the caller.
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine(string.Format("Version: 1"));                  
                    sw.WriteLine(string.Format("LengthUnit: cm"));
                    sw.Write(bodyHeader);

                    // An unchanged body writes only its minimum label; a changed one writes the
                    // full entity id string produced earlier.
                    if (!bodychanged)
                    {
                        sw.WriteLine("UnchangedBodyId: " + bodyMinLabel);
                    }
                    else
                    {
                        sw.Write(entityString);
                    }

                    // Older running version: material selections depend only on the reflected
                    // flag, and custom selections are always written from the rebuilt static
                    // dictionary under the current document name.
                    if (runningVersion < latestVersion)
                    {
                        if (autoGenerateMaterialSelections == true)
                        {
                            sw.Write(Rennetor.CadInterface.Selections.MaterialSelections.GetMaterialSelection(document, surfaceBody, bodyHeader, body.BodyNumber, entityString.ToString()));
                            sw.Write(Environment.NewLine);
                        }

                        sw.Write(Rennetor.CadInterface.Selections.CustomSelections.GetCustomSelection(document, surfaceBody, surfaceBodyProxy, bodyHeader, body.BodyNumber, entityString.ToString(), body, Rennetor.CadInterface.Selections.SelectionUI.documentDictionary, tempFullDocName));
                    }
                    else
                    {
                        // we have the latest version running through an Inventor environment for which information about versions available and validated Guids is saved in a file,
                        // or live editing, so we display the dialog..
                        if (Rennetor.CadInterface.Selections.SelectionUI.m_SelectionDialog != null && !Rennetor.CadInterface.Selections.SelectionUI.m_SelectionDialog.IsDisposed)
                        {
                            // While the dialog is open, its checkbox decides whether material
                            // selections are written; custom selections follow either way.
                            if(Rennetor.CadInterface.Selections.SelectionUI.m_SelectionDialog.GenerateMaterialSelectionsCheckBox.Checked)
                            {
                                sw.Write(Rennetor.CadInterface.Selections.MaterialSelections.GetMaterialSelection(document, surfaceBody, bodyHeader, body.BodyNumber, entityString.ToString()));
                                sw.Write(Environment.NewLine);
                            }

                            sw.Write(Rennetor.CadInterface.Selections.CustomSelections.GetCustomSelection(document, surfaceBody, surfaceBodyProxy, bodyHeader, body.BodyNumber, entityString.ToString(), body, Rennetor.CadInterface.Selections.SelectionUI.documentDictionary, tempFullDocName));
                        }
                        else if(Rennetor.CadInterface.Selections.SelectionUI.m_SelectionDialog != null && Rennetor.CadInterface.Selections.SelectionUI.m_SelectionDialog.IsDisposed)
                        {
                            // live editing EXIT button
                            // or there is no need to use a dialog, so cancel from dialog was clicked...

                            if (Rennetor.CadInterface.Selections.SelectionUI.documentDictionary.Count != 0 && Rennetor.CadInterface.Selections.SelectionUI.documentDictionary.ContainsKey(tempFullDocName))
                            {
                                // With the dialog closed and this document present in the static
                                // dictionary, the stored per-document flag replaces the checkbox.
                                if (Rennetor.CadInterface.Selections.SelectionUI.documentDictionary[tempFullDocName].GenerateMaterialSelections == true)
                                {
                                    sw.Write(Rennetor.CadInterface.Selections.MaterialSelections.GetMaterialSelection(document, surfaceBody, bodyHeader, body.BodyNumber, entityString.ToString()));
                                    sw.Write(Environment.NewLine);
                                }

                                sw.Write(Rennetor.CadInterface.Selections.CustomSelections.GetCustomSelection(document, surfaceBody, surfaceBodyProxy, bodyHeader, body.BodyNumber, entityString.ToString(), body, Rennetor.CadInterface.Selections.SelectionUI.documentDictionary, tempFullDocName));
                            }
                            else
                            {
                                // try to load the dictionary from the file if this exists..
                                Rennetor.CadInterface.Selections.DocumentDictionary documentDictionary = Rennetor.CadInterface.Selections.Utils.RetrieveDocumentDictionaryFromFile(document);

                                // The dictionary read from the file is written one stored document
                                // name at a time, each with its own material flag and its own
                                // custom selections.
                                if (documentDictionary != null && documentDictionary.Count != 0)
                                {
                                    foreach (string tempDocName in documentDictionary.Keys)
                                    {
                                        if(documentDictionary[tempDocName].GenerateMaterialSelections == true)
                                        {
                                            sw.Write(Rennetor.CadInterface.Selections.MaterialSelections.GetMaterialSelection(document, surfaceBody, bodyHeader, body.BodyNumber, entityString.ToString()));
                                            sw.Write(Environment.NewLine);
                                        }

                                        // Resolves the stored entry's selections through this
                                        // document's ReferenceKeyManager before the same entry is
                                        // passed to GetCustomSelection.
                                        Rennetor.CadInterface.Selections.Utils.GetSelectionObjectFromReferenceKey(documentDictionary[tempDocName], document.ReferenceKeyManager);

                                        sw.Write(Rennetor.CadInterface.Selections.CustomSelections.GetCustomSelection(document, surfaceBody, surfaceBodyProxy, bodyHeader, body.BodyNumber, entityString.ToString(), body, documentDictionary, tempDocName));
                                    }
                                }
                                else
                                {
                                    // With neither a static nor a file dictionary, material
                                    // selections are always written and no custom selections are.
                                    sw.Write(Rennetor.CadInterface.Selections.MaterialSelections.GetMaterialSelection(document, surfaceBody, bodyHeader, body.BodyNumber, entityString.ToString()));
                                    sw.Write(Environment.NewLine);
                                    // This can be the case when inside Inventor we opened a non-latest version dialog, but we did not select a higher version from the received versions list, and we clicked ok...
                                    // So, there was no need to display the dialog, so the dictionary does not contain the necessary information...
                                }

                            }

                        }
                        else if((Rennetor.CadInterface.Selections.SelectionUI.m_SelectionDialog == null && Rennetor.CadInterface.Selections.SelectionUI.documentDictionary.Count == 0)
                                ||
                                (Rennetor.CadInterface.Selections.SelectionUI.m_SelectionDialog == null && Rennetor.CadInterface.Selections.SelectionUI.documentDictionary.Count > 0 && !Rennetor.CadInterface.Selections.SelectionUI.documentDictionary.ContainsKey(tempFullDocName))
                               )
                        {
                            // try to load the dictionary from the file if this exists..
                            Rennetor.CadInterface.Selections.DocumentDictionary documentDictionary = Rennetor.CadInterface.Selections.Utils.RetrieveDocumentDictionaryFromFile(document);

                            // This branch runs when no dialog exists and the static dictionary has
                            // no entry for this document; it uses the same file-then-fallback
                            // order as the disposed-dialog case. With no dialog and an existing
                            // entry, none of the branches match, and only the header and entity
                            // data are written.
                            if (documentDictionary != null && documentDictionary.Count != 0)
                            {
                                foreach (string tempDocName in documentDictionary.Keys)
                                {
                                    if (documentDictionary[tempDocName].GenerateMaterialSelections == true)
                                    {
                                        sw.Write(Rennetor.CadInterface.Selections.MaterialSelections.GetMaterialSelection(document, surfaceBody, bodyHeader, body.BodyNumber, entityString.ToString()));
                                        sw.Write(Environment.NewLine);
                                    }

                                    Rennetor.CadInterface.Selections.Utils.GetSelectionObjectFromReferenceKey(documentDictionary[tempDocName], document.ReferenceKeyManager);

                                    sw.Write(Rennetor.CadInterface.Selections.CustomSelections.GetCustomSelection(document, surfaceBody, surfaceBodyProxy, bodyHeader, body.BodyNumber, entityString.ToString(), body, documentDictionary, tempDocName));
                                }
                            }
                            else
                            {
                                sw.Write(Rennetor.CadInterface.Selections.MaterialSelections.GetMaterialSelection(document, surfaceBody, bodyHeader, body.BodyNumber, entityString.ToString()));
                                sw.Write(Environment.NewLine);
                                // This can be the case when inside Inventor we opened a non-latest version dialog, but we did not select a higher version from the received versions list, and we clicked ok...
                                // So, there was no need to display the dialog, so the dictionary does not contain the necessary information...
                            }

                        }
                    }



                    sw.Close();
                }
            }
            catch (Exception)
            {
                // Do nothing. We can also notify the user.
            }
        }

        /// <summary>
        /// Scans the loaded assemblies for one whose file version matches latestRunningVersion,
        /// calls two static SelectionUI methods on it by name, and copies their results into this
        /// assembly's types. It returns a new dictionary, which is empty if nothing matches; the
        /// caller stores it over SelectionUI.documentDictionary. The out flag stays false unless
        /// the reflected property call returns a value.
        /// </summary>
        private static Rennetor.CadInterface.Selections.DocumentDictionary GetDocumentDictionaryAndAutoGenerateMaterialSelectionsPropertyThroughReflection(System.Version latestRunningVersion, out bool autoGenerateMaterialSelections)
        {
            autoGenerateMaterialSelections = false;

            Assembly latestVersionAssembly = null;
            Rennetor.CadInterface.Selections.DocumentDictionary documentDictionary = new Rennetor.CadInterface.Selections.DocumentDictionary();

            AppDomain thisAppDomain = AppDomain.CurrentDomain;
            Assembly[] loadedAssemblies = thisAppDomain.GetAssemblies();

            foreach (Assembly assembly in loadedAssemblies)
            {
                // The name must contain "cslivelinkinv" but not "cslivelinkinvow", so assemblies
                // whose names include the longer string are excluded.
                if (assembly.GetName().Name.Contains("cslivelinkinv") == true && assembly.GetName().Name.Contains("cslivelinkinvow") == false)
                {
                    string fileVersion = FileVersionInfo.GetVersionInfo(assembly.Location.ToString()).FileVersion;
                    Version tempFullRunningVersion = new Version(FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion);

                    Version tempRunningVersion = new Version(tempFullRunningVersion.Major, tempFullRunningVersion.Minor, tempFullRunningVersion.Build, 0);

                    if (latestRunningVersion == tempRunningVersion)
                    {
                        latestVersionAssembly = assembly;
                        
                        try
                        {
                            // We want to call the internal methods from the latest version...
                            Type SelectionUIType = latestVersionAssembly.GetType("Rennetor.CadInterface.Selections.SelectionUI");

                            // A method that is not found gives null and is skipped below, but a
                            // type that is not found makes this call throw, which lands in the
                            // catch and is logged.
                            MethodInfo getStaticDocumentDictionaryMethodReflected = SelectionUIType.GetMethod("GetStaticDocumentDictionary");
                            MethodInfo getGenerateMaterialSelectionsPropertyMethodReflected = SelectionUIType.GetMethod("GetGenerateMaterialSelectionsProperty");

                            if (getStaticDocumentDictionaryMethodReflected != null)
                            {
                                object[] methodParameters = new object[0];
                                object documentDictionaryMethodInvokeResult = getStaticDocumentDictionaryMethodReflected.Invoke(null, methodParameters);

                                if (documentDictionaryMethodInvokeResult != null)
                                {
                                    // Types from another assembly are distinct from this
                                    // assembly's types even when the names are the same, so the
                                    // result is read dynamically and copied member by member.
                                    dynamic documentDictionaryObject = documentDictionaryMethodInvokeResult as dynamic;
                                    foreach (string documentKeyString in documentDictionaryObject.Keys)
                                    {
                                        foreach (string geometryKeyString in documentDictionaryObject[documentKeyString].Keys)
                                        {
                                            foreach (dynamic selectionEntity in documentDictionaryObject[documentKeyString][geometryKeyString])
                                            {
                                                // Rebuilds each entity as a local
                                                // SelectionEntityObject: EntityId and ContextData
                                                // through the constructor, and the document guid,
                                                // entity type, transient key and entity through the
                                                // initializer.
                                                Rennetor.CadInterface.Selections.SelectionEntityObject selectionEntityObject = new Rennetor.CadInterface.Selections.SelectionEntityObject(selectionEntity.EntityId, selectionEntity.ContextData)
                                                {
                                                    DocumentGuid = selectionEntity.DocumentGuid,
                                                    SelectionEntityType = selectionEntity.SelectionEntityType,
                                                    transientKey = selectionEntity.transientKey,
                                                    entity = selectionEntity.entity
                                                };

                                                // Keeps the three-level layout of the source:
                                                // document key, then geometry key, then the list of
                                                // selection entities.
                                                documentDictionary.Add(documentKeyString, geometryKeyString, selectionEntityObject);
                                            }
                                        }
                                    }
                                }
                            }

                            if (getGenerateMaterialSelectionsPropertyMethodReflected != null)
                            {
                                object[] methodParameters = new object[0];
                                object propertyValueResult = getGenerateMaterialSelectionsPropertyMethodReflected.Invoke(null, methodParameters);

                                if(propertyValueResult != null)
                                {
                                    // The flag changes only when the method exists and returns
                                    // non-null; if several assemblies match, the last one read
                                    // decides the value.
                                    autoGenerateMaterialSelections = (bool)propertyValueResult;
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            // Logging through the static handler; the loop then moves on to the
                            // remaining assemblies, so entries copied before the exception stay in
                            // the returned dictionary.
                            _LogHandler.LogException(ex);
                        }
                    }
                }
            }

            // Entries from every matching assembly are merged into this one dictionary.
            return documentDictionary;
        }
    }
}
