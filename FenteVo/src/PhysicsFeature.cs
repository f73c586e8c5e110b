/*
 * Declares a COM dual interface for a feature inside a physics node that can nest sub-features,
 * carries typed named properties, and offers data import and discard. Its surface combines the
 * child-feature members of Physics, the property accessors of ParameterEntity, the shared metadata
 * members and the hasParam/param pair, each redeclared rather than inherited. setIndex returns a
 * ParameterEntity rather than a PhysicsFeature, so chained indexed writes continue on that
 * interface.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("9ec5a9bf-bb4a-49fb-b97b-eee404f9b890"),InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface PhysicsFeature
    {
        PhysicsFeature create([Optional] object o1, [Optional] object o2, [Optional] object o3);

        /// <summary>
        /// importData and discardData take no arguments and return nothing. Any failure can only
        /// surface as an exception, which COM interop reports to the caller as a failed HRESULT.
        /// </summary>
        void discardData();

        PhysicsFeatureList feature();

        PhysicsFeature get_feature(string tag);

        FeatureInfoList featureInfo();

        FeatureInfo get_featureInfo(string tag);

        string getType();

        void importData();

        /// <summary>
        /// selection returns an XDLocalSelection, while get_selection, keyed by a string, returns a
        /// plain LocalSelection, so the two results are not interchangeable at the call site.
        /// </summary>
        XDLocalSelection selection();

        LocalSelection get_selection(string extraSel);

        string[] getAllowedPropertyValues(string name);

        bool getBoolean(string name);

        string[,] getDblStringArray(string name);

        double[] getDoubleArray(string name);

        double[,] getDoubleMatrix(string name);

        string getString(string name);

        string[] getStringArray(string name);

        string[,] getStringMatrix(string name);

        string getValueType(string name);

        bool hasProperty(string name);

        string[] properties();
        
        /// <summary>
        /// set takes four optional objects and returns void; a caller that needs to chain writes
        /// uses setIndex instead.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

        ParameterEntity setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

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

        bool hasParam(string pname);

        string[] param();
    }
}
