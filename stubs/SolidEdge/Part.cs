// Stands in for Solid Edge's part type library (SolidEdgePart): part and sheet-metal documents
// with their models (design bodies), construction models and global parameters such as the
// material. A model saves its body to a file; Recompute has no geometry to rebuild.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SolidEdgeFramework;

namespace SolidEdgePart
{
    /// <summary>
    /// Part and sheet-metal documents share one base that keeps models, construction models and
    /// global parameters, the parameters in a dictionary keyed by the enum's integer value, so each
    /// document type only converts its own enum to that key. Models and constructions wrap the
    /// bodies they are given.
    /// </summary>
    public enum PartGlobalConstants { igPartMaterialName = 1 }
    public enum SheetMetalGlobalConstants { igSheetMetalMaterialName = 1 }

    [Serializable]
    public abstract class ModelDocument : SolidEdgeDocument
    {
        private readonly Dictionary<int, object> _globals = new Dictionary<int, object>();

        public Models Models { get; } = new Models();
        public Constructions Constructions { get; } = new Constructions();
        public int RecomputeCount { get; private set; }

        public void Recompute() { RecomputeCount++; }

        protected void GetGlobal(int parameter, out object value) { _globals.TryGetValue(parameter, out value); }
        protected void SetGlobal(int parameter, object value) { _globals[parameter] = value; }
    }

    [Serializable]
    public class PartDocument : ModelDocument
    {
        public override DocumentTypeConstants Type { get { return DocumentTypeConstants.igPartDocument; } }
        public void GetGlobalParameter(PartGlobalConstants Parameter, out object Value) { GetGlobal((int)Parameter, out Value); }
        public void SetGlobalParameter(PartGlobalConstants Parameter, object Value) { SetGlobal((int)Parameter, Value); }
    }

    [Serializable]
    public class SheetMetalDocument : ModelDocument
    {
        public override DocumentTypeConstants Type { get { return DocumentTypeConstants.igSheetMetalDocument; } }
        public void GetGlobalParameter(SheetMetalGlobalConstants Parameter, out object Value) { GetGlobal((int)Parameter, out Value); }
        public void SetGlobalParameter(SheetMetalGlobalConstants Parameter, object Value) { SetGlobal((int)Parameter, Value); }
    }

    [Serializable]
    public class Model
    {
        internal Model(SolidEdgeGeometry.Body body) { Body = body; }

        public object Body { get; private set; }

        /// <summary>Writes the body to the file: its kind, then one line per face, edge and vertex id.</summary>
        public void SaveBody(string FileName, object Reserved1, object Reserved2)
        {
            var body = (SolidEdgeGeometry.Body)Body;
            var lines = new List<string> { "body " + (body.IsSolid ? "solid" : "sheet") };
            foreach (SolidEdgeGeometry.Face face in (IEnumerable)body.get_Faces(SolidEdgeGeometry.FeatureTopologyQueryTypeConstants.igQueryAll))
                lines.Add("face " + face.ID);
            foreach (SolidEdgeGeometry.Edge edge in (IEnumerable)body.get_Edges(SolidEdgeGeometry.FeatureTopologyQueryTypeConstants.igQueryAll))
                lines.Add("edge " + edge.ID);
            foreach (SolidEdgeGeometry.Vertex vertex in (IEnumerable)body.Vertices)
                lines.Add("vertex " + vertex.ID);
            File.WriteAllLines(FileName, lines);
        }
    }

    [Serializable]
    public class ConstructionModel : Model
    {
        internal ConstructionModel(SolidEdgeGeometry.Body body) : base(body) { }
    }

    [Serializable]
    public class Models : SolidEdgeGeometry.ItemCollection<Model>
    {
        public Model Add(SolidEdgeGeometry.Body body) { return Add(new Model(body)); }
    }

    [Serializable]
    public class Constructions : SolidEdgeGeometry.ItemCollection<ConstructionModel>
    {
        public ConstructionModel Add(SolidEdgeGeometry.Body body) { return Add(new ConstructionModel(body)); }
    }
}
