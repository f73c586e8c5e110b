/*
 * Declares a multigrid level: a mesh is read by geometry and set with a geometry and mesh pair,
 * and a discretization is handled the same way by physics.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface MultigridLevel : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer, StudyContainer
	{
		 string mesh(string geom);
		 MultigridLevel mesh(string geom, string mesh);
		 MultigridLevel discretization(string physics, string disc);
		 string discretization(string physics);
	}
}
