/*
 * Represents a selection held on the server. Each member sends its name, and any argument after
 * its type code, through APIEngine.RunMethod, which blocks until the server answers and retries
 * while the server reports itself locked; the converted answer is then cast to the member's return
 * type.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy base of the selections.
	/// </summary>
	public class AbstractSelectionImpl : ModelEntityImpl, AbstractSelection
	{
		/// <summary>
		/// The ids name the server-side object; APIEngine calls this constructor by reflection when
		/// an answer names this class.
		/// </summary>
		internal AbstractSelectionImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public int[] dimension() {
			return (int[]) APIEngine.RunMethod(this, "dimension");
		}
		public int[] entities(int dim) {
			return (int[]) APIEngine.RunMethod(this, "entities", 5, dim);
		}
		public int[] entities(string geom, int dim) {
			return (int[]) APIEngine.RunMethod(this, "entities", 0, geom, 5, dim);
		}
		public string geom() {
			return (string) APIEngine.RunMethod(this, "geom");
		}
		public int[] interiorEntities(int dim) {
			return (int[]) APIEngine.RunMethod(this, "interiorEntities", 5, dim);
		}
		public bool isGeom() {
			return (bool) APIEngine.RunMethod(this, "isGeom");
		}
		public bool isGlobal() {
			return (bool) APIEngine.RunMethod(this, "isGlobal");
		}
		public bool isInheriting() {
			return (bool) APIEngine.RunMethod(this, "isInheriting");
		}
		public string[] objects() {
			return (string[]) APIEngine.RunMethod(this, "objects");
		}
	}
}
