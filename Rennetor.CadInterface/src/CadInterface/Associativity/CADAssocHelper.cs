/*
 * Builds the per-export record of bodies held in a GeomContextDataDictionary and turns it into
 * text. Add must see each body first: it keys every face, edge and vertex by the string form of
 * its reference key, and carries over the label and old transient keys when the previously saved
 * dictionary holds the same body key. Otherwise it picks a new label. It also fills the face-edge,
 * face-vertex and non-manifold-edge maps keyed by the body object. GenerateEntityIdString later
 * finds the body again in the current dictionary to write its lines. The static counter and
 * used-label list persist across calls until ResetBodyNumberCounter clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Rennetor.CadInterface.Associativity
{
    /// <summary>
    /// Maps the bodies of an export: gives each body a label (kept from the previous export when
    /// the body is found again), records its entities by persistent id, and tells whether the body
    /// changed since then.
    /// </summary>
    public static class CADAssocHelper
    {
        /// <summary>
        /// Static state shared by every call: the last label NextBodyNumber handed out, and every
        /// label assigned since the last reset.
        /// </summary>
        public static int m_OldBodyPartNumbering = 0;
        public static List<int> m_UsedBodyPartNumbers = new List<int>();

        public static void ResetBodyNumberCounter()
        {
            m_OldBodyPartNumbering = 0;
            m_UsedBodyPartNumbers = new List<int>();
        }

        /// <summary>
        /// Adds a body (or, in an assembly, the body proxy of an occurrence) to the export's
        /// dictionary, and its face-edge and face-vertex groups and non-manifold edges.
        /// </summary>
        public static void Add(Dictionary<object, Dictionary<int, List<int>>> surfaceBodyFaceEdgeGroupsDictionary,
            Dictionary<object, Dictionary<int, List<int>>> surfaceBodyFaceVertexGroupsDictionary, Dictionary<object, List<int>> nonManifoldEdges,
            GeomContextDataDictionary cadAssocDictionary, GeomContextDataDictionary previouslySavedAssocDictionary, byte[] contextData,
            int keyContext, Inventor.ComponentOccurrence componentOccurrence, Inventor.SurfaceBodyProxy surfaceBodyProxy,
            Inventor.SurfaceBody surfaceBody, Inventor.Document document, bool keepAssocBetweenSessions,
            AssocAttribTranslator assocAttribTranslator, AssocGlobalMap assocGlobalMap)
        {
            // When a proxy is given, it is the body used for every key and as the key of the three
            // output maps.
            Inventor.SurfaceBody body = surfaceBodyProxy ?? surfaceBody;
            // A part has no occurrence, so its component key stays empty and all of its bodies
            // share the one empty-key component entry.
            byte[] componentKey = new byte[0];
            if (componentOccurrence != null)
                componentOccurrence.GetReferenceKey(ref componentKey, keyContext);
            byte[] bodyKey = new byte[0];
            body.GetReferenceKey(ref bodyKey, keyContext);

            var entities = new GeomEntityDictionary();
            foreach (Inventor.Face face in body.Faces)
                entities[KeyString(document, face, keyContext)] = face.TransientKey;
            foreach (Inventor.Edge edge in body.Edges)
                entities[KeyString(document, edge, keyContext)] = edge.TransientKey;
            foreach (Inventor.Vertex vertex in body.Vertices)
                entities[KeyString(document, vertex, keyContext)] = vertex.TransientKey;

            GeomEntityDictionary previous = previouslySavedAssocDictionary == null ? null
                : previouslySavedAssocDictionary.FindBody(contextData, bodyKey);
            if (previous != null)
            {
                entities.BodyNumber = previous.BodyNumber;
                // This is a copy of the saved entries, so the transient keys from the previous
                // export stay available to AppendEntity.
                entities.PreviousKeys = new Dictionary<string, int>(previous);
                // The body is changed when associativity is not kept between sessions, when the
                // saved revision differs from the document's current one, or when its set of
                // persistent ids differs (for example, a face was added or removed).
                entities.Changed = !keepAssocBetweenSessions || previouslySavedAssocDictionary.RevisionId != document.RevisionId
                    || !new HashSet<string>(previous.Keys).SetEquals(entities.Keys);
            }
            else
            {
                int label = -1;
                if (assocAttribTranslator != null)
                    foreach (Inventor.Face face in body.Faces)
                        label = Math.Max(label, AssocAttribTranslator.GetAttrib(face.AttributeSets));
                // A label from the old attributes is read from faces only. It is reused only when
                // it is positive and not yet taken in this export; for example, a face label of 4
                // already used by another body falls through to NextBodyNumber.
                entities.BodyNumber = label > 0 && !m_UsedBodyPartNumbers.Contains(label) ? label : NextBodyNumber(assocGlobalMap);
            }
            // Recorded in both branches, so a carried-over label also keeps later bodies from
            // taking that number.
            m_UsedBodyPartNumbers.Add(entities.BodyNumber);
            cadAssocDictionary.RevisionId = document.RevisionId;

            List<GeomComponentDictionary> components;
            if (!cadAssocDictionary.TryGetValue(contextData, out components))
            {
                components = new List<GeomComponentDictionary>();
                cadAssocDictionary.Add(contextData, components);
            }
            // Keys are compared by content through ByteArrayComparer, so a second body of the same
            // occurrence is added to the existing component entry.
            GeomComponentDictionary component = components.FirstOrDefault(c => c.ContainsKey(componentKey));
            if (component == null)
            {
                component = new GeomComponentDictionary();
                component.Add(componentKey, new List<GeomBodyDictionary>());
                components.Add(component);
            }
            var bodyDictionary = new GeomBodyDictionary();
            bodyDictionary.Add(bodyKey, entities);
            component[componentKey].Add(bodyDictionary);

            // Each face's transient key maps to the transient keys of its edges, and in the next
            // map, its vertices.
            surfaceBodyFaceEdgeGroupsDictionary[body] = body.Faces.Cast<Inventor.Face>()
                .ToDictionary(f => f.TransientKey, f => f.Edges.Cast<Inventor.Edge>().Select(e => e.TransientKey).ToList());
            surfaceBodyFaceVertexGroupsDictionary[body] = body.Faces.Cast<Inventor.Face>()
                .ToDictionary(f => f.TransientKey, f => f.Vertices.Cast<Inventor.Vertex>().Select(v => v.TransientKey).ToList());
            // An edge is non-manifold when it does not bound exactly two faces, such as a free
            // edge with one face or an edge shared by three. InventorUtil.GetManifold leaves these
            // edges out when it groups faces into shells.
            nonManifoldEdges[body] = body.Edges.Cast<Inventor.Edge>().Where(e => e.Faces.Count != 2).Select(e => e.TransientKey).ToList();
        }

        /// <summary>
        /// The entity lines of a body, "FaceId: key, previous key, key" (-1 when new), then its
        /// edges and vertices. The body counts as changed when it is new or changed since the
        /// previous export; its label is handed out for the unchanged case.
        /// </summary>
        public static StringBuilder GenerateEntityIdString(GeomContextDataDictionary currentGeomContextDataDictionary, Inventor.Document document,
            Inventor.SurfaceBodyProxy surfaceBodyProxy, Inventor.SurfaceBody surfaceBody, Inventor.ComponentOccurrence componentOccurrence,
            int keyContext, byte[] contextData, out bool bodychanged, out string bodyMinLabel, bool keepAssocBetweenSessions)
        {
            Inventor.SurfaceBody body = (Inventor.SurfaceBody)surfaceBodyProxy ?? surfaceBody;
            byte[] bodyKey = new byte[0];
            body.GetReferenceKey(ref bodyKey, keyContext);
            GeomEntityDictionary entities = currentGeomContextDataDictionary.FindBody(contextData, bodyKey);
            // A body that Add never saw has null entities. It is reported as changed with an empty
            // label, and every one of its lines gets previous key -1.
            bodychanged = entities == null || entities.Changed || !keepAssocBetweenSessions;
            bodyMinLabel = entities == null ? "" : entities.BodyNumber.ToString();

            var text = new StringBuilder();
            foreach (Inventor.Face face in body.Faces)
                AppendEntity(text, "Face", KeyString(document, face, keyContext), face.TransientKey, entities);
            foreach (Inventor.Edge edge in body.Edges)
                AppendEntity(text, "Edge", KeyString(document, edge, keyContext), edge.TransientKey, entities);
            foreach (Inventor.Vertex vertex in body.Vertices)
                AppendEntity(text, "Vertex", KeyString(document, vertex, keyContext), vertex.TransientKey, entities);
            return text;
        }

        private static void AppendEntity(StringBuilder text, string kind, string key, int transientKey, GeomEntityDictionary entities)
        {
            int previousKey;
            if (entities == null || !entities.PreviousKeys.TryGetValue(key, out previousKey))
                previousKey = -1;
            // For example, a face with transient key 12 that had 9 at the previous export gives
            // "FaceId: 12, 9, 12".
            text.AppendFormat("{0}Id: {1}, {2}, {1}\r\n", kind, transientKey, previousKey);
        }

        private static int NextBodyNumber(AssocGlobalMap assocGlobalMap)
        {
            // Starts one above both this export's counter and the highest label in the saved file,
            // then skips labels already taken. For example, counter 3, saved highest 5 and used
            // {6} give 7, and 7 becomes the new counter.
            int number = Math.Max(m_OldBodyPartNumbering, assocGlobalMap == null ? 0 : assocGlobalMap.nextBodyLabel) + 1;
            while (m_UsedBodyPartNumbers.Contains(number))
                number++;
            m_OldBodyPartNumbering = number;
            return number;
        }

        /// <summary>
        /// The three overloads differ only in entity type. The string form of the reference key is
        /// the persistent id used as the entity dictionaries' key.
        /// </summary>
        private static string KeyString(Inventor.Document document, Inventor.Face face, int keyContext)
        {
            byte[] key = new byte[0];
            face.GetReferenceKey(ref key, keyContext);
            return document.ReferenceKeyManager.KeyToString(ref key);
        }

        private static string KeyString(Inventor.Document document, Inventor.Edge edge, int keyContext)
        {
            byte[] key = new byte[0];
            edge.GetReferenceKey(ref key, keyContext);
            return document.ReferenceKeyManager.KeyToString(ref key);
        }

        private static string KeyString(Inventor.Document document, Inventor.Vertex vertex, int keyContext)
        {
            byte[] key = new byte[0];
            vertex.GetReferenceKey(ref key, keyContext);
            return document.ReferenceKeyManager.KeyToString(ref key);
        }
    }
}
