/*
 * Declares a component node that owns its own geometry, meshes, physics, materials, selections,
 * variables, views, pairs, couplings and more. Most child kinds come as a pair: a no-argument
 * overload returns a list type prefixed Component, and a string-tag overload returns one entry
 * typed as in Model. Coordinate names for geometry, material, mesh and spatial frames are read as
 * string arrays. They are set through string-array overloads that return a ModelNode.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface ModelNode : ModelEntity, PrimitiveModelEntity
	{
		 UnitSystem baseSystem();
		 ModelNode baseSystem(string name);
		 string sorder();
		 ModelNode sorder(string sorder);
		 bool defineLocalCoord();
		 ModelNode defineLocalCoord(bool define);
		 ComponentCoordsysList coordSystem();
		 Coordsys coordSystem(string tag);
		 ComponentCplList cpl();
		 Cpl cpl(string tag);
		 bool defineAllFrames();
		 ModelNode defineAllFrames(bool define);
		 ComponentExtraDimList extraDim();
		 ExtraDimFeature extraDim(string tag);
		 ComponentFunctionFeatureList func();
		 FunctionFeature func(string tag);
		 ComponentGeomList geom();
		 GeomSequence geom(string tag);
		 string[] geometryCoord();
		 ModelNode geometryCoord(string[] coord);
		 ComponentProbeFeatureList massProp();
		 ProbeFeature massProp(string tag);
		 ComponentMaterialList material();
		 Material material(string tag);
		 string[] materialCoord();
		 ModelNode materialCoord(string[] coord);
		 ComponentMeshList mesh();
		 MeshSequence mesh(string tag);
		 string[] meshCoord();
		 ModelNode meshCoord(string[] coord);
		 PhysicsPkg.ComponentMultiphysicsCouplingList multiphysics();
		 PhysicsPkg.MultiphysicsCoupling multiphysics(string tag);
		 ComponentPairList pair();
		 Pair pair(string tag);
		 ComponentPhysicsList physics();
		 PhysicsPkg.Physics physics(string tag);
		 ComponentProbeFeatureList probe();
		 ProbeFeature probe(string tag);
		 ComponentSelectionList selection();
		 SelectionFeature selection(string tag);
		 string[] spatialCoord();
		 ModelNode spatialCoord(string[] coord);
		 ComponentExprList variable();
		 Expr variable(string tag);
		 ComponentViewList view();
		 View view(string tag);
	}
}
