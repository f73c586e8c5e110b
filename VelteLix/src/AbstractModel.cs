/*
 * Declares a model's contents as pairs of members for each kind of item: the overload without
 * arguments returns the list of that kind, and the overload that takes a tag returns one item of
 * it.
 */
namespace VelteLix
{
	public interface AbstractModel : ModelEntity
	{
			 UnitSystem baseSystem();
		 /// <summary>
		 /// Unlike the other tagged overloads, this one returns an AbstractModel rather than an
		 /// item of a list.
		 /// </summary>
		 AbstractModel baseSystem(string name);
		 CoordsysList coordSystem();
		 Coordsys coordSystem(string tag);
		 CplList cpl();
		 Cpl cpl(string tag);
		 ExtraDimList extraDim();
		 ExtraDimFeature extraDim(string tag);
		 FunctionFeatureList func();
		 FunctionFeature func(string tag);
		 GeomList geom();
		 GeomSequence geom(string tag);
		 ProbeFeatureList massProp();
		 ProbeFeature massProp(string tag);
		 MaterialList material();
		 Material material(string tag);
		 MeshList mesh();
		 MeshSequence mesh(string tag);
		 PhysicsPkg.MultiphysicsCouplingList multiphysics();
		 PhysicsPkg.MultiphysicsCoupling multiphysics(string tag);
		 PairList pair();
		 Pair pair(string tag);
		 PhysicsList physics();
		 PhysicsPkg.Physics physics(string tag);
		 ProbeFeatureList probe();
		 ProbeFeature probe(string tag);
		 SelectionList selection();
		 SelectionFeature selection(string tag);
		 ExprList variable();
		 Expr variable(string tag);
		 ViewList view();
		 View view(string tag);
}
}
