/*
 * Declares two COM-visible dual interfaces: BEMFeature for a single feature and BEMFeatureList for
 * features addressed by tag strings. Every member can be called early-bound through the vtable or
 * late-bound through IDispatch by its DispId. BEMFeature pairs typed getters keyed by a property
 * name with setters that take optional untyped VARIANT arguments. Both interfaces then carry the
 * same entity metadata and object block at identical DispIds, so a late-bound caller reaches
 * author, label, tag and the rest the same way on either type.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
  // ===============================================================
  [ComVisible(true), Guid("90473e5d-ba47-4fd8-a87b-51679925be2e"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface BEMFeature
  {
    /// <summary>
    /// Declaration order fixes the early-bound vtable. A dual interface begins with the three
    /// IUnknown and four IDispatch methods, so selection() is zero-based slot 7 and get_selection
    /// is slot 8. Inserting or reordering members here shifts every later slot, even though the
    /// explicit DispIds keep late-bound calls unchanged.
    /// </summary>
    [DispId(1913)]
    LocalSelection selection();

    /// <summary>
    /// The return type here is LocalSelection, whereas BatchFeature and CapeOpenFeature declare
    /// AbstractSelection for the same DispId 1914, so code shared across those interfaces cannot
    /// rely on a single return type.
    /// </summary>
    [DispId(1914)]
    LocalSelection get_selection(string name);

    [DispId(1007)]
    string[] getAllowedPropertyValues(string name);

    [DispId(1008)]
    bool getBoolean(string name);

    [DispId(1010)]
    bool[] getBooleanArray(string name);

    /// <summary>
    /// Under default COM interop marshaling, bool comes back as VARIANT_BOOL and managed arrays
    /// travel as SAFEARRAYs, so bool[,] arrives as a two-dimensional SAFEARRAY with both bounds
    /// kept rather than as a flat list.
    /// </summary>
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

    /// <summary>
    /// getString is the only getter that takes three optional object parameters instead of a name
    /// string. A C# caller may leave any of them out, and the compiler then passes Type.Missing,
    /// which COM receives as an unsupplied parameter.
    /// </summary>
    [DispId(1019)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getString([
      Optional] object o1, [Optional] object o2, [Optional] object o3);

    [DispId(1021)]
    string[] getStringArray(string name);

    [DispId(1023)]
    string[,] getStringMatrix(string name);

    /// <summary>
    /// getType and getValueType have no explicit MarshalAs, but strings on COM interface methods
    /// default to BSTR, so they marshal exactly like the members that spell it out.
    /// </summary>
    [DispId(1039)]
    string getType();

    [DispId(1040)]
    string getValueType(string name);

    [DispId(1041)]
    bool hasProperty(string name);

    [DispId(1043)]
    bool hasSelection();

    [DispId(2404)]
    PropFeature move(string name, int firstIndex, int lastIndex, int
      newPosition);

    [DispId(1045)]
    string[] properties();

    [DispId(1046)]
    PropFeature remove(string name, int index);

    /// <summary>
    /// set, setEntry and setIndex take untyped optional object arguments, so the compiler checks
    /// none of their types. Only set returns void; the other two return a PropFeature.
    /// </summary>
    [DispId(1049)]
    void set([Optional] object o1, [Optional] object o2);

    [DispId(2406)]
    PropFeature setEntry([Optional] object o1, [Optional] object o2, [
      Optional] object o3);

    [DispId(2407)]
    PropFeature setIndex([Optional] object o1, [Optional] object o2, [
      Optional] object o3, [Optional] object o4);

    [DispId(1082)]
    ModelEntity active(bool flag);

    /// <summary>
    /// Metadata comes in getter/setter pairs such as get_author and author: the getter returns a
    /// BSTR, while the setter takes the new string and returns a ModelEntity instead of void.
    /// </summary>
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
    ModelEntity name([MarshalAs(UnmanagedType.BStr)]string arg0);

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
    /// timeCreated and timeModified return C# long, a 64-bit integer, while dateCreated and
    /// dateModified above return strings.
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

    /// <summary>
    /// Because ToString, GetHashCode and Equals are declared on the interface, a call made through
    /// a BEMFeature reference binds to these members, and so to the COM object's DispIds, rather
    /// than to the System.Object methods.
    /// </summary>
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
  [ComVisible(true), Guid("ee8d44e8-ba0d-4ee1-be0b-2656a698d79e"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface BEMFeatureList
  {
    /// <summary>
    /// create takes a tag and a type string and returns BEMFeature, but copy, copyTo, duplicate,
    /// duplicateTo and get are typed as PropFeature. Reaching BEMFeature members from their results
    /// therefore needs a cast or a QueryInterface.
    /// </summary>
    [DispId(1962)]
    BEMFeature create(string tag, string type);

    /// <summary>
    /// DispId 1001 here names clear, while BEMFeature uses it for getDouble; DispIds only have to
    /// be unique within one interface, so the reuse does not clash.
    /// </summary>
    [DispId(1001)]
    void clear();

    [DispId(1103)]
    PropFeature copy(
      [Optional] object o1,
      [Optional] object o2,
      [Optional] object o3);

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
    ModelEntity name([MarshalAs(UnmanagedType.BStr)]string arg0);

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
