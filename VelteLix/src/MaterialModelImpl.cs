/*
 * Wraps a MaterialModel, the type Material.propertyGroup returns. It holds named parameters with
 * descriptions and sizes, input and output quantities, functions and feature info. Parameters are
 * written through set overloads whose tag follows the value's C# type: a whole string or double, a
 * string or double array, or one element at an index. getString, getStringArray, size and hasParam
 * read them back. Every member casts the APIEngine.RunMethod reply, so a reply of another type
 * raises a cast exception at the call site.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class MaterialModelImpl : ModelEntityImpl, MaterialModel
    {
        internal MaterialModelImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        /// <summary>
        /// Returns the input quantity names. addInput and removeInput each change that set by one
        /// quantity per call.
        /// </summary>
        public string[] input()
        {
            return (string[]) APIEngine.RunMethod(this, "input");
        }

        public MaterialModel addInput(string quantity)
        {
            return (MaterialModel) APIEngine.RunMethod(this, "addInput", 0, quantity);
        }

        public MaterialModel removeInput(string quantity)
        {
            return (MaterialModel) APIEngine.RunMethod(this, "removeInput", 0, quantity);
        }

        public InformationList info()
        {
            return (InformationList) APIEngine.RunMethod(this, "info");
        }

        public Information info(string name)
        {
            return (Information) APIEngine.RunMethod(this, "info", 0, name);
        }

        public string getString(string pname)
        {
            return (string) APIEngine.RunMethod(this, "getString", 0, pname);
        }

        public string[] getStringArray(string pname)
        {
            return (string[]) APIEngine.RunMethod(this, "getStringArray", 0, pname);
        }

        /// <summary>
        /// The four whole-value set overloads differ only in the tag placed before value, and that
        /// tag is chosen by the argument's C# type.
        /// </summary>
        public MaterialModel set(string pname, string value)
        {
            return (MaterialModel) APIEngine.RunMethod(this, "set", 0, pname, 0, value);
        }

        public MaterialModel set(string pname, double value)
        {
            return (MaterialModel) APIEngine.RunMethod(this, "set", 0, pname, 12, value);
        }

        public MaterialModel set(string pname, string[] value)
        {
            return (MaterialModel) APIEngine.RunMethod(this, "set", 0, pname, 1, value);
        }

        public MaterialModel set(string pname, double[] value)
        {
            return (MaterialModel) APIEngine.RunMethod(this, "set", 0, pname, 13, value);
        }

        /// <summary>
        /// The element forms put the int position between name and value, so set("k", 2, 1.5) sends
        /// "k", 2 and 1.5 in that order; pos is forwarded unchecked.
        /// </summary>
        public MaterialModel set(string pname, int pos, string value)
        {
            return (MaterialModel) APIEngine.RunMethod(this, "set", 0, pname, 5, pos, 0, value);
        }

        public MaterialModel set(string pname, int pos, double value)
        {
            return (MaterialModel) APIEngine.RunMethod(this, "set", 0, pname, 5, pos, 12, value);
        }

        /// <summary>
        /// Unboxes the reply as bool and performs no check of its own before other calls.
        /// </summary>
        public bool hasParam(string pname)
        {
            return (bool) APIEngine.RunMethod(this, "hasParam", 0, pname);
        }

        public string getValueType(string name)
        {
            return (string) APIEngine.RunMethod(this, "getValueType", 0, name);
        }

        /// <summary>
        /// size(pname) reads a parameter's dimensions as an int array. size(pname, size) sends new
        /// dimensions, for example {3, 3}, with the same tag that HideGeomImpl uses for its int
        /// arrays.
        /// </summary>
        public int[] size(string pname)
        {
            return (int[]) APIEngine.RunMethod(this, "size", 0, pname);
        }

        public MaterialModel size(string pname, int[] size)
        {
            return (MaterialModel) APIEngine.RunMethod(this, "size", 0, pname, 6, size);
        }

        /// <summary>
        /// func and featureInfo follow the list-or-item pattern: with no tag they return the whole
        /// list, and with a tag a single entry. The featureInfo types are named by their full
        /// VelteLix.PhysicsPkg path.
        /// </summary>
        public FunctionFeatureList func()
        {
            return (FunctionFeatureList) APIEngine.RunMethod(this, "func");
        }

        public FunctionFeature func(string tag)
        {
            return (FunctionFeature) APIEngine.RunMethod(this, "func", 0, tag);
        }

        public VelteLix.PhysicsPkg.FeatureInfoList featureInfo()
        {
            return (VelteLix.PhysicsPkg.FeatureInfoList) APIEngine.RunMethod(this, "featureInfo");
        }

        public VelteLix.PhysicsPkg.FeatureInfo featureInfo(string tag)
        {
            return (VelteLix.PhysicsPkg.FeatureInfo) APIEngine.RunMethod(this, "featureInfo", 0, tag);
        }

        /// <summary>
        /// Lists the parameter names, and each name can serve as pname for the get, set, size,
        /// descr, hasParam and removeParam members.
        /// </summary>
        public string[] param()
        {
            return (string[]) APIEngine.RunMethod(this, "param");
        }
		/// <summary>
		/// descr(pname) reads a parameter's description, and descr(pname, descr) replaces it and
		/// returns the model.
		/// </summary>
		public string descr(string pname) {
			return (string) APIEngine.RunMethod(this, "descr", 0, pname);
    }
		public MaterialModel descr(string pname, string descr) {
			return (MaterialModel) APIEngine.RunMethod(this, "descr", 0, pname, 0, descr);
    }
		/// <summary>
		/// removeOutput and removeParam each send one name and return the reply as MaterialModel.
		/// </summary>
		public MaterialModel removeOutput(string quantity) {
			return (MaterialModel) APIEngine.RunMethod(this, "removeOutput", 0, quantity);
    }
		public MaterialModel removeParam(string property) {
			return (MaterialModel) APIEngine.RunMethod(this, "removeParam", 0, property);
    }
    }
}
