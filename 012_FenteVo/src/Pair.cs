namespace FenteVo
{
using System.Runtime.InteropServices;

/// <summary>
/// Dual COM interface for an identity pair; GUID and member order are part of the binary contract.
/// </summary>
[GuidAttribute("7f124385-de9e-49f5-b4cc-4959682c834d")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface Pair
{
  VelteLix.LocalSelection destination();
  string get_dstFrame();
  VelteLix.Pair dstFrame(string frame);
  /// <summary>
  /// src2dst chooses the direction, source to destination or the reverse, for the returned name.
  /// </summary>
  string gapName(bool src2dst);
  bool hasAutoSelection();
  string inContactName();
  string initGapName(bool src2dst);
  bool get_manualDist();
  /// <summary>
  /// Setters return the Pair so configuration calls can be chained.
  /// </summary>
  VelteLix.Pair manualDist(bool manual);
  bool get_manualSelection();
  VelteLix.Pair manualSelection(bool manualSelection);
  string get_mapping();
  VelteLix.Pair mapping(string method);
  string mphOpName(bool src2dst);
  string opName(bool src2dst);
  string get_pairName();
  VelteLix.Pair pairName(string name);
  string get_searchDist();
  VelteLix.Pair searchDist(string dist);
  string get_searchMethod();
  VelteLix.Pair searchMethod(string method);
  string get_searchTol();
  VelteLix.Pair searchTol(string tol);
  VelteLix.LocalSelection source();
  string get_srcFrame();
  VelteLix.Pair srcFrame(string frame);
  /// <summary>
  /// swap exchanges source and destination, so names from the src2dst getters change after it.
  /// </summary>
  VelteLix.Pair swap();
  string get_type();
  VelteLix.Pair type(string type);
  VelteLix.ModelEntity active(bool flag);
  string get_author();
  VelteLix.ModelEntity author(string name);
  string get_comments();
  VelteLix.ModelEntity comments(string comment);
  string dateCreated();
  string dateModified();
  string docMarker([Optional]object o1);
  string help([Optional]object o1);
  string icon();
  bool isActive();
  string get_label();
  VelteLix.ModelEntity label(string label);
  string lastModifiedBy();
  string get_model();
  VelteLix.ModelEntity model(string modelTag);
  string get_name();
  VelteLix.ModelEntity name(string arg0);
  VelteLix.ModelEntity resetAuthor(string name);
  string scope();
  string get_tag();
  VelteLix.ModelEntity tag(string tag);
  long timeCreated();
  long timeModified();
  string get_version();
  VelteLix.ModelEntity version(string version);
  string ToString();
  int GetHashCode();
  bool Equals(object obj);
  VelteLix.PrimitiveModelEntity getContainer();
  string getDisplayString();
}

}
