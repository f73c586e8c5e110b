/*
 * A PropFeatureList of solver features that supports IListMove, creates a typed SolverFeature from
 * a tag and type, and lists problem names.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface SolverFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
	{
		 SolverFeature create(string tag, string type);
		 string[] problemNames();
	}
}
