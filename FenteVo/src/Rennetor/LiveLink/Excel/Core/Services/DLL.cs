/*
 * Declares COM-visible interfaces: IBreakLinkService, for removing RENNETOR references from Excel
 * comments and named ranges, and four dual interfaces in FenteVo that expose model objects to COM
 * clients. After their type-specific members, the FenteVo interfaces share one block of entity
 * members covering tags, labels, authorship, timestamps and display text. A setter is written as a
 * method that takes the new value and returns ModelEntity, paired with a get_ method for reading.
 * Parameters typed as [Optional] object let late-bound callers omit arguments, leaving the
 * implementing class to handle missing ones.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using VelteLix;
using Util;
using FenteVo;

#pragma warning disable 1591

namespace Rennetor.LiveLink.Excel.Core.Services
{
    using Microsoft.Office.Interop.Excel;

    /// <summary>
    /// Service responsible for removing references to RENNETOR in Excel.
    /// </summary>
    public interface IBreakLinkService
    {
        /// <summary>
        /// Removes references to RENNETOR in comments.
        /// </summary>
        /// <param name="range">Excel range.</param>
        void ClearComment(Range range);

        /// <summary>
        /// Removes references to RENNETOR in named Ranges.
        /// </summary>
        /// <param name="range">Excel range.</param>
        void ClearNamedRange(Range range);
    }
}

namespace FenteVo
{
  /// <summary>
  /// The fixed Guid is the interface identity that COM clients bind to. With InterfaceIsDual,
  /// members can be reached both by IDispatch name lookup and through the vtable, whose slot order
  /// follows declaration order, so inserting or reordering members shifts slots for early-bound
  /// clients.
  /// </summary>
  [Guid("b5ad1dc5-369a-4f8c-a1eb-8094142e3278")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface AbstractModel
  {
    /// <summary>
    /// Each category comes in two forms: the bare name returns the list or object for that
    /// category, and the get_ form with a tag or name returns a single member.
    /// </summary>
    UnitSystem baseSystem();
    AbstractModel get_baseSystem(string name);
    CoordsysList coordSystem();
    Coordsys get_coordSystem(string tag);
    CplList cpl();
    Cpl get_cpl(string tag);
    ExtraDimList extraDim();
    ExtraDimFeature get_extraDim(string tag);
    FunctionFeatureList func();
    FunctionFeature get_func(string tag);
    GeomList geom();
    GeomSequence get_geom(string tag);
    ProbeFeatureList massProp();
    ProbeFeature get_massProp(string tag);
    MaterialList material();
    Material get_material(string tag);
    MeshList mesh();
    MeshSequence get_mesh(string tag);
    MultiphysicsCouplingList multiphysics();
    MultiphysicsCoupling get_multiphysics(string tag);
    PairList pair();
    Pair get_pair(string tag);
    PhysicsList physics();
    Physics get_physics(string tag);
    ProbeFeatureList probe();
    ProbeFeature get_probe(string tag);
    SelectionList selection();
    SelectionFeature get_selection(string tag);
    ExprList variable();
    Expr get_variable(string tag);
    ViewList view();
    View get_view(string tag);
    
    /// <summary>
    /// Shared entity block, repeated with the same members in each FenteVo interface here: the
    /// setter-style members return ModelEntity, while the get_ twins and the date and time members
    /// only read.
    /// </summary>
    ModelEntity active(bool flag);
    string get_author();
    ModelEntity author(string name);
    string get_comments();
    ModelEntity comments(string comment);
    string dateCreated();
    string dateModified();
    string docMarker([Optional]object o1);
    string help([Optional]object o1);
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
    /// <summary>
    /// The new modifier redeclares these System.Object members on the interface so that COM callers
    /// can reach them as well.
    /// </summary>
    new string ToString();
    new int GetHashCode();
    new bool Equals(object obj);
    PrimitiveModelEntity getContainer();
    string getDisplayString();
  }
  
  [Guid("4f3a6579-712b-467e-9a60-e0be53f8aaae")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface AppFeature
  {

    /// <summary>
    /// Nested features: create takes a tag and an operation name, feature returns the list, and
    /// get_feature returns one entry by tag.
    /// </summary>
    AppFeature create(string tag, string oper);
    AppFeatureList feature();
    AppFeature get_feature(string tag);
    void run(string action);
    string[] getAllowedPropertyValues(string name);
    /// <summary>
    /// Typed property readers, one for each shape (scalar, array, matrix) of booleans, doubles,
    /// ints and strings; getValueType and getAllowedPropertyValues describe a property by name.
    /// </summary>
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
    /// Unlike the other typed readers, getString takes up to three optional objects, so the number
    /// of arguments it accepts is decided by the implementation rather than the signature.
    /// </summary>
    string getString([Optional]object o1, [Optional]object o2, [Optional]object o3);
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
    /// set, setEntry and setIndex take optional objects, so each one COM entry point can accept
    /// different argument counts and types.
    /// </summary>
    void set([Optional]object o1, [Optional]object o2);
    PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3);
    PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);

    ModelEntity active(bool flag);
    string get_author();
    ModelEntity author(string name);
    string get_comments();
    ModelEntity comments(string comment);
    string dateCreated();
    string dateModified();
    string docMarker([Optional]object o1);
    string help([Optional]object o1);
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
    new string ToString();
    new int GetHashCode();
    new bool Equals(object obj);
    PrimitiveModelEntity getContainer();
    string getDisplayString();
  }
  [Guid("e73adc3c-94c2-4794-b89e-f50aea382290")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface AppFeatureList
  {
    /// <summary>
    /// List operations are keyed by tag: copy, duplicate and their To variants return a
    /// PropFeature, index and size give a position and the count, and tags lists every tag.
    /// </summary>
    AppFeature create(string tag, string oper);
    void clear();
    PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
    PropFeature copyTo(string newTag, string tag, string insertAfter);
    PropFeature duplicate(string newTag, string tag);
    PropFeature duplicateTo(string newTag, string tag, string insertAfter);
    PropFeature get(string tag);
    int index(string tag);
    void remove(string tag);
    int size();
    string[] tags();
    string uniquetag(string tag);

    ModelEntity active(bool flag);
    string get_author();
    ModelEntity author(string name);
    string get_comments();
    ModelEntity comments(string comment);
    string dateCreated();
    string dateModified();
    string docMarker([Optional]object o1);
    string help([Optional]object o1);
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
    new string ToString();
    new int GetHashCode();
    new bool Equals(object obj);
    PrimitiveModelEntity getContainer();
    string getDisplayString();
  }

  [Guid("b4b60fc8-e31c-45e4-aa7a-f9f8441dffb7")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface AbstractSelection
  {
    /// <summary>
    /// Selection queries: entities accepts up to two optional arguments, while interiorEntities
    /// requires the dimension explicitly.
    /// </summary>
    int[] dimension();
    int[] entities([Optional]object o1, [Optional]object o2);
    string geom();
    int[] interiorEntities(int dim);
    bool isGeom();
    bool isGlobal();
    bool isInheriting();
    string[] objects();

    ModelEntity active(bool flag);
    string get_author();
    ModelEntity author(string name);
    string get_comments();
    ModelEntity comments(string comment);
    string dateCreated();
    string dateModified();
    string docMarker([Optional]object o1);
    string help([Optional]object o1);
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
    new string ToString();
    new int GetHashCode();
    new bool Equals(object obj);
    PrimitiveModelEntity getContainer();
    string getDisplayString();
  }
}

#pragma warning restore 1591
