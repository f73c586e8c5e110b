/*
 * Scans every face, edge and vertex of a part's or an assembly's surface bodies for an integer
 * label in the RENNETOR attribute set, and keeps the highest one. TryCreateAssocAttribTranslator
 * returns a translator only when some entity carries a label of 0 or more. CADAssocHelper also
 * calls GetAttrib directly to read the labels on a single body's faces.
 */
using System;

namespace Rennetor.CadInterface
{
    /// <summary>
    /// Reads the body labels that older versions stored as "RENNETOR" attributes on entities.
    /// </summary>
    public class AssocAttribTranslator
    {
        private const string AttributeSetName = "RENNETOR";
        private const string LabelAttributeName = "Label";
        private readonly int _highestLabel;

        private AssocAttribTranslator(int highestLabel)
        {
            _highestLabel = highestLabel;
        }

        /// <summary>
        /// A translator when an entity of the document carries a label, otherwise null.
        /// </summary>
        public static AssocAttribTranslator TryCreateAssocAttribTranslator(Inventor._Document document)
        {
            Inventor.PartDocument part = document as Inventor.PartDocument;
            Inventor.AssemblyDocument assembly = document as Inventor.AssemblyDocument;
            Inventor.SurfaceBodies bodies = part != null ? part.ComponentDefinition.SurfaceBodies
                : assembly != null ? assembly.ComponentDefinition.SurfaceBodies : null;
            // Any document that is neither a part nor an assembly yields null.
            if (bodies == null)
                return null;
            // Starting at -1 means unlabelled entities never raise the maximum. For example,
            // labels 3 and 7 give 7, and a document with no labels ends at -1 and returns null.
            int highest = -1;
            foreach (Inventor.SurfaceBody body in bodies)
            {
                foreach (Inventor.Face face in body.Faces)
                    highest = Math.Max(highest, GetAttrib(face.AttributeSets));
                foreach (Inventor.Edge edge in body.Edges)
                    highest = Math.Max(highest, GetAttrib(edge.AttributeSets));
                foreach (Inventor.Vertex vertex in body.Vertices)
                    highest = Math.Max(highest, GetAttrib(vertex.AttributeSets));
            }
            return highest < 0 ? null : new AssocAttribTranslator(highest);
        }

        public int GetHighestLabel()
        {
            return _highestLabel;
        }

        /// <summary>
        /// The label in the attribute sets, or -1.
        /// </summary>
        public static int GetAttrib(Inventor.AttributeSets attributeSets)
        {
            if (!attributeSets.NameIsUsed[AttributeSetName])
                return -1;
            Inventor.AttributeSet set = attributeSets[AttributeSetName];
            // Convert.ToInt32 also accepts numeric strings and rounds doubles. A value it cannot
            // convert throws here instead of giving -1.
            return set.NameIsUsed[LabelAttributeName] ? Convert.ToInt32(set[LabelAttributeName].Value) : -1;
        }
    }
}
