/*
 * Creates constraint nodes through APIEngine.RunMethod, either from a global count or from an
 * array of shape tags.
 */
using System;

using VelteLix.PhysicsPkg;
namespace VelteLix {
  public class ConstrListImpl : ModelEntityListImpl<Constr>, ConstrList {
    
    internal ConstrListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
    }

    /// <summary>
    /// The count is tagged 5, so create("c1", 2) sends {0, "c1", 5, 2}; the shape overload below
    /// tags its array with 1 instead.
    /// </summary>
    public Constr create(String tag, int nglobal) {
        ConstrListImpl _this = this;
        return (Constr)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[]{0, tag, 5, nglobal});
    }

    public Constr create(String tag, String[] shtags) {
        ConstrListImpl _this = this;
        return (Constr)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[]{0, tag, 1, shtags});
    }

  }
  

}
