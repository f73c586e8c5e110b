namespace VelteLix
{
	/// <summary>
	/// What every selection answers: the geometry it lies on, its dimensions and its entities.
	/// </summary>
	public interface AbstractSelection : ModelEntity, PrimitiveModelEntity
	{
		 int[] dimension();
		 int[] entities(int dim);
		 int[] entities(string geom, int dim);
		 string geom();
		 int[] interiorEntities(int dim);
		 bool isGeom();
		 bool isGlobal();
		 bool isInheriting();
		 string[] objects();
	}
}
