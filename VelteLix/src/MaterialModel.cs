/*
 * Property group contract in which named parameters are written by set as a string, a double,
 * arrays of either, or one element at pos. They are read with getString or getStringArray.
 */
using VelteLix.PhysicsPkg;
namespace VelteLix
{
    public interface MaterialModel : ModelEntity, PrimitiveModelEntity, ParameterContainer
    {
        /// <summary>
        /// input returns a string array; addInput, removeInput and removeOutput take a quantity and
        /// return MaterialModel for chaining.
        /// </summary>
        string[] input();
        MaterialModel addInput(string quantity);
        MaterialModel removeInput(string quantity);
        InformationList info();
        Information info(string name);
        string getString(string pname);
        string[] getStringArray(string pname);
        MaterialModel set(string pname, string value);
        MaterialModel set(string pname, double value);
        MaterialModel set(string pname, string[] value);
        MaterialModel set(string pname, double[] value);
        MaterialModel set(string pname, int pos, string value);
        MaterialModel set(string pname, int pos, double value);
        /// <summary>
        /// hasParam, getValueType and size inspect a parameter by name; size takes and returns an
        /// int[], so dimensions are set as a whole array.
        /// </summary>
        bool hasParam(string pname);
        string getValueType(string name);
        int[] size(string pname);
        MaterialModel size(string pname, int[] size);
        /// <summary>
        /// func and featureInfo expose function features and feature information, each as a list or
        /// as one entry by tag.
        /// </summary>
        FunctionFeatureList func();
        FunctionFeature func(string tag);
        FeatureInfoList featureInfo();
        FeatureInfo featureInfo(string tag);
    		 string descr(string pname);
		 MaterialModel descr(string pname, string descr);
		 MaterialModel removeOutput(string quantity);
		 MaterialModel removeParam(string property);
    }
}
