using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// Dual COM interface for one property group of a material. The Guid must stay fixed.
    /// </summary>
    [Guid("d0c6d52f-97b7-4db7-9f60-91ea78c16626")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    // Represents a set of physical material property definitions such as heat conductivity 
    // and its input arguments (temperature, and so on). 
    // This type only exist inside a Material, but accessible through info() of the material type
    // input(): returns the input quantity taken by the model frame
    // descr(property): Sets the description of the material model property
    // func()
    // hasParam(property): Returns true if the specified property exists in this material model
    // material object type has ‘materialType’ property
    // if set to .materialType('Basic'), the scope is fixed to 'global'
    // if set to .materialType('Non-solid'), .propertyGroup(tag) creates 'MaterialModelList' with 
    // default 'Def' model list containing f-
    //    cp - Heat Capacity at Constant Pressure
    //    k_iso - Thermal conductivity
    // Further listed in the auto-generated Java code (not in the API doc)
    //    eta - Dynamic viscosity of water
    //    mur_iso - Relative Permeability
    //    mu_factor - Dynamic viscosity multiplier per Kelvin
    //    relpermeability - 
    //    rho - Density
    //    sigmaBranch() - Electrical Conductivity
    //    epsilonr_iso - Relative Permittivity
    public interface MaterialModel
    {
        /// <summary>
        /// Adds a quantity to the inputs that input() lists.
        /// </summary>
        MaterialModel addInput(string quantity);
        string get_descr(string pname);
        MaterialModel descr(string pname, string descr);
        FeatureInfoList featureInfo();
        FeatureInfo get_featureInfo(string tag);
        FunctionFeatureList func();
        FunctionFeature get_func(string tag);
        string getString(string pname);
        string[] getStringArray(string pname);
        string getValueType(string name);
        /// <summary>
        /// Optional variant, so it can be called with or without a property name.
        /// </summary>
        bool hasParam([Optional] object o1);
        InformationList info();
        Information get_info(string name);
        string[] input();
        MaterialModel removeInput(string quantity);
        /// <summary>
        /// Outputs have a remover here but no adder or lister on this interface.
        /// </summary>
        MaterialModel removeOutput(string quantity);
        MaterialModel removeParam(string property);
        /// <summary>
        /// Up to three optional variants, which allows a property name, its value and one further
        /// argument.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2, [Optional] object o3);

        #region ModelEntity
        ModelEntity active(bool flag);
        string get_author();
        ModelEntity author(string name);
        string get_comments();
        ModelEntity comments(string comment);
        string dateCreated();
        string dateModified();
        string docMarker([Optional] object o1);
        string help([Optional] object o1);
        string icon();
        bool isActive();
        string get_label();
        ModelEntity label(string label);
        string lastModifiedBy();
        string get_model();
        ModelEntity model(string modelTag);
        string get_name();
        ModelEntity name(string arg0);
        ModelEntity resetAuthor(string name);
        string scope();
        string get_tag();
        ModelEntity tag(string tag);
        long timeCreated();
        long timeModified();
        string get_version();
        ModelEntity version(string version);
        #endregion

        #region Object
        /// <summary>
        /// Return the string representation of the object
        /// </summary>
        string ToString();
        /// <summary>
        /// Return the hash code of the object
        /// </summary>
        int GetHashCode();
        /// <summary>
        /// Determine equality of the object
        /// </summary>
        bool Equals(Object obj);
        #endregion

        #region Others
        PrimitiveModelEntity getContainer();
        string getDisplayString();
        /// <summary>
        /// Lists the parameters that the removeParam and descr members refer to.
        /// </summary>
        String[] param();
        #endregion
    }
}
