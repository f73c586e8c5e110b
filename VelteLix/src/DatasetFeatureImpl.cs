/*
 * Proxies a dataset feature to APIEngine.RunMethod. On top of ResultBaseFeatureImpl it adds access
 * to child features, a run call and creation of a deformed configuration.
 */
using System;

namespace VelteLix {
  public class DatasetFeatureImpl : ResultBaseFeatureImpl, DatasetFeature {
    
    internal DatasetFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
    }

    /// <summary>
    /// This method hides the base's feature(), which returns PropFeatureList; neither is virtual,
    /// so a ResultBaseFeatureImpl-typed reference runs the base version.
    /// </summary>
    public DatasetFeatureList feature() {
        return (DatasetFeatureList)VelteLix.Engine.APIEngine.RunMethod(this,
            "feature",
            new object[]{});
    }

    public DatasetFeature feature(String tag) {
        DatasetFeatureImpl _this = this;
        return (DatasetFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "feature", new object[]{0, tag});
    }

    /// <summary>
    /// run and createDeformedConfig return nothing, and any reply from the engine is dropped.
    /// </summary>
    public void run() {
        VelteLix.Engine.APIEngine.RunMethod(this,
            "run",
            new object[]{});
    }

    /// <summary>
    /// gtag and mtag are sent in that order, each tagged 0.
    /// </summary>
    public void createDeformedConfig(String gtag, String mtag) {
        DatasetFeatureImpl _this = this;
        VelteLix.Engine.APIEngine.RunMethod(_this, "createDeformedConfig", new object[]{0, gtag, 0, mtag});
    }

    public DatasetFeature create(String tag, String oper) {
        DatasetFeatureImpl _this = this;
        return (DatasetFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[]{0, tag, 0, oper});
    }

  }
  

}
