/*
 * Builds a line-based associativity text file. The constructor writes a header of version, length
 * unit, attribute prefix, transform and instance id into AssociativityMapping. Each Write method
 * overwrites the target file with that header and then, when asked, appends selection blocks built
 * from the static record collections on AssocHandler. A block is keyed by a selection name and
 * lists one BodySel line per body; rooms also emit nested face-level selections. The Write methods
 * append to SelectionMapping without clearing it, so calling them twice on one object writes the
 * earlier blocks again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace LiveLinkForRevitUtils.AssocHandling
{
    public class AssocOutputInfo
    {
        /// <summary>
        /// Length units available for assoc output
        /// </summary>
        public enum LengthUnit
        {
            /// <summary>
            /// The header's LengthUnit line is taken from UnitHandler, not from this enum.
            /// </summary>
            Feet,
            Millimeter
        }
        /// <summary>
        /// Create empty object with header information. 
        /// </summary>
        /// <param name="version">SAT version, default is 2</param>
        public AssocOutputInfo(int version = 2)
        {
            // Both builders must exist before AddHeader runs, because it appends to
            // AssociativityMapping.
            AssociativityMapping = new StringBuilder();
            SelectionMapping = new StringBuilder();
            AddHeader(version);
        }

        public StringBuilder AssociativityMapping { get; set; }
        public StringBuilder SelectionMapping { get; set; }
        public Dictionary<string, List<string>> compiledSelectionNameToInstanceIds { get; set; }

        /// <summary>
        /// Private and static, it starts at 0 and this class never changes it, so every header and
        /// selection block carries the instance id AAA0.
        /// </summary>
        private static int instanceCounter = 0;
        
        /// <summary>
        /// Appends five header lines; with the default version 2 the first is "Version: 2" and the
        /// last is "InstanceID: AAA0".
        /// </summary>
        private void AddHeader(int version)
        {
            AssociativityMapping.AppendLine("Version: " + version);
            AssociativityMapping.AppendLine(string.Format("LengthUnit: {0}", UnitHandler.GetCurrentUnitForSAT));
            AssociativityMapping.AppendLine("PrefixedAttribName: REVIT BREP TAG");
            AssociativityMapping.AppendLine("Transform: None");
            AssociativityMapping.AppendLine("InstanceID: AAA" + instanceCounter);
        }

        /// <summary>
        /// After the header, when appendSelections is true, writes four groups in fixed order:
        /// rooms, energy openings, energy surfaces, then surfaces.
        /// </summary>
        public void WriteSimplifiedRoomToFile(string filePath, bool appendSelections)
        {
            // WriteAllText creates or truncates the file, so earlier content is lost even when
            // appendSelections is false.
            System.IO.File.WriteAllText(filePath, AssociativityMapping.ToString());

            if (appendSelections)
            {
                // Room records sharing a SelectionName become one top-level selection with a
                // BodySel line for each body of each room.
                var allSelections = AssocHandler.SpatialElementAssocInfos.Values.GroupBy(ses => ses.SelectionName);
                foreach (var selection in allSelections)
                {
                    var selectionName = selection.Key;
                    SelectionMapping.AppendLine(string.Format("SelectionId: {0}", selectionName));
                    SelectionMapping.AppendLine(string.Format("SelectionName: {0}", selectionName));
                    SelectionMapping.AppendLine(string.Format("InstanceIDSel: {0}", "AAA" + instanceCounter));
                    foreach (var room in selection)
                    {
                        foreach(var bodyAssocInfo in room.BodyAssocInfos)
                        {
                            SelectionMapping.AppendLine(string.Format("BodySel: {0}", bodyAssocInfo.BodyName));
                            if (room.FaceSelections.Count > 0)
                            {
                                // The room's face selections are repeated for every body, each as
                                // a level-2 selection whose BodyId names that body, so a room with
                                // two bodies writes each face selection twice.
                                foreach (var selectionId in room.FaceSelections)
                                {
                                    SelectionMapping.AppendLine(string.Format("SelectionId: {0}", selectionId.Key));
                                    SelectionMapping.AppendLine(string.Format("SelectionName: {0}", selectionId.Key));
                                    SelectionMapping.AppendLine("SelectionLevel: 2");
                                    SelectionMapping.AppendLine(string.Format("InstanceIDSel: {0}", "AAA" + instanceCounter));
                                    SelectionMapping.AppendLine(string.Format("BodyId: {0}", bodyAssocInfo.BodyName));
                                    // The seed is empty and each value gets a leading space;
                                    // values a and b give " a" then " a b", so the line reads
                                    // "FaceSel:  a b" with two spaces after the colon.
                                    SelectionMapping.AppendLine("FaceSel: " + selectionId.Value.Aggregate("", (values, next) => string.Format("{0} {1}", values, next)));
                                }
                            }
                        }
                    }
                }

                // Energy openings, energy surfaces and surfaces emit only top-level selections
                // with BodySel lines, with no face-level entries.
                var allEnergyOpeningSelections = AssocHandler.EnergyOpeningAssocInfos.Values.GroupBy(eos => eos.SelectionName);
                foreach (var selection in allEnergyOpeningSelections)
                {
                    var key = selection.Key;
                    SelectionMapping.AppendLine(string.Format("SelectionId: {0}", key));
                    SelectionMapping.AppendLine(string.Format("SelectionName: {0}", key));
                    SelectionMapping.AppendLine(string.Format("InstanceIDSel: {0}", "AAA" + instanceCounter));

                    foreach (var energyOpeningAssocInfo in selection)
                    {
                        foreach (var bodyAssocInfo in energyOpeningAssocInfo.BodyAssocInfos)
                        {
                            SelectionMapping.AppendLine(string.Format("BodySel: {0}", bodyAssocInfo.BodyName));
                        }
                    }
                }

                var allEnergySurfaceSelections = AssocHandler.EnergySurfaceAssocInfos.Values.GroupBy(ess => ess.SelectionName);
                foreach (var selection in allEnergySurfaceSelections)
                {
                    var key = selection.Key;
                    SelectionMapping.AppendLine(string.Format("SelectionId: {0}", key));
                    SelectionMapping.AppendLine(string.Format("SelectionName: {0}", key));
                    SelectionMapping.AppendLine(string.Format("InstanceIDSel: {0}", "AAA" + instanceCounter));
                    foreach (var energySurfaceAssocInfo in selection)
                    {
                        foreach (var bodyAssocInfo in energySurfaceAssocInfo.BodyAssocInfos)
                        {
                            SelectionMapping.AppendLine(string.Format("BodySel: {0}", bodyAssocInfo.BodyName));
                        }
                    }
                }

                var allSurfaceSelections = AssocHandler.SurfaceAssocInfos.Values.GroupBy(ess => ess.SelectionName);
                foreach (var selection in allSurfaceSelections)
                {
                    var key = selection.Key;
                    SelectionMapping.AppendLine(string.Format("SelectionId: {0}", key));
                    SelectionMapping.AppendLine(string.Format("SelectionName: {0}", key));
                    SelectionMapping.AppendLine(string.Format("InstanceIDSel: {0}", "AAA" + instanceCounter));
                    foreach (var energySurfaceAssocInfo in selection)
                    {
                        foreach (var bodyAssocInfo in energySurfaceAssocInfo.BodyAssocInfos)
                        {
                            SelectionMapping.AppendLine(string.Format("BodySel: {0}", bodyAssocInfo.BodyName));
                        }
                    }
                }
                // All accumulated selection text is appended in one write, after the four groups.
                File.AppendAllText(filePath, SelectionMapping.ToString());
            }
        }

        /// <summary>
        /// When appendSelections is true, writes selections only for element records whose UniqueId
        /// is in elementsWithSelections, grouped by the second item of ElementType.
        /// </summary>
        public void WriteElementsToFile(string filePath, bool appendSelections, List<string> elementsWithSelections)
        {
            System.IO.File.WriteAllText(filePath, AssociativityMapping.ToString());

            if (appendSelections)
            {
                // Contains on a List scans it once per record; a null elementsWithSelections
                // throws when the query is enumerated.
                var allSelections = AssocHandler.ElementAssocInfos.Values.Where(eai => elementsWithSelections.Contains(eai.UniqueId)).GroupBy(es => es.ElementType.Item2);
                foreach (var selection in allSelections)
                {
                    var selectionName = selection.Key;
                    SelectionMapping.AppendLine(string.Format("SelectionId: {0}", selectionName));
                    SelectionMapping.AppendLine(string.Format("SelectionName: {0}", selectionName));
                    SelectionMapping.AppendLine(string.Format("InstanceIDSel: {0}", "AAA" + instanceCounter)); 
                    foreach (var element in selection)
                    {
                        foreach (var bodyAssocInfo in element.BodyAssocInfos)
                        {
                            SelectionMapping.AppendLine(string.Format("BodySel: {0}", bodyAssocInfo.BodyName));
                        }
                    }
                }

                System.IO.File.AppendAllText(filePath, SelectionMapping.ToString());
            }

        }

        /// <summary>
        /// The boundary and element id lists are filtered independently, with boundary blocks
        /// written first; an id in both lists makes its bodies appear in both, so a selection name
        /// can be written twice.
        /// </summary>
        public void WriteElementsToFile(string filePath, bool appendBoundarySelections, bool appendElementSelections,
                                                List<string> boundaryElementsWithSelections, List<string> elementsWithSelections)
        {

            System.IO.File.WriteAllText(filePath, AssociativityMapping.ToString());
            if (appendBoundarySelections){
                var allSelections = AssocHandler.ElementAssocInfos.Values.Where(eai => boundaryElementsWithSelections.Contains(eai.UniqueId)).GroupBy(es => es.ElementType.Item2);
                foreach (var selection in allSelections)
                {
                    var selectionName = selection.Key;
                    SelectionMapping.AppendLine(string.Format("SelectionId: {0}", selectionName));
                    SelectionMapping.AppendLine(string.Format("SelectionName: {0}", selectionName));
                    SelectionMapping.AppendLine(string.Format("InstanceIDSel: {0}", "AAA" + instanceCounter));
                    foreach (var element in selection)
                    {
                        foreach (var bodyAssocInfo in element.BodyAssocInfos)
                        {
                            SelectionMapping.AppendLine(string.Format("BodySel: {0}", bodyAssocInfo.BodyName));
                        }
                    }
                }
            }
            if (appendElementSelections)
            {
                var allSelections = AssocHandler.ElementAssocInfos.Values.Where(eai => elementsWithSelections.Contains(eai.UniqueId)).GroupBy(es => es.ElementType.Item2);
                foreach (var selection in allSelections)
                {
                    var selectionName = selection.Key;
                    SelectionMapping.AppendLine(string.Format("SelectionId: {0}", selectionName));
                    SelectionMapping.AppendLine(string.Format("SelectionName: {0}", selectionName));
                    SelectionMapping.AppendLine(string.Format("InstanceIDSel: {0}", "AAA" + instanceCounter));
                    foreach (var element in selection)
                    {
                        foreach (var bodyAssocInfo in element.BodyAssocInfos)
                        {
                            SelectionMapping.AppendLine(string.Format("BodySel: {0}", bodyAssocInfo.BodyName));
                        }
                    }
                }
            }
            // Selection text is appended only if at least one flag is set; with both false the
            // file holds just the header.
            if(appendBoundarySelections || appendElementSelections)
                    System.IO.File.AppendAllText(filePath, SelectionMapping.ToString());
        }

        /// <summary>
        /// Overwrites filePath with the header text alone.
        /// </summary>
        public void WriteSimplifiedElementsToFile(string filePath, bool appendSelections)
        {
            System.IO.File.WriteAllText(filePath, AssociativityMapping.ToString());
        }
    }
}
