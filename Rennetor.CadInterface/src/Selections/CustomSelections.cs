/*
 * Builds the selection text written into a body's description. CustomSelections takes each named
 * selection of the document, keeps only the entities lying on the given body, and writes one block
 * per non-empty selection with id, name, instance, level and the entities' transient keys.
 * MaterialSelections writes one block for the part's material and picks a body entity by the
 * smallest id found in the body's entity text. Both return an empty string when there is nothing
 * to describe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Inventor;
using Rennetor.CadInterface.Associativity;

namespace Rennetor.CadInterface.Selections
{
    /// <summary>
    /// Writes the named selections that touch a body into the body's description.
    /// </summary>
    public static class CustomSelections
    {
        public static string GetCustomSelection(Document document, SurfaceBody surfaceBody, SurfaceBodyProxy surfaceBodyProxy,
            string bodyHeader, int bodyNumber, string entityString, GeomEntityDictionary body, DocumentDictionary documentDictionary, string documentName)
        {
            var text = new StringBuilder();
            // Without a dictionary entry for the document no selection can apply, so the text is
            // empty.
            if (documentDictionary == null || !documentDictionary.ContainsKey(documentName))
                return "";
            foreach (KeyValuePair<string, List<SelectionEntityObject>> selection in documentDictionary[documentName])
            {
                // Entities are filtered per body. A selection that spans several bodies is written
                // into each body's description, each time with only that body's entities.
                List<SelectionEntityObject> entities = selection.Value.Where(e => OnBody(e.entity, surfaceBody)).ToList();
                if (entities.Count == 0)
                    continue;
                // The first remaining entity's type sets the level and the line kind for the whole
                // block.
                int type = entities[0].SelectionEntityType;
                text.Append("SelectionId: " + selection.Key + "\r\n");
                text.Append("SelectionName: " + selection.Key + "\r\n");
                // For example, body number 3 gives "AAA3".
                text.Append("InstanceIDSel: AAA" + bodyNumber + "\r\n");
                text.Append("SelectionLevel: " + Level(type, surfaceBody) + "\r\n");
                // Keys are joined with '$'. Faces with keys 17 and 42 give "FaceSel: 17$42", and
                // entities that are not faces, edges or vertices contribute 0.
                text.Append(Kind(type) + "Sel: " + string.Join("$", entities.Select(e => TransientKey(e.entity))) + "\r\n");
            }
            return text.ToString();
        }

        /// <summary>
        /// Whether the entity is the body, a feature or definition that holds it, or one of its
        /// faces, edges or vertices.
        /// </summary>
        private static bool OnBody(object entity, SurfaceBody body)
        {
            if (entity == null) return false;
            // Bodies reached through proxies are compared by their native body, so an entity seen
            // in an assembly context still matches the part's body.
            if (entity is Face) return NativeBody(((Face)entity).SurfaceBody) == body;
            if (entity is Edge) return NativeBody(((Edge)entity).SurfaceBody) == body;
            if (entity is Vertex) return NativeBody(((Vertex)entity).SurfaceBody) == body;
            if (entity is SurfaceBody) return NativeBody((SurfaceBody)entity) == body;
            // Features and definitions match when their body list contains the given body.
            if (entity is PartFeature) return ((PartFeature)entity).SurfaceBodies.Cast<SurfaceBody>().Contains(body);
            if (entity is ComponentDefinition) return ((ComponentDefinition)entity).SurfaceBodies.Cast<SurfaceBody>().Contains(body);
            return false;
        }

        private static SurfaceBody NativeBody(SurfaceBody body)
        {
            return body is SurfaceBodyProxy ? ((SurfaceBodyProxy)body).NativeObject : body;
        }

        private static int TransientKey(object entity)
        {
            if (entity is Face) return ((Face)entity).TransientKey;
            if (entity is Edge) return ((Edge)entity).TransientKey;
            if (entity is Vertex) return ((Vertex)entity).TransientKey;
            // Bodies, features and definitions have no transient key here, so 0 is written for
            // them.
            return 0;
        }

        /// <summary>
        /// 3 for a solid, 2 for a surface body or a face, 1 for an edge, 0 for a vertex.
        /// </summary>
        private static int Level(int selectionEntityType, SurfaceBody body)
        {
            switch (selectionEntityType)
            {
                case SelectionEntityObject.VERTEX: return 0;
                case SelectionEntityObject.EDGE: return 1;
                case SelectionEntityObject.FACE: return 2;
                // Body, component and other entity types get 3 on a solid and 2 on a surface body.
                default: return body.IsSolid ? 3 : 2;
            }
        }

        private static string Kind(int selectionEntityType)
        {
            switch (selectionEntityType)
            {
                case SelectionEntityObject.VERTEX: return "Vertex";
                case SelectionEntityObject.EDGE: return "Edge";
                case SelectionEntityObject.FACE: return "Face";
                default: return "Body";
            }
        }
    }

    /// <summary>
    /// Writes the selection of a body's material into the body's description.
    /// </summary>
    public static class MaterialSelections
    {
        /// <summary>
        /// For material "12:Steel": SelectionId "12Steel", SelectionName "Steel", the body's
        /// instance, level 3 for a solid (2 for a surface) and the body's smallest vertex id (else
        /// edge, else face id) from its entity lines.
        /// </summary>
        public static string GetMaterialSelection(Document document, SurfaceBody surfaceBody, string bodyHeader, int bodyNumber, string entityString)
        {
            // Only bodies whose definition is a part definition get a material block; any other
            // definition yields empty text.
            PartComponentDefinition definition = surfaceBody.ComponentDefinition as PartComponentDefinition;
            if (definition == null)
                return "";
            string internalName = definition.Material.InternalName;
            // Example: "12:Steel" gives the name "Steel" and the id "12". A name without ':' makes
            // IndexOf return -1, so the name is the whole string, and the id is empty because
            // Math.Max clamps the length to 0.
            string name = internalName.Substring(internalName.IndexOf(':') + 1);
            string id = internalName.Substring(0, Math.Max(internalName.IndexOf(':'), 0));
            var text = new StringBuilder();
            text.Append("SelectionId: " + id + name + "\r\n");
            text.Append("SelectionName: " + name + "\r\n");
            text.Append("InstanceIDSel: AAA" + bodyNumber + "\r\n");
            text.Append("SelectionLevel: " + (surfaceBody.IsSolid ? 3 : 2) + "\r\n");
            // Kinds are tried in this order, and the loop stops at the first kind that has any id.
            // If no ids are found, no BodySel line is written.
            foreach (string kind in new[] { "Vertex", "Edge", "Face" })
            {
                // Matches lines such as "VertexId: 7". Vertex ids 9, 7 and 12 give "BodySel:
                // BodyMinVertex$7".
                var ids = System.Text.RegularExpressions.Regex.Matches(entityString, kind + @"Id: (\d+)")
                    .Cast<System.Text.RegularExpressions.Match>().Select(m => int.Parse(m.Groups[1].Value)).ToList();
                if (ids.Count != 0)
                {
                    text.Append("BodySel: BodyMin" + kind + "$" + ids.Min());
                    break;
                }
            }
            return text.ToString();
        }
    }
}
