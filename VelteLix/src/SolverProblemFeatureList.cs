/*
 * Extends SolverFeatureList with two more queries, error names and warning names, both returned as
 * string arrays.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface SolverProblemFeatureList : SolverFeatureList, PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
	{
		 string[] errorNames();
		 string[] warningNames();
	}
}
