/*
 * Declares three COM-visible dual interfaces that form a container, feature and list hierarchy.
 * CapeOpen and CapeOpenFeature each create CapeOpenFeature objects and return a
 * CapeOpenFeatureList from feature(), so features can be nested under features. CapeOpenFeature
 * adds data members (storePersistenceData, discardData, exportData to a file name, importData and
 * functionNames) next to the typed getters and untyped setters seen on other feature interfaces.
 * All three carry the shared entity metadata block, but CapeOpenFeature gives its model setter a
 * different DispId and return type and declares both model members ahead of that block.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
  // ===============================================================
  [ComVisible(true), Guid("957efa76-b9e3-46d5-8ad7-a9f09be5023a"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface CapeOpen
  {
    /// <summary>
    /// CapeOpen.create takes a tag and an oper string at DispId 1006, the same identifier the list
    /// uses, while CapeOpenFeature.create uses 1415.
    /// </summary>
    [DispId(1006)]
    CapeOpenFeature create(string tag, string oper);

    [DispId(1903)]
    CapeOpenFeatureList feature();

    /// <summary>
    /// get_feature takes a tag and returns a single CapeOpenFeature, while feature() above returns
    /// the whole CapeOpenFeatureList. Both use the DispIds 1015 and 1903 shared with the batch
    /// interfaces.
    /// </summary>
    [DispId(1015)]
    CapeOpenFeature get_feature(string tag);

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

    /// <summary>
    /// GetHashCode and Equals are declared on the interface, so calls through a CapeOpen reference
    /// bind to them and go to the COM object under DispIds 1610743808 and 1610743810 instead of to
    /// System.Object.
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

  // ===============================================================
  [ComVisible(true), Guid("4236bd18-8b1a-4fc1-b556-cead749178c8"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface CapeOpenFeature
  {
    /// <summary>
    /// create here has DispId 1415, not the 1006 used by CapeOpen and CapeOpenFeatureList, so a
    /// late-bound caller that caches DispIds must look them up per interface rather than reuse one
    /// value.
    /// </summary>
    [DispId(1415)]
    CapeOpenFeature create(string tag, string oper);

    [DispId(1903)]
    CapeOpenFeatureList feature();

    [DispId(1015)]
    CapeOpenFeature get_feature(string tag);

    /// <summary>
    /// storePersistenceData returns a CapeOpenFeature rather than void. discardData, exportData and
    /// importData return nothing, so a failing HRESULT from any of those three surfaces in a .NET
    /// caller as an exception.
    /// </summary>
    [DispId(1473)]
    CapeOpenFeature storePersistenceData();

    [DispId(1155)]
    void discardData();

    /// <summary>
    /// exportData takes a file name string, but importData takes no argument, so no import source
    /// can be passed through that call.
    /// </summary>
    [DispId(1156)]
    void exportData(string filename);

    /// <summary>
    /// functionNames returns a string array, marshaled by default as a one-dimensional SAFEARRAY of
    /// BSTRs.
    /// </summary>
    [DispId(1157)]
    string[] functionNames();

    [DispId(1158)]
    void importData();

    /// <summary>
    /// get_model keeps the shared DispId 2039, but the setter model uses 1042 and returns
    /// FunctionFeature instead of the ModelEntity returned by the 2042 setter on the other
    /// interfaces. Callers that set the model here get a FunctionFeature back.
    /// </summary>
    [DispId(2039)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_model();

    [DispId(1042)]
    FunctionFeature model([MarshalAs(UnmanagedType.BStr)] string model);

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
    string getString([Optional] object o1, [Optional] object o2, [
      Optional] object o3);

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

    /// <summary>
    /// hasSelection and hasProperty return bools marshaled as VARIANT_BOOL, so a native caller sees
    /// -1 for true rather than 1.
    /// </summary>
    [DispId(1043)]
    bool hasSelection();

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
    /// get_selection returns AbstractSelection while selection() returns LocalSelection, matching
    /// BatchFeature and differing from BEMFeature.
    /// </summary>
    [DispId(1914)]
    AbstractSelection get_selection(string name);

    /// <summary>
    /// set takes two optional untyped arguments, and setEntry and setIndex take three and four. All
    /// are object-typed, so the compiler checks none of their types.
    /// </summary>
    [DispId(1049)]
    void set([Optional] object o1, [Optional] object o2);

    [DispId(2406)]
    PropFeature setEntry([Optional] object o1, [Optional] object o2, [
      Optional] object o3);

    [DispId(2407)]
    PropFeature setIndex(
      [Optional] object o1, [Optional] object o2, [Optional] object o3, [
      Optional] object o4);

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

    /// <summary>
    /// The metadata block here goes straight from lastModifiedBy to get_name because the model pair
    /// was declared earlier, so this interface does not lay out its metadata members in the same
    /// sequence as the others.
    /// </summary>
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
    /// timeCreated and timeModified return 64-bit longs, so storing them in an int would drop the
    /// upper 32 bits.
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
  [ComVisible(true), Guid("e910acb0-556d-4ca5-b186-163f5ab4f4b7"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface CapeOpenFeatureList
  {
    /// <summary>
    /// The list creates CapeOpenFeature objects at DispId 1006, but copy, copyTo, duplicate,
    /// duplicateTo and get return PropFeature, so callers must cast to reach the feature members.
    /// </summary>
    [DispId(1006)]
    CapeOpenFeature create(string tag, string oper);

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
    /// move follows the shared block, so it occupies the last early-bound vtable slot; inserting
    /// members before it would move that slot.
    /// </summary>
    [DispId(1904)]
    void move(string tag, int newPosition);
  }
}
