/*
 * Declares a COM dual interface for an entity whose named properties can be listed, checked, read
 * back as booleans, strings or one- and two-dimensional arrays, and written through set or
 * setIndex. It repeats the shared metadata members and the hasParam/param pair of
 * ParameterContainer instead of inheriting them. A change to any of those shared members therefore
 * has to be copied here by hand.
 */
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("8758ed6f-2321-4cb6-b5f5-f448adac1a61"),InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ParameterEntity
    {
        string[] getAllowedPropertyValues(string name);

        bool getBoolean(string name);

        /// <summary>
        /// Two-dimensional results such as string[,] and double[,] marshal to COM as
        /// two-dimensional SAFEARRAYs, so script clients index them with two subscripts.
        /// </summary>
        string[,] getDblStringArray(string name);

        double[] getDoubleArray(string name);

        double[,] getDoubleMatrix(string name);

        string getString(string name);

        string[] getStringArray(string name);

        string[,] getStringMatrix(string name);

        string getValueType(string name);

        bool hasProperty(string name);

        string[] properties();

        LocalSelection selection([Optional] object o1);

        /// <summary>
        /// set returns void and cannot be chained, while setIndex returns a ParameterEntity that a
        /// caller can issue further indexed writes on.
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
