/*
 * Forwards a constraint feature's selection calls to APIEngine.RunMethod and casts each reply to
 * XDLocalSelection.
 */
using System;

using VelteLix.PhysicsPkg;
namespace VelteLix {
  public class ConstrFeatureImpl : ParameterEntityImpl, ConstrFeature {
    
    internal ConstrFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
    }

    public XDLocalSelection selection() {
        return (XDLocalSelection)VelteLix.Engine.APIEngine.RunMethod(this,
            "selection",
            new object[]{});
    }

    /// <summary>
    /// Passing a name adds {0, name} to the call, while the overload above sends an empty list;
    /// that is the only difference the engine sees.
    /// </summary>
    public XDLocalSelection selection(String name) {
        ConstrFeatureImpl _this = this;
        return (XDLocalSelection)VelteLix.Engine.APIEngine.RunMethod(_this, "selection", new object[]{0, name});
    }

  }
  

}
