/*
 * Declares the COM dual interface for a view. It first exposes the view's GeomSequence, its space
 * dimension and isCurrent, then the named-property accessors and the entity metadata. Last come
 * the view-specific children: axis, camera, the HideGeomList, HideMeshList and HideDrawList
 * collections, and a ViewFeatureList of lights. ViewBase declares the same view-specific members
 * but puts them first, so the two slot layouts differ and neither declaration can be reordered to
 * match the other. Each child collection has a list accessor and a get_ form that takes a tag.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("967a34fd-8b5c-44d6-8967-9c65ae85004e"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface View
    {
        FenteVo.GeomSequence geom();

        /// <summary>
        /// getSDim returns a plain int, and no range is checked on the managed side.
        /// </summary>
        int getSDim();

        bool isCurrent();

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
        /// getString takes up to three optional VARIANTs, while the other getters take a single
        /// name string, so it is the only getter here that can be called with a varying number of
        /// arguments.
        /// </summary>
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);

        string[] getStringArray(string name);

        string[,] getStringMatrix(string name);

        string getType();

        string getValueType(string name);

        bool hasProperty(string name);

        bool hasSelection();

        FenteVo.PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);

        string[] properties();

        FenteVo.PropFeature remove(string name, int index);

        FenteVo.LocalSelection selection();

        FenteVo.AbstractSelection get_selection(string name);

        /// <summary>
        /// set, setEntry and setIndex take two, three and four optional VARIANTs, so one signature
        /// can carry a value of any marshalable type; any argument left out arrives as
        /// Type.Missing.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2);

        FenteVo.PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);

        FenteVo.PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

        FenteVo.ModelEntity active(bool flag);

        string get_author();

        FenteVo.ModelEntity author(string name);

        string get_comments();

        FenteVo.ModelEntity comments(string comment);

        string dateCreated();

        string dateModified();

        string docMarker([Optional] object o1);

        string help([Optional] object o1);

        string icon();

        bool isActive();

        string get_label();

        FenteVo.ModelEntity label(string label);

        string lastModifiedBy();

        string get_model();

        FenteVo.ModelEntity model(string modelTag);

        string get_name();

        FenteVo.ModelEntity name(string arg0);

        FenteVo.ModelEntity resetAuthor(string name);

        string scope();

        string get_tag();

        FenteVo.ModelEntity tag(string tag);

        long timeCreated();

        long timeModified();

        string get_version();

        FenteVo.ModelEntity version(string version);

        string ToString();

        int GetHashCode();

        bool Equals(object obj);

        FenteVo.PrimitiveModelEntity getContainer();

        string getDisplayString();

        /// <summary>
        /// The view-specific members come after getDisplayString, so their slots follow all of the
        /// shared ones.
        /// </summary>
        FenteVo.ViewFeature axis();

        FenteVo.ViewFeature camera();

        FenteVo.HideGeomList hideEntities();

        FenteVo.HideGeom get_hideEntities(string tag);

        FenteVo.HideMeshList hideMesh();

        FenteVo.HideMesh get_hideMesh(string tag);

        FenteVo.HideDrawList hideObjects();

        FenteVo.HideDraw get_hideObjects(string tag);

        FenteVo.ViewFeatureList light();

        FenteVo.ViewFeature get_light(string tag);
    }
}
