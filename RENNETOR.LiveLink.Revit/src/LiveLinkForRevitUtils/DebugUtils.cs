/*
 * Builds a text dump of an element's solid geometry for debugging. PrintSolids fetches the
 * element's geometry with the caller's options and hands each top-level solid to PrintSolid.
 * PrintSolid writes a separator line, then the solid, each face and each edge through
 * PrintGeometryObject. That helper adds the graphics style id, the style element's UniqueId and,
 * for faces and edges that have a reference, the stable reference string.
 */
using System;
using System.Text;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace LiveLinkForRevitUtils
{
    public class DebugUtils
    {
        public static void PrintSolid(Document document, Solid solid, StringBuilder stringBuilder, ILogger logger)
        {
             
            // Any exception is logged and the text written so far stays in the builder, so a dump
            // may stop partway through a solid.
            try
            {
                stringBuilder.AppendLine("----------------------------------------------------------------------------");
                PrintGeometryObject(document, solid, solid.ToString(), stringBuilder);
                foreach (Face face in solid.Faces)
                {
                     
                    stringBuilder.AppendLine("");
                    PrintGeometryObject(document, face, face.ToString(), stringBuilder);
                    stringBuilder.AppendLine("");
                }

                foreach (Edge edge in solid.Edges)
                {
                     
                    stringBuilder.AppendLine("");
                    PrintGeometryObject(document, edge, edge.ToString(), stringBuilder);
                    stringBuilder.AppendLine("");
                }
                stringBuilder.AppendLine("----------------------------------------------------------------------------");
            }
            catch (Exception e)
            {
                logger.LogException(e);
                
            }
        }

        public static void PrintSolids(Document document, Options geomOptions, Element element, StringBuilder stringBuilder, ILogger logger)
        {
            stringBuilder.AppendLine(string.Format("Solids in element {0}", element.Name));
            GeometryElement geomElement = element.get_Geometry(geomOptions);
            if (geomElement != null)
            {
                // Only Solid objects lying directly in the geometry element are printed; geometry
                // instances and other objects are skipped and not expanded.
                foreach (GeometryObject geomObject in geomElement)
                {
                    Solid solid = geomObject as Solid;
                    if (solid != null)
                    {
                        PrintSolid(document, solid, stringBuilder, logger);
                    }
                }
            }
        }

        static void PrintGeometryObject(Document document, GeometryObject geometryObject, string geometryType, StringBuilder stringBuilder)
        {
            string stableRepresentation = string.Empty;
            
            Face stableRepresentationFace;
            // Only faces and edges can supply a stable representation. For the solid itself, or
            // for a face or edge with no reference, it stays empty.
            if (geometryObject is Face)
            {
                stableRepresentationFace = geometryObject as Face;
                if (stableRepresentationFace != null && stableRepresentationFace.Reference != null)
                {
                    stableRepresentation = stableRepresentationFace.Reference.ConvertToStableRepresentation(document);
                }
            }

            Edge stableRepresentationEdge;
            if (geometryObject is Edge)
            {
                stableRepresentationEdge = geometryObject as Edge;
                if (stableRepresentationEdge != null && stableRepresentationEdge.Reference != null)
                {
                    stableRepresentation = stableRepresentationEdge.Reference.ConvertToStableRepresentation(document);
                }
            }

            string styleUniqueId = string.Empty;
            // An invalid style id leaves the UniqueId empty instead of looking up an element.
            if (geometryObject.GraphicsStyleId != ElementId.InvalidElementId)
            {
                styleUniqueId = document.GetElement(geometryObject.GraphicsStyleId).UniqueId;
            }
            // Each object gives one line such as "<type>. GraphicsStyleId = <id>, Graphic Style
            // Element UniqueId = <uid>, Stable Reference = <ref> ", ending with a trailing space.
            stringBuilder.AppendLine(string.Format("{0}. GraphicsStyleId = {1}, Graphic Style Element UniqueId = {2}, Stable Reference = {3} ", geometryType, geometryObject.GraphicsStyleId, styleUniqueId, stableRepresentation));
        }
    }
}
