/*
 * Declares a COM dual interface for a property group of a physics node, covering typed reads of
 * named values, lookup of allowed values and value types, and writes through set and setIndex. It
 * has the same property accessors as ParameterEntity. Here, though, setIndex returns a
 * PhysicsProp, so chained indexed writes stay on this interface. The shared metadata members and
 * the hasParam/param pair are repeated here, not inherited.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("d5cb5495-dcad-44f8-adbe-f64051590cd4"),InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface PhysicsProp
    {
        string[] getAllowedPropertyValues(string name);

        bool getBoolean(string name);

        /// <summary>
        /// These string getters name their parameter pname while the others use name. Positional
        /// callers are unaffected, but IDispatch clients that pass named arguments must use the
        /// spelling declared here.
        /// </summary>
        string[,] getDblStringArray(string pname);

        double[] getDoubleArray(string name);

        double[,] getDoubleMatrix(string name);

        string getString(string name);

        string[] getStringArray(string pname);

        string[,] getStringMatrix(string pname);

        string getValueType(string name);

        bool hasProperty(string name);

        string[] properties();

        void set([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

        /// <summary>
        /// setIndex returns a PhysicsProp, while set returns void and ends the chain.
        /// </summary>
        PhysicsProp setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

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
