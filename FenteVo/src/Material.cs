using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// Dual COM interface for a material node. The Guid is the contract COM clients bind to, so it
    /// must stay fixed once published, and member order fixes the vtable slots that early-bound
    /// clients call.
    /// </summary>
    [Guid("2978c4b9-6c44-46e1-a187-f8f3ec9e95b3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Material
    {
        #region ModelEntity
        //
        // Summary:
        //     Sets the value of active to flag for this model entity.
        //
        // Parameters:
        //   flag:
        //     boolean value
        ModelEntity active(bool flag);
        //
        // Summary:
        //     Returns the value of author for this model entity.
        string get_author();
        //
        // Summary:
        //     Sets the value of author to name for this model entity.
        ModelEntity author(string name);
        //
        // Summary:
        //     Returns the value of comments for this model entity.
        string get_comments();
        //
        // Summary:
        //     Sets the value of comments to comment for this model entity.
        ModelEntity comments(string comment);
        //
        // Summary:
        //     Returns the value of dateCreated for this model entity.
        string dateCreated();
        //
        // Summary:
        //     Returns the value of dateModified for this model entity.
        string dateModified();
        //
        // Summary:
        //     Returns the value of docMarker for this model entity.
        string docMarker([Optional] object o1);
        //
        // Summary:
        //     Returns the value of help for this model entity.
        string help([Optional] object o1);
        //
        // Summary:
        //     Returns the value of icon for this model entity.
        string icon();
        //
        // Summary:
        //     Returns the value of isActive for this model entity.
        bool isActive();
        //
        // Summary:
        //     Returns the value of label for this model entity.
        string get_label();
        //
        // Summary:
        //     Sets the value of label to label for this model entity.
        ModelEntity label(string label);
        //
        // Summary:
        //     Returns the value of lastModifiedBy for this model entity.
        string lastModifiedBy();
        //
        // Summary:
        //     Returns the value of model for this model entity.
        string get_model();
        //
        // Summary:
        //     Sets the value of model to modelTag for this model entity.
        ModelEntity model(string modelTag);
        //
        // Summary:
        //     Returns the value of name for this model entity.
        string get_name();
        //
        // Summary:
        //     Sets the value of name to arg0 for this model entity.
        ModelEntity name(string arg0);
        //
        // Summary:
        //     Resets the value of author to name for this model entity.
        ModelEntity resetAuthor(string name);
        //
        // Summary:
        //     Returns the value of scope for this model entity.
        string scope();
        //
        // Summary:
        //     Returns the value of tag for this model entity.
        string get_tag();
        //
        // Summary:
        //     Sets the value of tag to tag for this model entity.
        ModelEntity tag(string tag);
        //
        // Summary:
        //     Returns the value of timeCreated for this model entity.
        long timeCreated();
        //
        // Summary:
        //     Returns the value of timeModified for this model entity.
        long timeModified();
        //
        // Summary:
        //     Returns the value of version for this model entity.
        string get_version();
        //
        // Summary:
        //     Sets the value of version to version for this model entity.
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
        /// <summary>
        /// Read-side members below mirror the property-holder surface, so clients can query the
        /// material's properties by name and typed accessor.
        /// </summary>
        string getType();
        PrimitiveModelEntity getContainer();
        MaterialList feature();
        Material get_feature(string tag);
        InformationList info();

        /// <summary>
        /// The get_ prefix separates the indexed getter from the same-named setter or list
        /// accessor, since COM cannot tell members apart by their return type.
        /// </summary>
        Information get_info(string name);
        string get_materialType();
        /// <summary>
        /// Returns the material itself, so that calls can be chained.
        /// </summary>
        Material materialType(string name);
        MaterialModelList propertyGroup();
        MaterialModel get_propertyGroup(string group);
        String[] properties();
        AbstractSelection get_selection(String name);
        bool hasSelection();
        XDLocalSelection selection();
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
        /// Optional object parameters let late-bound clients pass one to three arguments through a
        /// single COM slot, because COM interfaces cannot carry C# overloads.
        /// </summary>
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        string[] getStringArray(string name);
        string[,] getStringMatrix(string name);
        string getValueType(string name);
        bool hasProperty(string name);
        /// <summary>
        /// firstIndex through lastIndex is the range that is moved to newPosition within the named
        /// property.
        /// </summary>
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        PropFeature remove(string name, int index);
        /// <summary>
        /// Takes one or two optional arguments, so a property name and its value can both arrive as
        /// variants.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2);
        PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        /// <summary>
        /// Accepts up to four optional arguments so that one slot can serve several forms of
        /// indexed assignment.
        /// </summary>
        PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        string getDisplayString();
        #endregion
    }
}
