/*
 * Wraps a coefficient node as a thin proxy: each method sends its own name and a tagged argument
 * list to APIEngine.RunMethod and casts whatever comes back. Arguments travel as pairs of an
 * integer code followed by the value. In this file, 0 comes before a string, 1 before a string
 * array and 5 before an int. The setters and getters of field and intRule share one method name,
 * so the argument list alone tells the engine which overload was called.
 */
using System;

namespace VelteLix {

    public class CoeffImpl : ModelEntityImpl, Coeff {
    
        internal CoeffImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
        }

        public Coeff field(String[] fields) {
            CoeffImpl _this = this;
            return (Coeff)VelteLix.Engine.APIEngine.RunMethod(_this, "field", new object[]{1, fields});
        }

        public Coeff field(int pos, String field) {
            CoeffImpl _this = this;
            // The position goes first with code 5 and the name second, so field(2, "u") sends {5,
            // 2, 0, "u"}.
            return (Coeff)VelteLix.Engine.APIEngine.RunMethod(_this, "field", new object[]{5, pos, 0, field});
        }

        public String[] field() {
            return (String[])VelteLix.Engine.APIEngine.RunMethod(this,
                "field",
                new object[]{});
        }

        public CoeffFeatureList feature() {
            return (CoeffFeatureList)VelteLix.Engine.APIEngine.RunMethod(this,
                "feature",
                new object[]{});
        }

        public Coeff intRule(String[] irlist) {
            CoeffImpl _this = this;
            return (Coeff)VelteLix.Engine.APIEngine.RunMethod(_this, "intRule", new object[]{1, irlist});
        }

        public Coeff intRule(int pos, String irule) {
            CoeffImpl _this = this;
            return (Coeff)VelteLix.Engine.APIEngine.RunMethod(_this, "intRule", new object[]{5, pos, 0, irule});
        }

        public String[] intRule() {
            return (String[])VelteLix.Engine.APIEngine.RunMethod(this,
                "intRule",
                new object[]{});
        }

        public CoeffFeature feature(String tag) {
            CoeffImpl _this = this;
            return (CoeffFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "feature", new object[]{0, tag});
        }

        /// <summary>
        /// create and feature(tag) send the same {0, tag} list; only the method name passed to the
        /// engine differs.
        /// </summary>
        public CoeffFeature create(String tag) {
            CoeffImpl _this = this;
            return (CoeffFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[]{0, tag});
        }
    }
}
