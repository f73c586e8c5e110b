/*
 * Creates coordinate systems in the list and reorders them, both through APIEngine.RunMethod.
 */
using System;

using VelteLix.PhysicsPkg;
namespace VelteLix {
  public class CoordsysListImpl : PropFeatureListImpl, CoordsysList {

    internal CoordsysListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
    }

    /// <summary>
    /// Three strings, each tagged 0, are sent in the order tag, geom, type.
    /// </summary>
    public Coordsys create(String tag, String geom, String type) {
        CoordsysListImpl _this = this;
        return (Coordsys)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[]{0, tag, 0, geom, 0, type});
    }
  
    /// <summary>
    /// Sends {0, tag, 5, newPosition} and discards any reply from the engine.
    /// </summary>
    public void move(String tag, int newPosition) {
        CoordsysListImpl _this = this;
        VelteLix.Engine.APIEngine.RunMethod(_this, "move", new object[]{0, tag, 5, newPosition});
    }
  }
}
