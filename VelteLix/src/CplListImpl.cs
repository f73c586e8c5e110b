/*
 * Creates Cpl entries in the list, with or without a geometry tag, and moves them, all through
 * APIEngine.RunMethod.
 */
using System;

using VelteLix.PhysicsPkg;
namespace VelteLix {
  public class CplListImpl : PropFeatureListImpl, CplList {

    internal CplListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
    }

    public Cpl create(String tag, String type) {
        CplListImpl _this = this;
        return (Cpl)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[]{0, tag, 0, type});
    }

    /// <summary>
    /// geom is appended as a third string pair, so create("p1", "t", "g") sends {0, "p1", 0, "t",
    /// 0, "g"}; the two-argument overload stops after type.
    /// </summary>
    public Cpl create(String tag, String type, String geom) {
        CplListImpl _this = this;
        return (Cpl)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[]{0, tag, 0, type, 0, geom});
    }

    /// <summary>
    /// newPosition is tagged 5, and nothing is returned to the caller.
    /// </summary>
    public void move(String tag, int newPosition) {
        CplListImpl _this = this;
        VelteLix.Engine.APIEngine.RunMethod(_this, "move", new object[]{0, tag, 5, newPosition});
    }
  }
}
