/*
 * Records the association between a room or space and the free-form element built from it, keyed
 * by the spatial element's UniqueId. AddAssocMapping passes the face mapping to the base class and
 * sets SelectionName. ToXml writes the name and UniqueId around the base XML. UpdateOldLabels
 * finds the saved record with the same UniqueId and copies saved RennetorLabel values to the faces
 * whose stable representation matches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using RENNETOR.LiveLink.Revit.Interfaces;


namespace LiveLinkForRevitUtils.AssocHandling
{
    public class SpatialElementAssocInfo : ElementAssocInfo
    {
        public string SpatialElementName { get; set; }
        public string UniqueId { get; set; }
        public string SelectionName { get; set; }
        public Dictionary<Autodesk.Revit.DB.Face, Autodesk.Revit.DB.Face> SpatialElementFacesToFormFaces { get; set; }
        public Dictionary<string, List<int>> FaceSelections = new Dictionary<string, List<int>>();
        public SpatialElementAssocInfo(Autodesk.Revit.DB.SpatialElement spatialElement, Autodesk.Revit.DB.FreeFormElement form, ILogger logger)
            : base(form, spatialElement.Name)
        {
            // If reading the name or UniqueId fails, the exception is logged and those properties
            // stay null.
            try
            {
                if (spatialElement != null)
                {
                    this.SpatialElementName = spatialElement.Name;
                    this.UniqueId = spatialElement.UniqueId;
                }
            }
            catch (System.Exception e)
            {
                logger.LogException(e);                
            }


        }

        public void AddAssocMapping(AssocOutputInfo assocOutputInfo)
        {
            this.AddFaceAssocMapping(assocOutputInfo.AssociativityMapping);
            this.AddSelectionMapping(assocOutputInfo.SelectionMapping);
        }

        /// <summary>
        /// Writes a three-line text header: a fixed "Transform: None" line, then the instance id
        /// and the name held by the base class.
        /// </summary>
        protected void AddAssocMappingHeader(StringBuilder sb)
        {
            sb.AppendLine("Transform: None");
            sb.AppendLine("InstanceID: " + this.InstanceID);
            sb.AppendLine("InstanceName: " + this.Name);
        }

        /// <summary>
        /// The string builder is not read. The selection name is always "Air:" plus the spatial
        /// element name, for example "Air:Office 101".
        /// </summary>
        private void AddSelectionMapping(StringBuilder sb)
        {
            this.SelectionName = string.Format("{0}:{1}", "Air", this.SpatialElementName);
        
        }


        public void UpdateOldLabels(XDocument xmlAssocInformation)
        {
            if (xmlAssocInformation == null || this.BodyAssocInfos == null || this.BodyAssocInfos.Count() == 0)
                return;

            var searchRes = xmlAssocInformation.Descendants("SpatialElementAssocInfo");

            string[] splitter = { ":" };

            if (searchRes.Count() > 0)
            {
                // Every saved record needs a UniqueId element, and a record matches when that
                // value equals this element's UniqueId.
                var updatingFormRes = searchRes.Where(e => e.Descendants("UniqueId").FirstOrDefault().Value == this.UniqueId);
                if (updatingFormRes.Count() > 0)
                {
                    List<XElement> faceElements = updatingFormRes.Descendants("Face").ToList();
                    if (faceElements.Count > 0)
                    {
                        List<FaceAssocInfo> faceAssocInfos = this.BodyAssocInfos[0].FaceAssocInfos;
                        for (int indFace = 0; indFace < faceAssocInfos.Count; indFace++)
                        {
                            // Faces are paired by the second ':'-separated token of their stable
                            // representations, with empty tokens dropped, so "a:b:c" and "x:b"
                            // both give "b". Each representation needs at least two tokens, and a
                            // face with no match keeps its existing old label.
                            var faceElement = faceElements.Where(f => f.Descendants("StableRepresentation").FirstOrDefault().Value.Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1] == faceAssocInfos[indFace].StableRepresentation.Split(splitter, System.StringSplitOptions.RemoveEmptyEntries)[1]).FirstOrDefault();
                            if (faceElement != null)
                            {
                                faceAssocInfos[indFace].OldRennetorLabe = int.Parse(faceElement.Element("RennetorLabel").Value);
                            }
                        }
                    }
                }
            }
        }

        public XElement ToXml()
        {
            XElement root = new XElement("SpatialElementAssocInfo",
                new XElement("SpatialElementName", this.SpatialElementName),
                new XElement("UniqueId", this.UniqueId)
                );
            XElement baseElement = base.ToXml();
            root.Add(baseElement);

            return root;

        }

    }
}
