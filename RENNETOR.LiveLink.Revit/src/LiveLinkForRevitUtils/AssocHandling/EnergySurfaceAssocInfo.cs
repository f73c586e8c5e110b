/*
 * Captures one Revit energy-analysis surface as an association record, built either from an
 * EnergyAnalysisSurface or, for interior partition walls, from a free-form element, a space and
 * the wall. Both constructors derive a MappingId and a SelectionName. ToXml writes the record with
 * the base class XML nested inside it. UpdateOldLabels later finds that saved record by MappingId
 * and copies its saved RennetorLabel values onto the current faces as OldRennetorLabe.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using LiveLinkForRevitUtils.AssocHandling;


namespace LiveLinkForRevitUtils.AssocHandling
{
    public class EnergySurfaceAssocInfo : EnergyDetailAssocInfoBase
    {
        public EnergyAnalysisSurfaceType SurfaceType { get; private set; }


        public string EnergySurfaceId { get; set; }
        public string MappingId { get; set; } 
        public string OriginatingElementDescription { get; set; }
        public string CADObjectUniqueId { get; set; }
        public string EnergyAnalysisSpaceName { get; set; }
        public string SpatialElmentUniqueId { get; set; }

        public string SelectionName { get; set; }

        public EnergySurfaceAssocInfo(Element form, EnergyAnalysisSurface energyAnalysisSurface)
            : base(form 
            , energyAnalysisSurface.SurfaceName)
        {
            this.SurfaceType = energyAnalysisSurface.SurfaceType;
            this.EnergySurfaceId = energyAnalysisSurface.SurfaceId;

            // The mapping id is the space's CADObjectUniqueId followed directly by the SurfaceId,
            // with no separator between them.
            this.MappingId = CreateMappingId(energyAnalysisSurface.GetAnalyticalSpace(), energyAnalysisSurface);
            this.OriginatingElementDescription = energyAnalysisSurface.OriginatingElementDescription;
            this.CADObjectUniqueId = energyAnalysisSurface.CADObjectUniqueId;
            this.EnergyAnalysisSpaceName = energyAnalysisSurface.GetAnalyticalSpace().Name;
            this.SpatialElmentUniqueId = energyAnalysisSurface.GetAnalyticalSpace().CADObjectUniqueId;

            // Air surfaces are called Opening only in SelectionName; SurfaceType keeps Air, and
            // ToXml writes Air.
            string surfaceType = this.SurfaceType.ToString();
            if (this.SurfaceType == EnergyAnalysisSurfaceType.Air)
            {
                surfaceType = "Opening";
            }

            if (this.OriginatingElementDescription != null && this.OriginatingElementDescription.Length > 0)
            {
                // The description must contain a '['. Everything from its last '[' is cut off and
                // all spaces are removed, so an Air surface described as "Basic Wall: Generic
                // [12]" gives "Surface:Opening:BasicWall:Generic".
                this.SelectionName =
                    string.Format("Surface:{0}:{1}", surfaceType, this.OriginatingElementDescription.Remove(this.OriginatingElementDescription.LastIndexOf("["))).Replace(" ", "");
            }
            else
            {
                this.SelectionName = string.Format("Surface:{0}", surfaceType).Replace(" ", "");
            }

        }

        /// <summary>
        /// Used for interior partition walls. The surface type is fixed to InteriorWall, and the
        /// caller's surface id serves as both EnergySurfaceId and MappingId without going through
        /// CreateMappingId.
        /// </summary>
        public EnergySurfaceAssocInfo(FreeFormElement form, EnergyAnalysisSpace energyAnalysisSpace, string energySurfaceId, Wall interiorPartionWall, string energyAnalysisSurfaceName)
            : base(form
            , energyAnalysisSurfaceName)
        {
            this.SurfaceType = EnergyAnalysisSurfaceType.InteriorWall;
            this.EnergySurfaceId = energySurfaceId;
            this.MappingId = energySurfaceId;
            string f1 = string.Empty;
            // f1 joins the wall kind and the runtime class name, so a Basic wall gives "Basic
            // Wall" and the description reads like "Basic Wall: Generic [12]".
            f1 = string.Format("{0} {1}", interiorPartionWall.WallType.Kind, interiorPartionWall.GetType().Name);

            this.OriginatingElementDescription = string.Format("{0}: {1} [{2}]", f1, interiorPartionWall.WallType.Name, interiorPartionWall.Id);
            this.CADObjectUniqueId = interiorPartionWall.UniqueId;
            this.EnergyAnalysisSpaceName = energyAnalysisSpace.SpaceName;
            this.SpatialElmentUniqueId = energyAnalysisSpace.CADObjectUniqueId;

            if (this.OriginatingElementDescription != null && this.OriginatingElementDescription.Length > 0)
            {
                // Unlike the first constructor, this adds no "Surface:" prefix and keeps the
                // spaces, so "Basic Wall: Generic [12]" gives "Basic Wall: Generic " with a
                // trailing space.
                this.SelectionName =
                    this.OriginatingElementDescription.Remove(this.OriginatingElementDescription.LastIndexOf("["));
            }
            else
            {
                this.SelectionName = this.SurfaceType.ToString();
            }
        }

        public static string CreateMappingId(EnergyAnalysisSpace energyAnalysisSpace, EnergyAnalysisSurface energyAnalysisSurface)
        {
            return energyAnalysisSpace.CADObjectUniqueId + energyAnalysisSurface.SurfaceId;

        }


        public void AddAssocMapping(AssocOutputInfo assocOutputInfo)
        {
            this.AddFaceAssocMapping(assocOutputInfo.AssociativityMapping);
        }

        public void UpdateOldLabels(XDocument xmlAssocInformation)
        {
            // Nothing happens without saved XML or without at least one body, and only the first
            // body's faces receive old labels.
            if (xmlAssocInformation == null || this.BodyAssocInfos == null || this.BodyAssocInfos.Count() == 0)
                return;

            var searchRes = xmlAssocInformation.Descendants("EnergySurfaceAssocInfo");
            if (searchRes.Count() > 0)
            {
                // Every saved record must have a MappingId element, because its Value is read
                // without a null check. If several saved records share this MappingId, their Face
                // elements are gathered into one list in document order.
                var updatingFormRes = searchRes.Where(e => e.Descendants("MappingId").FirstOrDefault().Value == this.MappingId);
                if (updatingFormRes.Count() > 0)
                {
                    // Saved faces are paired with current faces by position. The saved list needs
                    // at least as many faces, in the same order, and each RennetorLabel must parse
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

        public XElement ToXml()
        {
           XElement root = new XElement("EnergySurfaceAssocInfo",
               new XElement("EnergySurfaceId", this.EnergySurfaceId),
               new XElement("MappingId", this.MappingId),
               new XElement("SurfaceType", this.SurfaceType),
               new XElement("EnergySpaceName", this.EnergyAnalysisSpaceName),
               new XElement("SpatialElementUniqueId", this.SpatialElmentUniqueId),
               new XElement("OriginatingElementDescription", this.OriginatingElementDescription)
               );

           // The base class XML becomes the last child of the root element.
           XElement baseElement = base.ToXml();
           root.Add(baseElement);

           return root;
        }
    }
}
