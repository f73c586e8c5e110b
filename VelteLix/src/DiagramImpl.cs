/*
 * Proxies a diagram node to APIEngine.RunMethod, giving access to its child features and its view
 * and letting callers create new features.
 */
using System;

using VelteLix.PhysicsPkg;

namespace VelteLix {
    public class DiagramImpl : PropFeatureImpl, Diagram {

        internal DiagramImpl(int ModelID, int ObjectID, int[] ObjectLocation)    : base(ModelID, ObjectID, ObjectLocation) {
        }

        /// <summary>
        /// The empty argument list returns a DiagramFeatureList; feature(tag) below adds {0, tag}
        /// and casts the reply to a single DiagramFeature.
        /// </summary>
        public DiagramFeatureList feature() {
            return (DiagramFeatureList)VelteLix.Engine.APIEngine.RunMethod(this,
                "feature",
                new object[] { });
        }

        public DiagramFeature feature(String tag) {
            DiagramImpl _this = this;
            return (DiagramFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "feature", new object[] { 0, tag });
        }

        public View view() {
            return (View)VelteLix.Engine.APIEngine.RunMethod(this,
                "view",
                new object[] { });
        }

        /// <summary>
        /// Arguments go as {0, tag, 0, oper}, the same shape that DiagramFeatureListImpl.create
        /// uses.
        /// </summary>
        public DiagramFeature create(String tag, String oper) {
            DiagramImpl _this = this;
            return (DiagramFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[] { 0, tag, 0, oper });
        }

    }


}
