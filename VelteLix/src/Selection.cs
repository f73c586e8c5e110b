using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// The interface for the Selection sections that apply selections to finite element modeling objects.
	public interface Selection : AbstractSelection, ModelEntity, PrimitiveModelEntity
	{
		 /// <summary>
		 /// The geom overloads scope the selection by geometry, dimension or type list before
		 /// entities are set.
		 /// </summary>
		 Selection global();
		 Selection geom(string geom);
		 Selection geom(string geom, int dim);
		 Selection geom(string geom, int highdim, int lowdim, string[] typelist);
		 Selection geom(int dim);
		 Selection allGeom();
		 Selection all();
		 /// <summary>
		 /// params lets callers pass entity numbers directly, for example set(1, 2, 3).
		 /// </summary>
		 Selection set(params int[] entities);
		 Selection add(params int[] entities);
		 Selection remove(params int[] entities);
		 Selection inherit(bool flag);
		 int inputDimension();
		 int[] inputEntities();
		 Selection allVoids();
	}
}
