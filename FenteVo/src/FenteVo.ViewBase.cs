/*
 * Declares the COM dual interface for the common part of a view: axis and camera features, the
 * HideGeomList, HideMeshList and HideDrawList collections, and a ViewFeatureList of lights,
 * followed by named-property access and the entity metadata. Unlike View it has no geom, getSDim
 * or isCurrent members, and its view-specific members come first rather than last. Each collection
 * is reached whole through its list accessor, or one entry at a time through the get_ form with a
 * tag.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("7af8fd53-bec5-4c0d-9ecc-4efa5079d37c"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ViewBase
    {
        /// <summary>
        /// axis and camera each return a single ViewFeature with no list or tag lookup, whereas
        /// lights go through a ViewFeatureList.
        /// </summary>
        FenteVo.ViewFeature axis();

        FenteVo.ViewFeature camera();

        FenteVo.HideGeomList hideEntities();

        FenteVo.HideGeom get_hideEntities(string tag);

        FenteVo.HideMeshList hideMesh();

        FenteVo.HideMesh get_hideMesh(string tag);

        FenteVo.HideDrawList hideObjects();

        FenteVo.HideDraw get_hideObjects(string tag);

        /// <summary>
        /// light() returns the list whose create builds ViewFeature objects. get_light(tag) returns
        /// one ViewFeature directly, while ViewFeatureList.get returns a PropFeature, so the tagged
        /// accessor is the typed route.
        /// </summary>
        FenteVo.ViewFeatureList light();

        FenteVo.ViewFeature get_light(string tag);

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
        /// This move takes a property name and three indices and returns a PropFeature. It differs
        /// from the list interfaces' move(tag, newPosition), which returns nothing.
        /// </summary>
        FenteVo.PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);

        string[] properties();

        FenteVo.PropFeature remove(string name, int index);

        FenteVo.LocalSelection selection();

        FenteVo.AbstractSelection get_selection(string name);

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
    }
}
