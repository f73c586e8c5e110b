/*
 * Static helpers that turn Inventor selection entities into persistent reference keys and back,
 * name new selections, and refresh stored selections against a document.
 * GetSelectionObjectReferenceKey produces the key, context bytes and document GUID kept in each
 * SelectionEntityObject. GetSelectionObjectFromReferenceKey, GetUpdatedEntityDictionary and
 * UpdateDocumentDictionary later feed those bytes back to the document's ReferenceKeyManager to
 * rebind live objects, binding key bytes only together with the context bytes saved beside them.
 * GetEntityType reduces an Inventor object type to the SelectionEntityObject category codes used
 * for comparison and for rebuilt entries. RetrieveDocumentDictionaryFromFile reads selections
 * stored inside the Inventor file through a SelectionHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Inventor;
using System.Windows.Forms;
using System.Reflection;

namespace Rennetor.CadInterface.Selections
{
    public class Utils
    {
        // get the reference key of selection object 
        public static byte[] GetSelectionObjectReferenceKey(object entityObject, ReferenceKeyManager referenceKeyManager, out byte[] contextData, out string documentGuid)
        {
            // Type is read by late binding, so any Inventor COM object with a Type property can be
            // classified without a cast. An object lacking that property makes InvokeMember throw,
            // and the exception is not caught here.
            ObjectTypeEnum objType = (ObjectTypeEnum) entityObject.GetType().InvokeMember("Type", BindingFlags.GetProperty, null, entityObject, null);
            documentGuid = "";
            // Any part feature, whatever its specific feature type value, is caught by this
            // interface cast before the switch is reached.
            if ((entityObject as PartFeature)!=null)
            {
                
                byte[] bKeyArray =  new byte[0];
                contextData = new byte[0];
                // A fresh key context is created for each call. The key can only be bound again
                // with this same context, which is why SaveContextToArray exports it into
                // contextData next to the key.
                int keyContext = referenceKeyManager.CreateKeyContext();
                try
                {
                    (entityObject as PartFeature).GetReferenceKey(ref bKeyArray, keyContext);
                    referenceKeyManager.SaveContextToArray(keyContext, ref contextData);
                }
                catch (System.Exception)
                {
                }
                return bKeyArray;
            }
            // Faces, edges, vertices, bodies and occurrences, in plain and proxy form, each repeat
            // the create-context, get-key, save-context steps above with the matching cast.
            switch (objType)
            {
                case ObjectTypeEnum.kFaceObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                        int keyContext = referenceKeyManager.CreateKeyContext();
                        try
                        {
                            (entityObject as Face).GetReferenceKey(ref bKeyArray, keyContext);
                            referenceKeyManager.SaveContextToArray(keyContext, ref contextData);
                        }
                        catch (System.Exception)
                        {
                        }

                        return bKeyArray;
                    }
                // For a proxy, the key is taken from the proxy object itself, which represents the
                // entity as seen through an assembly occurrence.
                case ObjectTypeEnum.kFaceProxyObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                        int keyContext = referenceKeyManager.CreateKeyContext();
                        try
                        {
                            (entityObject as FaceProxy).GetReferenceKey(ref bKeyArray, keyContext);
                            referenceKeyManager.SaveContextToArray(keyContext, ref contextData);
                        }
                        catch (System.Exception)
                        {
                        }

                        return bKeyArray;
                    }
                case ObjectTypeEnum.kEdgeObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                        int keyContext = referenceKeyManager.CreateKeyContext();
                        try
                        {
                            (entityObject as Edge).GetReferenceKey(ref bKeyArray, keyContext);
                            referenceKeyManager.SaveContextToArray(keyContext, ref contextData);
                        }
                        catch (System.Exception)
                        {

                        }
                        return bKeyArray;
                    }
                case ObjectTypeEnum.kEdgeProxyObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                        int keyContext = referenceKeyManager.CreateKeyContext();
                        try
                        {
                            (entityObject as EdgeProxy).GetReferenceKey(ref bKeyArray, keyContext);
                            referenceKeyManager.SaveContextToArray(keyContext, ref contextData);
                        }
                        catch (System.Exception)
                        {

                        }
                        return bKeyArray;
                    }
                case ObjectTypeEnum.kVertexObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                        int keyContext = referenceKeyManager.CreateKeyContext();
                        try
                        {
                            (entityObject as Vertex).GetReferenceKey(ref bKeyArray, keyContext);
                            referenceKeyManager.SaveContextToArray(keyContext, ref contextData);
                        }
                        catch (System.Exception)
                        {

                        }
                        return bKeyArray;
                    }
                case ObjectTypeEnum.kVertexProxyObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                        int keyContext = referenceKeyManager.CreateKeyContext();
                        try
                        {
                            (entityObject as VertexProxy).GetReferenceKey(ref bKeyArray, keyContext);
                            referenceKeyManager.SaveContextToArray(keyContext, ref contextData);
                        }
                        catch (System.Exception)
                        {

                        }
                        return bKeyArray;
                    }
                case ObjectTypeEnum.kSurfaceBodyObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                        int keyContext = referenceKeyManager.CreateKeyContext();
                        try
                        {
                            (entityObject as SurfaceBody).GetReferenceKey(ref bKeyArray, keyContext);
                            referenceKeyManager.SaveContextToArray(keyContext, ref contextData);
                        }
                        catch (System.Exception)
                        {
                        }

                        return bKeyArray;
                    }
                case ObjectTypeEnum.kSurfaceBodyProxyObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                        int keyContext = referenceKeyManager.CreateKeyContext();
                        try
                        {
                            (entityObject as SurfaceBodyProxy).GetReferenceKey(ref bKeyArray, keyContext);
                            referenceKeyManager.SaveContextToArray(keyContext, ref contextData);
                        }
                        catch (System.Exception)
                        {
                        }

                        return bKeyArray;
                    }
                case ObjectTypeEnum.kComponentOccurrenceObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                        int keyContext = referenceKeyManager.CreateKeyContext();
                        try
                        {
                            (entityObject as ComponentOccurrence).GetReferenceKey(ref bKeyArray, keyContext);
                            referenceKeyManager.SaveContextToArray(keyContext, ref contextData);
                        }
                        catch (System.Exception)
                        {

                        }
                        return bKeyArray;
                    }
                case ObjectTypeEnum.kComponentOccurrenceProxyObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                        int keyContext = referenceKeyManager.CreateKeyContext();
                        try
                        {
                            (entityObject as ComponentOccurrenceProxy).GetReferenceKey(ref bKeyArray, keyContext);
                            referenceKeyManager.SaveContextToArray(keyContext, ref contextData);
                        }
                        catch (System.Exception)
                        {

                        }
                        return bKeyArray;
                    }
                // Component definitions are stored by their document: no key or context is saved,
                // only the document's InternalName in documentGuid.
                // GetSelectionObjectFromReferenceKey later compares that name with the active
                // document's.
                case ObjectTypeEnum.kPartComponentDefinitionObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                       int keyContext = referenceKeyManager.CreateKeyContext();
                       try
                       {
                           // If the cast or the Document lookup throws, documentGuid stays empty
                           // and the entry carries no key, context or guid at all.
                           PartComponentDefinition partCompDef = (entityObject as PartComponentDefinition);
                           PartDocument partDoc = (PartDocument)partCompDef.Document;
                           documentGuid = partDoc.InternalName;
                       }
                       catch (System.Exception)
                       {

                       }
                        return bKeyArray;
                    }
                // Same handling as the part case, for an assembly's component definition.
                case ObjectTypeEnum.kAssemblyComponentDefinitionObject:
                    {
                        byte[] bKeyArray = new byte[0];
                        contextData = new byte[0];
                        int keyContext = referenceKeyManager.CreateKeyContext();
                        try
                        {
                            AssemblyComponentDefinition partCompDef = (entityObject as AssemblyComponentDefinition);
                            AssemblyDocument partDoc = (AssemblyDocument)partCompDef.Document;
                            documentGuid = partDoc.InternalName;
                        }
                        catch (System.Exception)
                        {

                        }
                        return bKeyArray;
                    }
                // Any other type, for example a work plane, gets an empty key, an empty context
                // and an empty guid.
                default:
                    {
                        contextData = new byte[0];
                        return new byte[0];
                    }
            }
        }

        // Get the entity object on the basis of the entity id for the selection 
        public static void GetSelectionObjectFromReferenceKey(SelectionsDictionary selectionsDictionary, ReferenceKeyManager referenceKeyManager)
        {
            // Invalid entries are collected here and removed only after the inner loop has
            // finished enumerating the selection's entries.
            List<SelectionEntityObject> invalidSelection = new List<SelectionEntityObject>();
            foreach (string key in selectionsDictionary.Keys)
            {
                foreach (SelectionEntityObject entityObject in selectionsDictionary[key])
                {
                    byte[] bContextData = entityObject.ContextData;
                    object entityObj1 = null;
                    object entityObj2 = null;

                    // Non-empty context data means the entry was stored with a reference key. The
                    // context has to be loaded back into the manager before the key can be bound.
                    if (bContextData.Count() != 0)
                    {
                        int keyContext = referenceKeyManager.LoadContextFromArray(ref bContextData);
                        byte[] bEntityID1 = entityObject.EntityId;
                        try
                        {
                            // A bind that throws is treated like one that returns null: entity
                            // keeps its previous value rather than being cleared.
                            entityObj1 = referenceKeyManager.BindKeyToObject(ref bEntityID1, keyContext, out entityObj2);
                        }
                        catch (System.Exception)
                        {
                            entityObj1 = null;
                        }
                        if (entityObj1 != null)
                        {
                            entityObject.entity = entityObj1;
                        }
                    }
                    else if (entityObject.DocumentGuid.Length != 0)
                    {
                        Inventor.Application application = (Inventor.Application)referenceKeyManager.Application;
                        if (application.ActiveDocument.InternalName==entityObject.DocumentGuid)
                        {
                            if (application.ActiveDocument as PartDocument!=null)
                            {
                                PartComponentDefinition objPartDefinition = ((PartDocument)application.ActiveDocument).ComponentDefinition;
                                entityObject.entity = objPartDefinition;
                            }
                            else if (application.ActiveDocument as AssemblyDocument != null)
                            {
                                AssemblyComponentDefinition objPartDefinition = ((AssemblyDocument)application.ActiveDocument).ComponentDefinition;
                                entityObject.entity = objPartDefinition;
                            }
                        }
                    }
                    else if (entityObject.entity == null && entityObject.DocumentGuid.Length == 0 && entityObject.ContextData.Length == 0)
                    {
                        invalidSelection.Add(entityObject);
                    }
                }

                foreach (SelectionEntityObject selectionEntityObject in invalidSelection)
                {
                    selectionsDictionary.Remove(key, selectionEntityObject);
                }
            }
        }

        // Compare the selection in dictionary with the input feature
        public static bool CompareOutPutOfFeature(SelectionEntityObject entityObjectInDictionary, object newEntityObject, ObjectTypeEnum newEntityType)
        {
            if (entityObjectInDictionary.SelectionEntityType == GetEntityType(newEntityType, newEntityObject))
            {
                return true;
            }
            return false;
        }

        // Iniatialize a name for the input selections on the basis of the type of selections
        public static string InitializeSelectionName(string documentName, object selectSetObject, DocumentDictionary documentDictionary, Inventor.Application m_InventorApplication)
        {
            string sSetName = "";

            if ((selectSetObject as PartFeature) != null)
            {
                // Inventor collections are 1-based, so faces[1] is the feature's first face.
                // Whether its body is a proxy shows whether the feature is reached through an
                // occurrence in an assembly.
                Faces faces = ((PartFeature)selectSetObject).Faces;
                Face face = faces[1];
                SurfaceBody surfaceBody = face.SurfaceBody;
                if (!(surfaceBody is SurfaceBodyProxy))
                {
                    // Non-proxy body: feature Extrusion1 in Part1.ipt gives
                    // "Extrusion1.Part1.ipt".
                    return ((PartFeature)selectSetObject).Name+  "." + m_InventorApplication.ActiveDocument.DisplayName;
                }

                SurfaceBodyProxy proxySurfaceBody = surfaceBody as SurfaceBodyProxy;

                List<string> parentList = new List<string>();
                bool topLevel = false;
                // The proxy body's Parent is the occurrence that contains it; that occurrence's
                // name comes right after the feature name.
                Inventor.ComponentOccurrence compOcur = (Inventor.ComponentOccurrence)proxySurfaceBody.Parent;
                string name = compOcur.Name;

                // Walks ParentOccurrence upward, collecting ancestor names nearest first, until
                // the top level returns null.
                while (!topLevel)
                {
                    compOcur = compOcur.ParentOccurrence;
                    if (compOcur != null)
                        parentList.Add(compOcur.Name);
                    else
                        topLevel = true;
                }
                
                // Joins the ancestor names with dots; for example, [Sub:1, Frame:1] gives
                // "Sub:1.Frame:1".
                string parentHierarchy = "";
                foreach (string str in parentList)
                {
                    if (parentHierarchy != "")
                        parentHierarchy = parentHierarchy + "." + str;
                    else
                        parentHierarchy = str;
                }

                // Example: Extrusion1 in occurrence Bolt:1 under Sub:1 in Assy.iam gives
                // "Extrusion1.Bolt:1.Sub:1.Assy.iam".
                return ((PartFeature)selectSetObject).Name + "." + name + "." + parentHierarchy + "." +m_InventorApplication.ActiveDocument.DisplayName;
            }


            // A body proxy is named body.occurrence.ancestors.document, using the same upward walk
            // as the feature case.
            if ((selectSetObject as SurfaceBodyProxy) != null)
            {
                List<string> parentList = new List<string>();
                bool topLevel = false;
                Inventor.ComponentOccurrence compOcur = (Inventor.ComponentOccurrence)((SurfaceBodyProxy)selectSetObject).Parent;

                while (!topLevel)
                {
                    compOcur = compOcur.ParentOccurrence;
                    if (compOcur != null)
                        parentList.Add(compOcur.Name);
                    else
                        topLevel = true;
                }

                string parentHierarchy = "";
                foreach (string str in parentList)
                {
                    if (parentHierarchy != "")
                        parentHierarchy = parentHierarchy + "." + str;
                    else
                        parentHierarchy = str;
                }

                if (((SurfaceBodyProxy)selectSetObject).Parent as ComponentOccurrence != null)
                {
                    return string.Format("{0}.{1}.{2}.{3}",
                        ((SurfaceBodyProxy)selectSetObject).Name,
                        ((ComponentOccurrence)((SurfaceBodyProxy)selectSetObject).Parent).Name,
                        parentHierarchy,
                        m_InventorApplication.ActiveDocument.DisplayName);
                }
            }

            // For an occurrence the walk starts from the occurrence itself, so parentList holds
            // only its ancestors. A top-level occurrence has no ancestors and skips the middle
            // segment, giving "Bolt:1.Assy.iam" instead of "Bolt:1.Sub:1.Assy.iam".
            if ((selectSetObject as ComponentOccurrence) != null)
            {
                List<string> parentList = new List<string>();
                bool topLevel = false;
                Inventor.ComponentOccurrence compOcur = (Inventor.ComponentOccurrence)selectSetObject;

                while (!topLevel)
                {
                    compOcur = compOcur.ParentOccurrence;
                    if (compOcur != null)
                    {
                        parentList.Add(compOcur.Name);
                    }
                    else
                        topLevel = true;
                }

                string parentHierarchy = "";
                foreach (string str in parentList)
                {
                    if (parentHierarchy != "")
                        parentHierarchy = parentHierarchy + "." + str;
                    else
                        parentHierarchy = str;
                }

                if (parentHierarchy.Length > 0)
                    return ((ComponentOccurrence)selectSetObject).Name + "." + parentHierarchy + "." + m_InventorApplication.ActiveDocument.DisplayName;
                else
                    return ((ComponentOccurrence)selectSetObject).Name + "." + m_InventorApplication.ActiveDocument.DisplayName;
            }
           
           // A non-proxy body is named directly; faces, edges and vertices get a numbered generic
           // name below instead.
           if ((selectSetObject as SurfaceBody) != null)
            {
                return ((SurfaceBody)selectSetObject).Name + "." + m_InventorApplication.ActiveDocument.DisplayName;
            }
            else if ((selectSetObject as Face) != null)
            {
                sSetName = "FaceSelection";
            }
            else if ((selectSetObject as Edge) != null)
            {
                sSetName = "EdgeSelection";
            }
            else if ((selectSetObject as Vertex) != null)
            {
                sSetName = "VertexSelection";
            }

            // Appends the first counter not already used among this document's selections. For
            // example, if FaceSelection1.Part1.ipt and FaceSelection2.Part1.ipt are stored, the
            // result is FaceSelection3.Part1.ipt.
            if (sSetName.Length != 0)
            {
                int itctr = 1;
                bool nameFound = true;
                while (nameFound)
                {
                    // If documentName has no selections yet, the counter stays at 1 without
                    // probing.
                    if (documentDictionary.ContainsKey(documentName))
                    {
                        if (!documentDictionary[documentName].ContainsKey(sSetName + itctr + "." + m_InventorApplication.ActiveDocument.DisplayName))
                        {
                            sSetName = sSetName + itctr;
                            nameFound = false;
                        }
                        itctr = itctr + 1;
                    }
                    else
                    {
                        sSetName = sSetName + itctr;
                        nameFound = false;
                    }
                }
                return sSetName + "." + m_InventorApplication.ActiveDocument.DisplayName;
            }

            // Patterns and pattern elements are named name.document, with no parent path.
            if ((selectSetObject as Inventor.OccurrencePattern) != null)
            {
                return ((OccurrencePattern)selectSetObject).Name + "." + m_InventorApplication.ActiveDocument.DisplayName;
            }
            
            if ((selectSetObject as Inventor.OccurrencePatternElement) != null)
            {
                return ((OccurrencePatternElement)selectSetObject).Name + "." + m_InventorApplication.ActiveDocument.DisplayName;
            }

            // Fallback for any object that no test above matched: just the document's DisplayName.
            return m_InventorApplication.ActiveDocument.DisplayName;
        }

        // Get the complete path of the document
        public static string GetDocumentName(Inventor.Application application)
        {
            if (application.ActiveDocument.FullDocumentName != null)
                return application.ActiveDocument.FullDocumentName;

            return application.ActiveDocument.InternalName;
        }

        // get the old key from attribute
        public static int RetrieveOldAttributeAssocInfo(Inventor.ObjectTypeEnum objType, object entityObject)
        {
            int iIDCtxMapKey = -1;

            switch (objType)
            {
                case ObjectTypeEnum.kEdgeObject:
                    if ((entityObject as Edge).AttributeSets.Count != 0)
                    {
                        iIDCtxMapKey = AssocAttribTranslator.GetAttrib((entityObject as Edge).AttributeSets);
                    }

                    break;
                case ObjectTypeEnum.kEdgeProxyObject:
                    if ((entityObject as EdgeProxy).AttributeSets.Count != 0)
                    {
                        iIDCtxMapKey = AssocAttribTranslator.GetAttrib((entityObject as EdgeProxy).AttributeSets);
                    }

                    break;
                case ObjectTypeEnum.kFaceObject:
                    if ((entityObject as Face).AttributeSets.Count != 0)
                    {
                        iIDCtxMapKey = AssocAttribTranslator.GetAttrib((entityObject as Face).AttributeSets);
                    }

                    break;
                case ObjectTypeEnum.kFaceProxyObject:
                    if ((entityObject as FaceProxy).AttributeSets.Count != 0)
                    {
                        iIDCtxMapKey = AssocAttribTranslator.GetAttrib((entityObject as FaceProxy).AttributeSets);
                    }

                    break;
                case ObjectTypeEnum.kVertexObject:
                    if ((entityObject as Vertex).AttributeSets.Count != 0)
                    {
                        iIDCtxMapKey = AssocAttribTranslator.GetAttrib((entityObject as Vertex).AttributeSets);
                    }

                    break;
                case ObjectTypeEnum.kVertexProxyObject:
                    if ((entityObject as VertexProxy).AttributeSets.Count != 0)
                    {
                        iIDCtxMapKey = AssocAttribTranslator.GetAttrib((entityObject as VertexProxy).AttributeSets);
                    }

                    break;
                default:
                    iIDCtxMapKey = -1;
                    break;
            }

            return iIDCtxMapKey;
        }

        //This function retrieves the SelectsDictionary from the .ipt or .iam file
        public static DocumentDictionary RetrieveDocumentDictionaryFromFile(Document document)
        {
            Stream stream =new MemoryStream();
            DocumentDictionary documentDictionary = null;
            // Create selection handler object if not exists
            SelectionHandler selectionHandler;
            // Reuses the shared handler when SelectionUI has one. Otherwise it builds a temporary
            // handler on BidirectionalHandler's application and does not store it back into
            // SelectionUI.
            if (SelectionUI.m_SelectionHandler == null)
            {
                selectionHandler = new SelectionHandler(BidirectionalHandler.m_inventorApplication);
            }
            else
            {
                selectionHandler = SelectionUI.m_SelectionHandler;
            }

            // Get the serialized information from the file and deserialize it
            if (selectionHandler.LoadSelectionsFromInventorFile(document, out stream))
                documentDictionary = SelectionUI.DeserializeSelections(stream);

            // Closes the stream after deserialization; the null check covers a load that hands
            // back no stream.
            if (stream != null)
                stream.Close();
            return documentDictionary;
        }


        // Utility function gets the object type of the selection entity
        internal static int GetEntityType(Inventor.ObjectTypeEnum objType, object obj)
        {
            switch (objType)
            {
                case ObjectTypeEnum.kEdgeObject:
                case ObjectTypeEnum.kEdgeProxyObject:
                    return SelectionEntityObject.EDGE;
                case ObjectTypeEnum.kFaceObject:
                case ObjectTypeEnum.kFaceProxyObject:
                    return SelectionEntityObject.FACE;
                case ObjectTypeEnum.kVertexObject:
                case ObjectTypeEnum.kVertexProxyObject:
                    return SelectionEntityObject.VERTEX;
                case ObjectTypeEnum.kSurfaceBodyObject:
                case ObjectTypeEnum.kSurfaceBodyProxyObject:
                    return SelectionEntityObject.BODY;
                case ObjectTypeEnum.kComponentOccurrenceObject:
                case ObjectTypeEnum.kComponentOccurrenceProxyObject:
                case ObjectTypeEnum.kOccurrencePatternObject:
                case ObjectTypeEnum.kOccurrencePatternElementObject:
                case ObjectTypeEnum.kFreeformElementObject:
                case ObjectTypeEnum.kFreeformElementProxyObject:
                    return SelectionEntityObject.COMPONENT;
                case ObjectTypeEnum.kPartComponentDefinitionObject:
                case ObjectTypeEnum.kAssemblyComponentDefinitionObject:
                    return SelectionEntityObject.OBJECT;
                // Part features have no case of their own and are classified by body count.
                // Exactly one body gives FACE and more than one gives BODY. Zero bodies, or any
                // other object, gives UNKNOWN.
                default:
                    {
                        if (obj as PartFeature !=null && (obj as PartFeature).SurfaceBodies.Count == 1)
                        {
                            return SelectionEntityObject.FACE;
                        }
                        else if (obj as PartFeature != null && (obj as PartFeature).SurfaceBodies.Count > 1)
                        {
                            return SelectionEntityObject.BODY;
                        }
                        return SelectionEntityObject.UNKNOWN;
                    }
            }
        }

        // This function recalculates the entity reference and the returns the new entity reference
        public static List<SelectionEntityObject> GetUpdatedEntityDictionary(Document document, List<SelectionEntityObject> selectionEntityObjectList)
        {
            List<SelectionEntityObject> selectionEntityObjectNewList = new List<SelectionEntityObject>();
            foreach (SelectionEntityObject sEntityObj in selectionEntityObjectList)
            {
                byte[] bContextData = sEntityObj.ContextData;
                object entityObj1 = null;
                object entityObj2 = null;
                // Empty context data is not special-cased here as it is in
                // UpdateDocumentDictionary, so every entry goes through LoadContextFromArray.
                int keyContext = document.ReferenceKeyManager.LoadContextFromArray(ref bContextData);
                byte[] bEntityID1 = sEntityObj.EntityId;
                try
                {
                    entityObj1 = document.ReferenceKeyManager.BindKeyToObject(ref bEntityID1, keyContext, out entityObj2);
                }
                catch (System.Exception)
                {
                    entityObj1 = null;
                }
                if (entityObj1 != null)
                {
                    if (entityObj1 as ObjectCollection != null)
                    {
                        foreach (object obj in entityObj1 as ObjectCollection)
                        {
                            string strGuid;
                            byte[] bContext;
                            // Each rebound object gets a new key and context from the current
                            // document state. strGuid is discarded, so new entries carry no
                            // DocumentGuid.
                            byte[] bKey = Utils.GetSelectionObjectReferenceKey(obj, document.ReferenceKeyManager, out bContext, out strGuid);
                            selectionEntityObjectNewList.Add(new SelectionEntityObject()
                            {
                                entity = obj,
                                SelectionEntityType = GetEntityType((ObjectTypeEnum)obj.GetType().InvokeMember("Type", BindingFlags.GetProperty, null, obj, null), obj),
                                ContextData = bContext,
                                EntityId = bKey
                            });
                        }
                    }
                    else
                    {
                        string strGuid;
                        byte[] bContext;
                        byte[] bKey = Utils.GetSelectionObjectReferenceKey(entityObj1, document.ReferenceKeyManager, out bContext, out strGuid);
                        selectionEntityObjectNewList.Add(new SelectionEntityObject()
                        {
                            entity = entityObj1,
                            SelectionEntityType = GetEntityType((ObjectTypeEnum)entityObj1.GetType().InvokeMember("Type", BindingFlags.GetProperty, null, entityObj1, null), entityObj1),
                            ContextData = bContext,
                            EntityId = bKey
                        });
                    }
                    
                }
            }

            // Removes later entries whose entity equals an earlier one as a dictionary key,
            // keeping the first; for example, two stored keys that now bind to the same face leave
            // one entry. Entities are non-null here because only bound objects were added, which
            // Dictionary keys require.
            Dictionary<object, SelectionEntityObject> seo = new Dictionary<object, SelectionEntityObject>();
            List<SelectionEntityObject> removalList = new List<SelectionEntityObject>();
            foreach (SelectionEntityObject seob in selectionEntityObjectNewList)
            {
                if (!seo.ContainsKey(seob.entity))
                {
                    seo.Add(seob.entity, seob);
                }
                else
                {
                    removalList.Add(seob);
                }
            }
            foreach (var i in removalList)
            {
                selectionEntityObjectNewList.Remove(i);
            }

            // returns the updated selection list
            return selectionEntityObjectNewList;
        }
        // This function updates the new document dictionary bases on new reference
        public static void UpdateDocumentDictionary(Document document, DocumentDictionary documentDictionary, string documentName)
        {
            // Keys are copied first so the loop does not enumerate the live key collection while
            // the entries under those keys are rewritten.
            List<string> selectionList = new List<string>();
            foreach (string selectionName in documentDictionary[documentName].Keys)
            {
                selectionList.Add(selectionName);
            }
            foreach (string selectionName in selectionList)
            {
                List<SelectionEntityObject> selectionEntityObjectNewList = new List<SelectionEntityObject>();
                List<SelectionEntityObject> selectionEntityObjectList = new List<SelectionEntityObject>();
                // Works on a copy of the entries; the original collection is cleared and refilled
                // only at the end.
                selectionEntityObjectList.AddRange(documentDictionary[documentName][selectionName]);
                foreach (SelectionEntityObject entityObject in selectionEntityObjectList)
                {
                    byte[] bContextData = entityObject.ContextData;
                    // With no context there is nothing to bind, so the entry is carried over as it
                    // is and keeps its DocumentGuid and entity.
                    if (bContextData.Length == 0)
	                {
                        selectionEntityObjectNewList.Add(entityObject);
                        continue;
	                }
                    object entityObj1 = null;
                    object entityObj2 = null;
                    int keyContext = document.ReferenceKeyManager.LoadContextFromArray(ref bContextData);
                    byte[] bEntityID1 = entityObject.EntityId;
                    try
                    {
                        entityObj1 = document.ReferenceKeyManager.BindKeyToObject(ref bEntityID1, keyContext, out entityObj2);
                    }
                    catch (System.Exception)
                    {
                        // Entries whose key fails to bind are not added to the new list, so they
                        // disappear from the selection.
                        entityObj1 = null;
                    }

                    if (entityObj1 != null)
                    {
                        // A key can bind to several objects; each member of the collection becomes
                        // its own entry with its own new key.
                        if (entityObj1 as ObjectCollection != null)
                        {
                            foreach (object obj in entityObj1 as ObjectCollection)
                            {
                                string strGuid;
                                byte[] bContext;
                                byte[] bKey = Utils.GetSelectionObjectReferenceKey(obj, document.ReferenceKeyManager, out bContext, out strGuid);
                                selectionEntityObjectNewList.Add(new SelectionEntityObject()
                                {
                                    entity = obj,
                                    SelectionEntityType = GetEntityType((ObjectTypeEnum)obj.GetType().InvokeMember("Type", BindingFlags.GetProperty, null, obj, null), obj),
                                    ContextData = bContext,
                                    EntityId = bKey
                                });
                            }
                        }
                        else
                        {
                            string strGuid;
                            byte[] bContext;
                            byte[] bKey = Utils.GetSelectionObjectReferenceKey(entityObj1, document.ReferenceKeyManager, out bContext, out strGuid);
                            selectionEntityObjectNewList.Add(new SelectionEntityObject()
                            {
                                entity = entityObj1,
                                SelectionEntityType = GetEntityType((ObjectTypeEnum)entityObj1.GetType().InvokeMember("Type", BindingFlags.GetProperty, null, entityObj1, null), entityObj1),
                                ContextData = bContext,
                                EntityId = bKey
                            });
                        }
                    }
                }

                // Applies the same first-wins deduplication by entity as
                // GetUpdatedEntityDictionary.
                Dictionary<object, SelectionEntityObject> seo = new Dictionary<object,SelectionEntityObject>();
                List<SelectionEntityObject> removalList = new List<SelectionEntityObject>();
                foreach (SelectionEntityObject seob in selectionEntityObjectNewList)
                {
                    if (!seo.ContainsKey(seob.entity))
                    {
                        seo.Add(seob.entity, seob);
                    }
                    else
                    {
                        removalList.Add(seob);
                    }
                }
                foreach (var i in removalList)
                {
                    selectionEntityObjectNewList.Remove(i);
                }

                // The existing collection is cleared and refilled rather than replaced, so any
                // code holding that same collection object sees the updated entries.
                documentDictionary[documentName][selectionName].Clear();
                documentDictionary[documentName][selectionName].AddRange(selectionEntityObjectNewList);
            }
        }
    }
}
