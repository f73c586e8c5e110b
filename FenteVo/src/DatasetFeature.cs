/*
 * Declares a dual COM interface for a node that has child features, typed properties, selections
 * and a run action. create and get_feature return DatasetFeature, and feature() returns a
 * DatasetFeatureList, so nodes nest through the list. The property getters read named values as
 * scalars, arrays or rectangular matrices, and set, setEntry and setIndex take optional VARIANTs.
 * createDeformedConfig and run return nothing, so a caller learns of a failure only through a COM
 * error.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("ae629394-84ea-485a-8197-558319d97b3e"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface DatasetFeature
    {
        DatasetFeature create(string tag, string oper);
        /// <summary>
        /// createDeformedConfig takes two string tags and returns void.
        /// </summary>
        void createDeformedConfig(string gtag, string mtag);
        DatasetFeatureList feature();
        DatasetFeature get_feature(string tag);
        /// <summary>
        /// run takes no arguments and returns void.
        /// </summary>
        void run();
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
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        string[] getStringArray(string name);
        string[,] getStringMatrix(string name);
        string getType();
        string getValueType(string name);
        bool hasProperty(string name);
        bool hasSelection();
        /// <summary>
        /// move takes a property name and three ints; the name suggests it moves the range from
        /// firstIndex to lastIndex of that property to newPosition.
        /// </summary>
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        string[] properties();
        PropFeature remove(string name, int index);
        LocalSelection selection();
        /// <summary>
        /// get_selection returns AbstractSelection by name, while selection() returns the more
        /// specific LocalSelection, so a caller who needs LocalSelection members from a named
        /// lookup has to cast.
        /// </summary>
        AbstractSelection get_selection(string name);
        /// <summary>
        /// set takes two optional VARIANTs, so a single member accepts values of any marshallable
        /// type.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2);
        PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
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
