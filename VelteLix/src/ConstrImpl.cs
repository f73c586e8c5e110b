/*
 * Proxies a constraint node to APIEngine.RunMethod. The global count and the shape tags are read
 * or set by name, and child features are looked up or created. Arguments are sent as code-value
 * pairs.
 */
using System;

using VelteLix.PhysicsPkg;
namespace VelteLix {
  public class ConstrImpl : ModelEntityImpl, Constr {
    
    internal ConstrImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
    }

    /// <summary>
    /// The reply is unboxed to int, so a null reply or one of another type throws instead of giving
    /// a default.
    /// </summary>
    public int global() {
        return (int)VelteLix.Engine.APIEngine.RunMethod(this,
            "global",
            new object[]{});
    }

    /// <summary>
    /// The count is tagged with 5, so global(3) sends {5, 3}. The reply is cast to Constr so
    /// further calls can be chained on it.
    /// </summary>
    public Constr global(int nglobal) {
        ConstrImpl _this = this;
        return (Constr)VelteLix.Engine.APIEngine.RunMethod(_this, "global", new object[]{5, nglobal});
    }

    public Constr shape(String[] shtags) {
        ConstrImpl _this = this;
        return (Constr)VelteLix.Engine.APIEngine.RunMethod(_this, "shape", new object[]{1, shtags});
    }

    public String[] shape() {
        return (String[])VelteLix.Engine.APIEngine.RunMethod(this,
            "shape",
            new object[]{});
    }

    public ConstrFeatureList feature() {
        return (ConstrFeatureList)VelteLix.Engine.APIEngine.RunMethod(this,
            "feature",
            new object[]{});
    }

    public ConstrFeature feature(String tag) {
        ConstrImpl _this = this;
        return (ConstrFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "feature", new object[]{0, tag});
    }

    /// <summary>
    /// create and feature(tag) send the same {0, tag} list; only the method name passed to the
    /// engine differs.
    /// </summary>
    public ConstrFeature create(String tag) {
        ConstrImpl _this = this;
        return (ConstrFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[]{0, tag});
    }
  }
}
