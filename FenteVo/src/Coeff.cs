/*
 * Declares four COM-visible dual interfaces. CoeffList holds Coeff objects by tag, each Coeff
 * creates CoeffFeature objects and returns them as a CoeffFeatureList from feature(), and that
 * list manages the features by tag. Coeff also carries two string-array settings, read through
 * get_field and get_intRule and written through field and intRule with optional VARIANT arguments;
 * both writers return a Coeff. CoeffFeature has fewer getters than other feature interfaces, plus
 * a four-argument set, parameter queries and a setIndex returning ParameterEntity. Unlike the
 * PropFeature-typed lists elsewhere, both lists here return their element types from copy,
 * duplicate and get.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
  // ===============================================================
  [ComVisible(true), Guid("d3f79bcc-5eeb-4ae1-9b56-9debb37ac1d1"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Coeff
  {
    /// <summary>
    /// Coeff.create takes only a tag, with no type string, at DispId 1996, while
    /// CoeffFeatureList.create takes the same single tag at 1006.
    /// </summary>
    [DispId(1996)]
    CoeffFeature create(string tag);

    [DispId(1903)]
    CoeffFeatureList feature();

    [DispId(1015)]
    CoeffFeature get_feature(string tag);

    /// <summary>
    /// get_field returns a string array, and field takes up to two optional untyped arguments.
    /// Because field returns a Coeff instead of void, a chained call such as
    /// field(...).intRule(...) compiles.
    /// </summary>
    [DispId(2375)]
    string[] get_field();

    [DispId(2377)]
    Coeff field([Optional] object o1, [Optional] object o2);

    /// <summary>
    /// get_intRule and intRule use adjacent DispIds 2393 and 2394, while the field pair uses 2375
    /// and 2377.
    /// </summary>
    [DispId(2393)]
    string[] get_intRule();

    [DispId(2394)]
    Coeff intRule([Optional] object o1, [Optional] object o2);

    /// <summary>
    /// Coeff's metadata setters (author, comments, label, model, name, tag, version and
    /// resetAuthor) return ModelEntity, not Coeff, so chaining back into field or intRule needs a
    /// cast.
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
  [ComVisible(true), Guid("16738e7d-bd5d-4df3-950e-255e8e37aedf"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface CoeffFeature
  {
    /// <summary>
    /// CoeffFeature declares no getDouble, getInt or integer-array getters, so through this
    /// interface numbers are read only as double arrays or matrices, or as text through the string
    /// getters.
    /// </summary>
    [DispId(1007)]
    string[] getAllowedPropertyValues(string name);
    /// <summary>
    /// getBoolean returns a bool marshaled as VARIANT_BOOL, so a native caller sees -1 for true,
    /// not 1.
    /// </summary>
    [DispId(1008)]
    bool getBoolean(string name);

    /// <summary>
    /// getDblStringArray returns a two-dimensional string array at DispId 1022, which crosses COM
    /// as a two-dimensional SAFEARRAY of BSTRs.
    /// </summary>
    [DispId(1022)]
    string[,] getDblStringArray(string name);

    [DispId(1003)]
    double[] getDoubleArray(string name);

    [DispId(1005)]
    double[,] getDoubleMatrix(string name);

    /// <summary>
    /// Here getString takes a plain name at DispId 1020, whereas the other feature interfaces
    /// declare getString at 1019 with three optional arguments, so late-bound code must match the
    /// interface it holds.
    /// </summary>
    [DispId(1020)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getString(string name);

    [DispId(1021)]
    string[] getStringArray(string name);

    [DispId(1023)]
    string[,] getStringMatrix(string name);

    /// <summary>
    /// getValueType returns string without an explicit MarshalAs, and it still crosses as BSTR
    /// under the interop default for interface strings.
    /// </summary>
    [DispId(1040)]
    string getValueType(string name);

    [DispId(1041)]
    bool hasProperty(string name);

    [DispId(1045)]
    string[] properties();

    /// <summary>
    /// selection takes one optional argument here, while the other feature interfaces declare
    /// selection() with none. A C# caller may still write selection(), and the compiler passes
    /// Type.Missing.
    /// </summary>
    [DispId(1913)]
    LocalSelection selection([Optional] object o1);

    /// <summary>
    /// set takes up to four optional untyped arguments, two more than set on the other feature
    /// interfaces, so calls written for those still compile here and simply supply fewer values.
    /// </summary>
    [DispId(1049)]
    void set([Optional] object o1, [Optional] object o2, [Optional] object o3,
      [Optional] object o4);

    /// <summary>
    /// setIndex uses DispId 1047 and returns ParameterEntity, not the PropFeature returned at 2407
    /// on the other feature interfaces.
    /// </summary>
    [DispId(1047)]
    ParameterEntity setIndex([Optional] object o1, [Optional] object o2,
      [Optional] object o3, [Optional] object o4);

    /// <summary>
    /// From active onward the members repeat the shared metadata block at DispIds 1082 and 2024
    /// through 2064, followed by the object members.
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
    /// hasParam and param are declared after the shared block, so they occupy the last two
    /// early-bound vtable slots. hasParam takes a name and returns a bool, and param returns a
    /// string array.
    /// </summary>
    [DispId(1057)]
    bool hasParam(string pname);

    [DispId(1059)]
    string[] param();
  }

  // ===============================================================
  [ComVisible(true), Guid("731b745a-0358-49fc-805a-e5eaf788db25"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface CoeffFeatureList
  {
    /// <summary>
    /// CoeffFeatureList.create takes a single tag and returns CoeffFeature. Unlike most lists here,
    /// its copy, copyTo, duplicate, duplicateTo and get are also typed as CoeffFeature, so no cast
    /// is needed.
    /// </summary>
    [DispId(1006)]
    CoeffFeature create(string tag);

    [DispId(1001)]
    void clear();

    [DispId(1103)]
    CoeffFeature copy([Optional] object o1, [Optional] object o2, [
      Optional] object o3);

    [DispId(1104)]
    CoeffFeature copyTo(string newTag, string tag, string insertAfter);

    [DispId(1105)]
    CoeffFeature duplicate(string newTag, string tag);

    [DispId(1106)]
    CoeffFeature duplicateTo(string newTag, string tag, string insertAfter);

    [DispId(1107)]
    CoeffFeature get(string tag);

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

  // ===============================================================
  [ComVisible(true), Guid("3028d3f8-c5e5-4cfa-ab43-df20e25ea300"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface CoeffList
  {
    /// <summary>
    /// CoeffList.create takes two optional untyped arguments at DispId 1007, not the typed
    /// arguments at 1006 seen on other lists, so the compiler checks neither argument's type.
    /// </summary>
    [DispId(1007)]
    Coeff create([Optional] object o1, [Optional] object o2);

    [DispId(1001)]
    void clear();

    /// <summary>
    /// copy and the other copy-style members return Coeff directly, matching get at DispId 1107.
    /// </summary>
    [DispId(1103)]
    Coeff copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

    [DispId(1104)]
    Coeff copyTo(string newTag, string tag, string insertAfter);

    [DispId(1105)]
    Coeff duplicate(string newTag, string tag);

    [DispId(1106)]
    Coeff duplicateTo(string newTag, string tag, string insertAfter);

    [DispId(1107)]
    Coeff get(string tag);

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
    /// timeCreated and timeModified return 64-bit longs, so assigning them to int needs an explicit
    /// cast and truncates values beyond the 32-bit range.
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

    /// <summary>
    /// GetHashCode and Equals are declared on the interface, so calls through a CoeffList reference
    /// go to the COM object under their DispIds rather than to System.Object.
    /// </summary>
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
