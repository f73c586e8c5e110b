/*
 * Adds src and geomdim lookups to ElemFeatureImpl. Each is sent to APIEngine.RunMethod either with
 * no arguments, returning an ElemFeatureList, or with a prefix tagged 0, returning one
 * ElemFeature.
 */
using System;

using VelteLix.PhysicsPkg;

namespace VelteLix {
    public class ElementImpl : ElemFeatureImpl, Element {

        internal ElementImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
        }

        public ElemFeatureList src() {
            return (ElemFeatureList)VelteLix.Engine.APIEngine.RunMethod(this,
                "src",
                new object[] { });
        }

        /// <summary>
        /// src("p") sends {0, "p"}; geomdim(prefix) builds the same list under a different method
        /// name.
        /// </summary>
        public ElemFeature src(String prefix) {
            ElementImpl _this = this;
            return (ElemFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "src", new object[] { 0, prefix });
        }

        public ElemFeatureList geomdim() {
            return (ElemFeatureList)VelteLix.Engine.APIEngine.RunMethod(this,
                "geomdim",
                new object[] { });
        }

        public ElemFeature geomdim(String prefix) {
            ElementImpl _this = this;
            return (ElemFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "geomdim", new object[] { 0, prefix });
        }

    }
}
