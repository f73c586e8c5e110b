/*
 * Declares three COM-visible dual interfaces: BatchFeature, with run control, study attachment and
 * named typed properties; BatchFeatureList, which holds such features by tag; and BatchList, a
 * top-level list. BatchFeature.create returns another BatchFeature and feature() returns a
 * BatchFeatureList, while BatchList offers the same create and feature() entry points, so nested
 * features can be reached from either level. Property access uses typed getters keyed by name and
 * untyped setters taking optional VARIANT arguments. All three carry the shared entity metadata
 * and object block at identical DispIds.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
  // ===============================================================
  [ComVisible(true), Guid("8a2282e3-68bb-4447-bd2d-6ce8387f2cf8"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface BatchFeature
  {
    /// <summary>
    /// attach, detach, isAttached, get_study and study are separate calls, and nothing in this
    /// declaration enforces an order among them. study takes a tag, while attach takes a study
    /// string.
    /// </summary>
    [DispId(1414)]
    void attach(string study);

    [DispId(1444)]
    void continueRun();

    /// <summary>
    /// create uses DispId 1006 here, in BatchFeatureList and in BatchList, so a late-bound create
    /// call resolves to the same identifier at all three levels.
    /// </summary>
    [DispId(1006)]
    BatchFeature create(string tag, string oper);

    [DispId(1134)]
    void detach();

    [DispId(1903)]
    BatchFeatureList feature();

    /// <summary>
    /// get_feature takes a tag and returns one BatchFeature at DispId 1015, while feature() at 1903
    /// takes nothing and returns the whole child list.
    /// </summary>
    [DispId(1015)]
    BatchFeature get_feature(string tag);

    [DispId(1449)]
    void getInitialValue();

    [DispId(1035)]
    bool isAttached();

    /// <summary>
    /// run, continueRun, attach, detach and getInitialValue all return void, so in a .NET caller a
    /// failing HRESULT from any of them surfaces as an exception rather than as a return value.
    /// </summary>
    [DispId(1476)]
    void run();

    /// <summary>
    /// get_study returns string without an explicit MarshalAs, yet it still crosses as a BSTR
    /// because that is the interop default for strings on COM interface methods.
    /// </summary>
    [DispId(1502)]
    string get_study();

    [DispId(1503)]
    void study(string tag);

    [DispId(1007)]
    string[] getAllowedPropertyValues(string name);

    [DispId(1008)]
    bool getBoolean(string name);

    [DispId(1010)]
    bool[] getBooleanArray(string name);

    [DispId(1012)]
    bool[,] getBooleanMatrix(string name);

    [DispId(1001)]
    double getDouble(string name);

    [DispId(1003)]
    double[] getDoubleArray(string name);

    [DispId(1005)]
    double[,] getDoubleMatrix(string name);

    [DispId(2403)]
    int getEntryKeyIndex(string name, string key);

    [DispId(2402)]
    string[] getEntryKeys(string name);

    [DispId(1014)]
    int getInt(string name);

    [DispId(1016)]
    int[] getIntArray(string name);

    [DispId(1018)]
    int[,] getIntMatrix(string name);

    [DispId(1019)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getString(
      [Optional] object o1, [Optional] object o2, [Optional] object o3);

    [DispId(1021)]
    string[] getStringArray(string name);

    [DispId(1023)]
    string[,] getStringMatrix(string name);

    [DispId(1039)]
    string getType();

    [DispId(1040)]
    string getValueType(string name);

    [DispId(1041)]
    bool hasProperty(string name);

    [DispId(1043)]
    bool hasSelection();

    /// <summary>
    /// This move takes a property name and three 32-bit ints, unlike BatchFeatureList.move at
    /// DispId 1904, which takes a tag and a single position.
    /// </summary>
    [DispId(2404)]
    PropFeature move(string name, int firstIndex, int lastIndex,
      int newPosition);

    [DispId(1045)]
    string[] properties();

    [DispId(1046)]
    PropFeature remove(string name, int index);

    [DispId(1913)]
    LocalSelection selection();

    /// <summary>
    /// get_selection returns AbstractSelection, while selection() just above returns
    /// LocalSelection, so the two results are not interchangeable at compile time.
    /// </summary>
    [DispId(1914)]
    AbstractSelection get_selection(string name);

    [DispId(1049)]
    void set([Optional] object o1, [Optional] object o2);
    /// <summary>
    /// setEntry takes three and setIndex four optional object arguments. Because they are untyped
    /// VARIANTs, position is the only thing tying each value to its parameter, and the compiler
    /// checks none of their types.
    /// </summary>
    [DispId(2406)]
    PropFeature setEntry(
      [Optional] object o1, [Optional] object o2, [Optional] object o3);

    [DispId(2407)]
    PropFeature setIndex([Optional] object o1, [Optional] object o2, [
      Optional] object o3, [Optional] object o4);

    /// <summary>
    /// active takes a bool and returns ModelEntity, as every setter in the metadata block that
    /// begins here at DispId 1082 does.
    /// </summary>
    [DispId(1082)]
    ModelEntity active(bool flag);

    [DispId(2024)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_author();

    [DispId(2025)]
    ModelEntity author(string name);

    [DispId(2026)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_comments();

    [DispId(2027)]
    ModelEntity comments(string comment);

    [DispId(2029)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string dateCreated();

    [DispId(2030)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string dateModified();

    [DispId(2032)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string docMarker([Optional] object o1);

    [DispId(2033)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string help([Optional] object o1);

    [DispId(2034)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string icon();

    [DispId(2035)]
    bool isActive();

    [DispId(2036)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_label();

    [DispId(2037)]
    ModelEntity label(string label);

    [DispId(2038)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string lastModifiedBy();

    [DispId(2039)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_model();

    [DispId(2042)]
    ModelEntity model(string modelTag);

    [DispId(2043)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_name();

    [DispId(2044)]
    ModelEntity name([MarshalAs(UnmanagedType.BStr)] string arg0);

    [DispId(2048)]
    ModelEntity resetAuthor(string name);

    [DispId(2052)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string scope();

    [DispId(2055)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_tag();

    [DispId(2056)]
    ModelEntity tag(string tag);

    /// <summary>
    /// timeCreated and timeModified return a 64-bit C# long; narrowing the result to int would lose
    /// the upper 32 bits.
    /// </summary>
    [DispId(2057)]
    long timeCreated();

    [DispId(2058)]
    long timeModified();

    [DispId(2062)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_version();

    [DispId(2063)]
    ModelEntity version(string version);

    [DispId(2064)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string ToString();

    [DispId(1610743808)]
    int GetHashCode();

    [DispId(1610743810)]
    bool Equals(object obj);

    [DispId(1610743812)]
    PrimitiveModelEntity getContainer();

    [DispId(1610743813)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getDisplayString();
  }

  // ===============================================================
  [ComVisible(true), Guid("dbed3deb-54ab-4261-b49e-669464c1873f"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface BatchFeatureList
  {
    /// <summary>
    /// The list's create mirrors BatchFeature.create at DispId 1006 and returns BatchFeature. copy,
    /// copyTo, duplicate, duplicateTo and get are declared as PropFeature, so callers must cast to
    /// reach batch members.
    /// </summary>
    [DispId(1006)]
    BatchFeature create(string tag, string oper);

    [DispId(1001)]
    void clear();

    [DispId(1103)]
    PropFeature copy([Optional] object o1, [Optional] object o2, [
      Optional] object o3);

    [DispId(1104)]
    PropFeature copyTo(string newTag, string tag, string insertAfter);

    [DispId(1105)]
    PropFeature duplicate(string newTag, string tag);

    [DispId(1106)]
    PropFeature duplicateTo(string newTag, string tag, string insertAfter);

    [DispId(1107)]
    PropFeature get(string tag);

    [DispId(1108)]
    int index(string tag);

    [DispId(1111)]
    void remove(string tag);

    /// <summary>
    /// size and index return 32-bit ints, with index taking a tag; tags() returns the tag strings
    /// as a string array marshaled as a SAFEARRAY.
    /// </summary>
    [DispId(1115)]
    int size();

    [DispId(1116)]
    string[] tags();

    [DispId(1117)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string uniquetag(string tag);

    [DispId(1082)]
    ModelEntity active(bool flag);

    [DispId(2024)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_author();

    [DispId(2025)]
    ModelEntity author(string name);

    [DispId(2026)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_comments();

    [DispId(2027)]
    ModelEntity comments(string comment);

    [DispId(2029)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string dateCreated();

    [DispId(2030)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string dateModified();

    [DispId(2032)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string docMarker([Optional] object o1);

    [DispId(2033)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string help([Optional] object o1);

    [DispId(2034)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string icon();

    [DispId(2035)]
    bool isActive();

    [DispId(2036)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_label();

    [DispId(2037)]
    ModelEntity label(string label);

    [DispId(2038)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string lastModifiedBy();

    [DispId(2039)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_model();

    [DispId(2042)]
    ModelEntity model(string modelTag);

    [DispId(2043)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_name();

    [DispId(2044)]
    ModelEntity name([MarshalAs(UnmanagedType.BStr)] string arg0);

    [DispId(2048)]
    ModelEntity resetAuthor(string name);

    [DispId(2052)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string scope();

    [DispId(2055)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_tag();

    [DispId(2056)]
    ModelEntity tag(string tag);

    [DispId(2057)]
    long timeCreated();

    [DispId(2058)]
    long timeModified();

    [DispId(2062)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_version();

    [DispId(2063)]
    ModelEntity version(string version);

    [DispId(2064)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string ToString();

    [DispId(1610743808)]
    int GetHashCode();

    [DispId(1610743810)]
    bool Equals(object obj);

    [DispId(1610743812)]
    PrimitiveModelEntity getContainer();

    [DispId(1610743813)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getDisplayString();

    /// <summary>
    /// move is declared after the shared block, so in the early-bound vtable it comes after
    /// getDisplayString; adding members before it would shift its slot.
    /// </summary>
    [DispId(1904)]
    void move(string tag, int newPosition);
  }
  // ===============================================================
  [ComVisible(true), Guid("a467d4a2-4f79-4e4c-9d79-b75fbfdba22b"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface BatchList
  {
    /// <summary>
    /// BatchList declares get at DispId 1107 returning BatchFeature itself, whereas
    /// BatchFeatureList.get returns PropFeature. BatchList has no copy, index or uniquetag members.
    /// </summary>
    [DispId(1001)]
    void clear();

    [DispId(1006)]
    BatchFeature create(string tag, string type);

    /// <summary>
    /// feature() on BatchList returns a BatchFeatureList at DispId 1903, the same identifier
    /// BatchFeature uses, so the same late-bound call reaches a feature list from either level.
    /// </summary>
    [DispId(1903)]
    BatchFeatureList feature();

    [DispId(1107)]
    BatchFeature get(string tag);

    [DispId(1111)]
    void remove(string tag);

    [DispId(1115)]
    int size();

    [DispId(1116)]
    string[] tags();

    [DispId(1082)]
    ModelEntity active(bool flag);

    [DispId(2024)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_author();

    [DispId(2025)]
    ModelEntity author(string name);

    [DispId(2026)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_comments();

    [DispId(2027)]
    ModelEntity comments(string comment);

    [DispId(2029)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string dateCreated();

    [DispId(2030)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string dateModified();

    [DispId(2032)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string docMarker([Optional] object o1);

    [DispId(2033)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string help([Optional] object o1);

    [DispId(2034)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string icon();

    [DispId(2035)]
    bool isActive();

    [DispId(2036)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_label();

    [DispId(2037)]
    ModelEntity label(string label);

    [DispId(2038)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string lastModifiedBy();

    [DispId(2039)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_model();

    [DispId(2042)]
    ModelEntity model(string modelTag);

    [DispId(2043)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_name();

    [DispId(2044)]
    ModelEntity name([MarshalAs(UnmanagedType.BStr)] string arg0);

    [DispId(2048)]
    ModelEntity resetAuthor(string name);

    [DispId(2052)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string scope();

    [DispId(2055)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_tag();

    [DispId(2056)]
    ModelEntity tag(string tag);

    [DispId(2057)]
    long timeCreated();

    [DispId(2058)]
    long timeModified();

    [DispId(2062)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_version();

    [DispId(2063)]
    ModelEntity version(string version);

    [DispId(2064)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string ToString();

    [DispId(1610743808)]
    int GetHashCode();

    [DispId(1610743810)]
    bool Equals(object obj);

    [DispId(1610743812)]
    PrimitiveModelEntity getContainer();

    [DispId(1610743813)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getDisplayString();
  }

}
