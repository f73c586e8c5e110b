/*
 * Describes one analysis surface built as a free-form element and names it after the Revit element
 * it came from. The constructor derives an OriginatingElementDescription from that element's
 * family and type names, and a SelectionName from that description. ToXml writes these fields
 * around the base class XML. UpdateOldLabels finds the saved record with the same MappingId and
 * copies its saved labels onto the current faces as OldRennetorLabe, matching them face by face in
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using RENNETOR.LiveLink.Revit.UI;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils;

namespace LiveLinkForRevitUtils.AssocHandling
{
    public class SurfaceAssocInfo : ElementAssocInfo
    {
        public string EnergySurfaceId { get; set; }
        public string MappingId { get; set; }
        public string OriginatingElementDescription { get; set; }
        public string CADObjectUniqueId { get; set; }
        public string SelectionName { get; set; }
        public string SurfaceTypeText { get; set; }

        /// <summary>
        /// The base record is named by the form's element id, and the caller's energySurfaceId
        /// serves as both EnergySurfaceId and MappingId.
        /// </summary>
        public SurfaceAssocInfo(Autodesk.Revit.DB.FreeFormElement form, bool isAir, string surfaceTypeText, string energySurfaceId, Autodesk.Revit.DB.Element originatingElement)
            : base(form, form.Id.ToString())
      {
            this.EnergySurfaceId = energySurfaceId;
            this.MappingId = energySurfaceId;
            string f1 = string.Empty;

            Wall Wall1 = originatingElement as Wall;
            string name1 = "";
            string name2 = "";

            // Each branch picks a family name and a type name. Family instances use their symbol's
            // family name and their own name; walls, roofs and floors use the family and type
            // names of their type.
            if (originatingElement is FamilyInstance)
            {
                FamilyInstance famInstance1 = originatingElement as FamilyInstance;
                name1 = famInstance1.Symbol.FamilyName;
                name2 = famInstance1.Name;
                f1 = name1;

            }
            else if (Wall1 != null)
            {
                f1 = Wall1.WallType.FamilyName;
                name2 = Wall1.WallType.Name;
            }
            else if (originatingElement is RoofBase)
            {
                RoofBase roof = originatingElement as RoofBase;
                f1 = roof.RoofType.FamilyName;
                name2 = roof.RoofType.Name;
            }
            else if (originatingElement is Floor)
            {
                Floor floor = originatingElement as Floor;
                f1 = floor.FloorType.FamilyName;
                name2 = floor.FloorType.Name;
            }
            else
            {
                // For any other element, name1 is still empty and name2 stays empty, so f1 is a
                // space followed by the class name, for example " ModelLine".
                f1 = string.Format("{0} {1}", name1, originatingElement.GetType().Name);
            }

            this.OriginatingElementDescription = string.Format("{0}: {1} [{2}]", f1, name2, originatingElement.Id);
            this.CADObjectUniqueId = originatingElement.UniqueId;
            
            // The type must be exactly FreeFormElement, not a subclass. Such surfaces get an empty
            // description and so take the short selection name.
            if(typeof(Autodesk.Revit.DB.FreeFormElement).Equals(originatingElement.GetType()))
            {
                this.OriginatingElementDescription = string.Empty;
            }

            if (isAir)
            {
                surfaceTypeText = "Opening";
            }

            this.SurfaceTypeText = surfaceTypeText;
            if (this.OriginatingElementDescription != null && this.OriginatingElementDescription.Length > 0)
            {
                // The description must contain a '['. Text from its last '[' is dropped and spaces
                // are removed, so a wall of family "Basic Wall", type "Generic" and id 12, with
                // surface type "Wall", gives "Surface:Wall:BasicWall:Generic".
                this.SelectionName =
                    string.Format("Surface:{0}:{1}", surfaceTypeText, this.OriginatingElementDescription.Remove(this.OriginatingElementDescription.LastIndexOf("["))).Replace(" ", "");
            }
            else
            {
                this.SelectionName = string.Format("Surface:{0}", surfaceTypeText).Replace(" ", "");
            }

            
        }

        public void AddAssocMapping(AssocOutputInfo assocOutputInfo)
        {
            this.AddFaceAssocMapping(assocOutputInfo.AssociativityMapping);
        }

        public void UpdateOldLabels(XDocument xmlAssocInformation)
        {
            if (xmlAssocInformation == null || this.BodyAssocInfos == null || this.BodyAssocInfos.Count() == 0)
                return;

            var searchRes = xmlAssocInformation.Descendants("SurfaceAssocInfo");
            if (searchRes.Count() > 0)
            {
                var updatingFormRes = searchRes.Where(e => e.Descendants("MappingId").FirstOrDefault().Value == this.MappingId);
                if (updatingFormRes.Count() > 0)
                {
                    // Saved and current faces are paired by index. The saved list must hold at
                    // least as many faces as the current body, and each RennetorLabel must parse
                    // as an int.
                    List<XElement> faceElements = updatingFormRes.Descendants("Face").ToList();
                    List<FaceAssocInfo> faceAssocInfos = this.BodyAssocInfos[0].FaceAssocInfos;
                    for (int indFace = 0; indFace < faceAssocInfos.Count; indFace++)
                    {
                        faceAssocInfos[indFace].OldRennetorLabe = int.Parse(faceElements[indFace].Element("RennetorLabel").Value);
                    }
                }
            }
        }

      public     XElement ToXml()
        {
            // SurfaceType holds the text after the Opening substitution, so an air surface is
            // saved as Opening.
            XElement root = new XElement("SurfaceAssocInfo",
                new XElement("EnergySurfaceId", this.EnergySurfaceId ),
                new XElement("MappingId", this.MappingId),
                new XElement("SurfaceType", this.SurfaceTypeText),
                new XElement("OriginatingElementDescription", this.OriginatingElementDescription)
                );

            XElement baseElement = base.ToXml();
            root.Add(baseElement);

            return root;

        }
    }
}
