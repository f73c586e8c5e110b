/*
 * Declares the dual COM interface StudyFeature. Its own members get and set, per physics name,
 * whether the physics is active and which discretization it uses, name a mesh per geometry, reach
 * multigrid levels and report a type. The typed property, selection and shared model entity
 * members follow. Each of its own setters returns StudyFeature, so further StudyFeature calls can
 * follow on the result without a cast.
 */
namespace FenteVo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM matches this interface by this Guid, and member order fixes the vtable slots of the dual
    /// interface.
    /// </summary>
    [Guid("648ccbdf-76b8-4c1a-8a4b-b6bbda9726b5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface StudyFeature
    {
        /// <summary>
        /// get_activate takes a physics string and returns bool. activate takes the same string
        /// plus the state and returns StudyFeature.
        /// </summary>
        bool get_activate(string physics);
        
        StudyFeature activate(string physics, bool state);
        
        /// <summary>
        /// The discretization pair follows the same pattern, with string values in place of bool.
        /// </summary>
        string get_discretization(string physics);
        
        StudyFeature discretization(string physics, string disc);
        
        /// <summary>
        /// The mesh pair is keyed by a geometry string rather than a physics string, and the second
        /// argument names the mesh.
        /// </summary>
        string get_mesh(string geom);
        
        StudyFeature mesh(string geom, string mesh);
        
        /// <summary>
        /// mglevel returns the whole MultigridLevelList, while get_mglevel takes a level string and
        /// returns one MultigridLevel.
        /// </summary>
        MultigridLevelList mglevel();
        
        MultigridLevel get_mglevel(string level);
        
        /// <summary>
        /// type() and getType() further down are separate members with separate slots, and both
        /// return string.
        /// </summary>
        string type();
        
        string[] getAllowedPropertyValues(string name);
        
        bool getBoolean(string name);
        
        bool[] getBooleanArray(string name);
        
        bool[,] getBooleanMatrix(string name);
        
        double getDouble(string name);
        
        double[] getDoubleArray(string name);
        
        double[,] getDoubleMatrix(string name);
        
        int getEntryKeyIndex(string name, string key);
        
        string[] getEntryKeys(string name);
        
        int getInt(string name);
        
        int[] getIntArray(string name);
        
        int[,] getIntMatrix(string name);
        
        /// <summary>
        /// getString takes up to three optional untyped arguments, unlike the other typed getters,
        /// which take one name.
        /// </summary>
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        string[] getStringArray(string name);
        
        string[,] getStringMatrix(string name);
        
        string getType();
        
        string getValueType(string name);
        
        bool hasProperty(string name);
        
        bool hasSelection();
        
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        
        string[] properties();
        
        PropFeature remove(string name, int index);
        
        LocalSelection selection();
        
        AbstractSelection get_selection(string name);
        
        /// <summary>
        /// set returns nothing, while setEntry and setIndex return PropFeature. All three take only
        /// optional objects.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2);
        
        PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        
        /// <summary>
        /// The shared model entity block starts here, identical in order to the other interfaces.
        /// </summary>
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
        
        string ToString();
        
        int GetHashCode();
        
        bool Equals(object obj);
        
        PrimitiveModelEntity getContainer();
        
        string getDisplayString();
    }
}
