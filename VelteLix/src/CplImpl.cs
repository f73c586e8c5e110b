/*
 * Proxies a Cpl node to APIEngine.RunMethod: it reads the node's type string, looks up or creates
 * child features, and returns named local selections.
 */
using System;

using VelteLix.PhysicsPkg;
namespace VelteLix {
  public class CplImpl : PropFeatureImpl, Cpl {
    
    internal CplImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
    }

    public CplList feature() {
        return (CplList)VelteLix.Engine.APIEngine.RunMethod(this,
            "feature",
            new object[]{});
    }

    public Cpl feature(String tag) {
        CplImpl _this = this;
        return (Cpl)VelteLix.Engine.APIEngine.RunMethod(_this, "feature", new object[]{0, tag});
    }

    /// <summary>
    /// The reply is cast to LocalSelection, not to the XDLocalSelection that ConstrFeatureImpl
    /// uses.
    /// </summary>
    public LocalSelection selection(String name) {
        CplImpl _this = this;
        return (LocalSelection)VelteLix.Engine.APIEngine.RunMethod(_this, "selection", new object[]{0, name});
    }

    public String type() {
        return (String)VelteLix.Engine.APIEngine.RunMethod(this,
            "type",
            new object[]{});
    }

    /// <summary>
    /// tag and oper are both tagged 0 and sent in that order, whereas feature(tag) sends only {0,
    /// tag}.
    /// </summary>
    public Cpl create(String tag, String oper) {
        CplImpl _this = this;
        return (Cpl)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[]{0, tag, 0, oper});
    }
  }
}
