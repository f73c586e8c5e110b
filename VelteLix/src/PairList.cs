/*
 * Lists Pair entries and creates one from a tag, a type and a geometry tag, optionally with an int
 * dimension.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface PairList : ModelEntityList<Pair>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<Pair>, System.Collections.IEnumerable, IListMove
	{
		 Pair create(string tag, string type, string geom);
		 Pair create(string tag, string type, string geom, int dim);
	}
}
