/*
 * Proxies a coordinate-system node to APIEngine.RunMethod, unboxing Boolean answers and casting
 * object answers to their interface types. Most methods build the tagged object[] themselves. The
 * last three pass codes and values as separate arguments and use the inherited TYPE_String
 * constant as the code for strings.
 */
using VelteLix.Engine;
using System;

using VelteLix.PhysicsPkg;
namespace VelteLix {
  public class CoordsysImpl : PropFeatureImpl, Coordsys {
    
    internal CoordsysImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
    }

    public String[] coord() {
        return (String[])VelteLix.Engine.APIEngine.RunMethod(this,
            "coord",
            new object[]{});
    }

    /// <summary>
    /// Unboxing to Boolean throws if the engine returns null or a value of another type; the same
    /// holds for isLinear.
    /// </summary>
    public Boolean isOrthonormal() {
        return (Boolean)VelteLix.Engine.APIEngine.RunMethod(this,
            "isOrthonormal",
            new object[]{});
    }

    public Boolean isLinear() {
        return (Boolean)VelteLix.Engine.APIEngine.RunMethod(this,
            "isLinear",
            new object[]{});
    }

    public FeatureInfoList featureInfo() {
        return (FeatureInfoList)VelteLix.Engine.APIEngine.RunMethod(this,
            "featureInfo",
            new object[]{});
    }

    public FeatureInfo featureInfo(String tag) {
        CoordsysImpl _this = this;
        return (FeatureInfo)VelteLix.Engine.APIEngine.RunMethod(_this, "featureInfo", new object[]{0, tag});
    }
    /// <summary>
    /// Each string is preceded by TYPE_String, so create("cs1", "t") sends TYPE_String, "cs1",
    /// TYPE_String, "t".
    /// </summary>
    public Coordsys create(string tag, string type) {
        return (Coordsys) APIEngine.RunMethod(this, "create", TYPE_String, tag, TYPE_String, type);
    }
    public CoordsysList feature() {
        return (CoordsysList) APIEngine.RunMethod(this, "feature");
    }
    public Coordsys feature(string tag) {
        return (Coordsys) APIEngine.RunMethod(this, "feature", TYPE_String, tag);
    }
  }
}
