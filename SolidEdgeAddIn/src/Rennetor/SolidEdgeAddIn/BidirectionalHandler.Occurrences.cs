using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using SolidEdgeFramework;
using SolidEdgeGeometry;
using Rennetor.SolidEdgeAddIn.Common;

namespace Rennetor.SolidEdgeAddIn
{
    /// <summary>
    /// The export of the occurrences of an assembly, the association of the exported entities,
    /// and the top-level document of a document edited in place.
    /// </summary>
    public partial class BidirectionalHandler
    {
        /// <summary>
        /// A document edited in place belongs to the open assembly that places it; any other
        /// document is its own top level.
        /// </summary>
        internal static SolidEdgeDocument GetTopLevelDocument(SolidEdgeDocument document)
        {
            if (!document.InPlaceActivated)
            {
                return document;
            }
            foreach (SolidEdgeDocument candidate in ((SolidEdgeFramework.Application)document.Application).Documents)
            {
                SolidEdgeAssembly.AssemblyDocument assembly = candidate as SolidEdgeAssembly.AssemblyDocument;
                if (assembly == null || assembly.InPlaceActivated)
                {
                    continue;
                }
                List<SolidEdgeDocument> placedDocuments = new List<SolidEdgeDocument>();
                RetrieveOccurrenceDocuments(assembly.Occurrences, ref placedDocuments);
                if (placedDocuments.Exists(placed => string.Equals(placed.FullName, document.FullName, StringComparison.OrdinalIgnoreCase)))
                {
                    return assembly;
                }
            }
            return document;
        }

        /// <summary>
        /// Exports the bodies of the occurrence's part at its place in the assembly, labelled by
        /// the occurrence's name.
        /// </summary>
        private int UpdateAndExportAssocOccurrence(SolidEdgeAssembly.Occurrence occurrence, AssocGlobalMap assocGlobalMap, StringBuilder strGeomAssocEntities, bool initialize, ref List<string> filenames)
        {
            Array transform = null;
            occurrence.GetMatrix(ref transform);
            return UpdateAndExportAssocPart((SolidEdgeDocument)occurrence.OccurrenceDocument, new[] { occurrence.Name }, assocGlobalMap, ((SolidEdgeDocument)_Application.ActiveDocument).UnitsOfMeasure, transform, strGeomAssocEntities, initialize, ref filenames);
        }

        private int UpdateAndExportAssocSubOccurrence(SolidEdgeAssembly.SubOccurrence subOccurrence, AssocGlobalMap assocGlobalMap, StringBuilder strGeomAssocEntities, bool initialize, ref List<string> filenames)
        {
            Array transform = null;
            subOccurrence.GetMatrix(ref transform);
            return UpdateAndExportAssocPart((SolidEdgeDocument)subOccurrence.SubOccurrenceDocument, new[] { subOccurrence.Name }, assocGlobalMap, ((SolidEdgeDocument)_Application.ActiveDocument).UnitsOfMeasure, transform, strGeomAssocEntities, initialize, ref filenames);
        }

        /// <summary>
        /// Writes one line per entity, "FaceId:  id, previous, id", where previous is the id
        /// again when the entity was sent at the last export and -1 when it is new, and records
        /// the ids in the body's map. With removeUnmatched the ids the body no longer has are
        /// dropped from the map.
        /// </summary>
        private void UpdateAssocEntity(IEnumerable entities, GNTTypePropertyConstants entityType, AssocEntityMap assocEntityMap, AssocGlobalMap assocGlobalMap, StringBuilder strAssocGeomEntities, bool initialize, bool removeUnmatched)
        {
            if (initialize)
            {
                assocEntityMap.Clear();
            }
            List<int> currentIds = new List<int>();
            foreach (object entity in entities)
            {
                int id;
                string kind;
                switch (entityType)
                {
                    case GNTTypePropertyConstants.igGNTIdentifiableFace:
                        id = ((Face)entity).ID;
                        kind = "Face";
                        break;
                    case GNTTypePropertyConstants.igGNTIdentifiableEdge:
                        id = ((Edge)entity).ID;
                        kind = "Edge";
                        break;
                    default:
                        id = ((Vertex)entity).ID;
                        kind = "Vertex";
                        break;
                }
                currentIds.Add(id);
                bool sentBefore = assocEntityMap.Contains(id);
                strAssocGeomEntities.AppendFormat("{0}Id:  {1}, {2}, {1}\r\n", kind, id, sentBefore ? id : -1);
                if (!sentBefore)
                {
                    assocEntityMap.Add(id);
                }
            }
            if (removeUnmatched)
            {
                assocEntityMap.RemoveAll(id => !currentIds.Contains(id));
            }
        }
    }
}
