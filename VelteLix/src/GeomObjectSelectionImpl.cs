/*
 * Proxies a geometry-object selection to APIEngine.RunMethod. The overloads of init, set, add,
 * remove, all, clear and named differ only in their argument lists. Names and entity numbers
 * travel as code-value pairs: 0 for one name, 1 for several names, 5 for a single int, 6 for an
 * int array and 7 for a jagged int array. Most overloads pass a prebuilt object[], while the last
 * four pass codes and values as separate arguments.
 */
using VelteLix.Engine;
using System;

namespace VelteLix {

  public class GeomObjectSelectionImpl : AbstractSelectionImpl, GeomObjectSelection
  {
    internal GeomObjectSelectionImpl(int modelId, int objectId, int[] objectLocation) : base(modelId, objectId, objectLocation) { }

    public GeomObjectSelection init()
      => (GeomObjectSelection)APIEngine.RunMethod(this, "init", new object[]{});

    public GeomObjectSelection init(int dim)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "init", new object[]{5, dim});

    /// <summary>
    /// Because of params, set("a", "b") arrives as one String[] and is sent as {1, ["a", "b"]};
    /// calling set() with no names sends an empty array under code 1.
    /// </summary>
    public GeomObjectSelection set(params String[] onames)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "set", new object[]{1, onames});

    public GeomObjectSelection add(params String[] onames)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "add", new object[]{1, onames});

    public GeomObjectSelection remove(params String[] onames)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "remove", new object[]{1, onames});

    public GeomObjectSelection all(String oname)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "all", new object[]{0, oname});

    public GeomObjectSelection set(String oname, int entity)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "set", new object[]{0, oname, 5, entity});

    /// <summary>
    /// The first entity is tagged 5 and the rest go as one array tagged 6, so set("g", 1, 2, 3)
    /// sends {0, "g", 5, 1, 6, [2, 3]}. set("g", 1) binds to the two-argument overload above, since
    /// C# prefers the non-expanded form.
    /// </summary>
    public GeomObjectSelection set(String oname, int entity, params int[] entities)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "set", new object[]{0, oname, 5, entity, 6, entities});

    /// <summary>
    /// An explicit int[] matches only this overload, so set("g", new[] { 1, 2 }) sends {0, "g", 6,
    /// [1, 2]} with no separate first entity.
    /// </summary>
    public GeomObjectSelection set(String oname, int[] entities)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "set", new object[]{0, oname, 6, entities});

    /// <summary>
    /// Names go under code 1 and the jagged entity array under code 7, for example {1, ["a", "b"],
    /// 7, [[1], [2, 3]]}.
    /// </summary>
    public GeomObjectSelection set(String[] onames, int[][] entities)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "set", new object[]{1, onames, 7, entities});

    public GeomObjectSelection add(String oname, int[] entities)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "add", new object[]{0, oname, 6, entities});

    public GeomObjectSelection add(String oname, int entity, params int[] entities)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "add", new object[]{0, oname, 5, entity, 6, entities});

    public GeomObjectSelection remove(String oname, int entity, params int[] entities)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "remove", new object[]{0, oname, 5, entity, 6, entities});

    public GeomObjectSelection remove(String oname, int[] entities)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "remove", new object[]{0, oname, 6, entities});

    public GeomObjectSelection clear(String oname)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "clear", new object[]{0, oname});

    public GeomObjectSelection named(String selTag)
      => (GeomObjectSelection)APIEngine.RunMethod(this, "named", new object[]{0, selTag});

    /// <summary>
    /// The reply is cast to String, so a reply of another type throws InvalidCastException.
    /// </summary>
    public String named()
      => (String)APIEngine.RunMethod(this, "named", new object[]{});
		/// <summary>
		/// This overload and the next three pass codes and values straight to RunMethod as separate
		/// arguments; add(names, entities) sends 1, names, 7, entities.
		/// </summary>
		public GeomObjectSelection add(string[] arg1, int[][] arg2) {
			return (GeomObjectSelection) APIEngine.RunMethod(this, "add", 1, arg1, 7, arg2);
  }
		public GeomObjectSelection all(string[] arg1) {
			return (GeomObjectSelection) APIEngine.RunMethod(this, "all", 1, arg1);
  }
		public GeomObjectSelection clear(string[] arg1) {
			return (GeomObjectSelection) APIEngine.RunMethod(this, "clear", 1, arg1);
  }
		public GeomObjectSelection remove(string[] arg1, int[][] arg2) {
			return (GeomObjectSelection) APIEngine.RunMethod(this, "remove", 1, arg1, 7, arg2);
  }
  }
}
