/*
 * Proxies an element feature to APIEngine.RunMethod. field, pos and value each come in two forms.
 * With no argument, field and pos return an ElemFeatureList and value returns a string; with an
 * argument they return one ElemFeature. The three set overloads send the same name pair and differ
 * only in the code before the value: 0 for a string, 1 for a string array and 2 for a jagged
 * array.
 */
using System;
using VelteLix.PhysicsPkg;

namespace VelteLix {
    public class ElemFeatureImpl : SelectionEntityImpl, ElemFeature {

        internal ElemFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
        }

        public ElemFeatureList field() {
            return (ElemFeatureList)VelteLix.Engine.APIEngine.RunMethod(this,
                "field",
                new object[] { });
        }

        public ElemFeature field(String name) {
            ElemFeatureImpl _this = this;
            return (ElemFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "field", new object[] { 0, name });
        }

        public ElemFeatureList pos() {
            return (ElemFeatureList)VelteLix.Engine.APIEngine.RunMethod(this,
                "pos",
                new object[] { });
        }

        /// <summary>
        /// The index is tagged 5, so pos(1) sends {5, 1}.
        /// </summary>
        public ElemFeature pos(int index) {
            ElemFeatureImpl _this = this;
            return (ElemFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "pos", new object[] { 5, index });
        }

        public String value() {
            return (String)VelteLix.Engine.APIEngine.RunMethod(this,
                "value",
                new object[] { });
        }

        /// <summary>
        /// The parameter shares the method's name; inside the body, value refers to the string
        /// argument, not to the method.
        /// </summary>
        public ElemFeature value(String value) {
            ElemFeatureImpl _this = this;
            return (ElemFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "value", new object[] { 0, value });
        }

        public ElemFeature set(String name, String value) {
            ElemFeatureImpl _this = this;
            return (ElemFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "set", new object[] { 0, name, 0, value });
        }

        public ElemFeature set(String name, String[] value) {
            ElemFeatureImpl _this = this;
            return (ElemFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "set", new object[] { 0, name, 1, value });
        }

        /// <summary>
        /// A String[][] is sent with code 2, so set("n", new[] { new[] { "a", "b" } }) sends {0,
        /// "n", 2, that array}.
        /// </summary>
        public ElemFeature set(String name, String[][] value) {
            ElemFeatureImpl _this = this;
            return (ElemFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "set", new object[] { 0, name, 2, value });
        }

    }
}
