/*
 * Declares a COM dual interface for a link between two selections. source and destination return
 * LocalSelection, and srcFrame and dstFrame name each side's frame. Mapping, search method,
 * distance and tolerance are stored as strings, and manual flags switch distance and selection
 * handling. Most setters return Pair, so calls chain, and swap also returns Pair.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("7f124385-de9e-49f5-b4cc-4959682c834d")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface Pair
{
  LocalSelection destination();
  string get_dstFrame();
  Pair dstFrame(string frame);
  /// <summary>
  /// gapName, initGapName, mphOpName and opName take src2dst, so each yields one name per
  /// direction: true for source to destination, false for the reverse.
  /// </summary>
  string gapName(bool src2dst);
  bool hasAutoSelection();
  string inContactName();
  string initGapName(bool src2dst);
  bool get_manualDist();
  Pair manualDist(bool manual);
  bool get_manualSelection();
  Pair manualSelection(bool manualSelection);
  string get_mapping();
  Pair mapping(string method);
  string mphOpName(bool src2dst);
  string opName(bool src2dst);
  string get_pairName();
  Pair pairName(string name);
  /// <summary>
  /// Distance and tolerance are passed and returned as strings, so get_searchDist and get_searchTol
  /// never return numbers.
  /// </summary>
  string get_searchDist();
  Pair searchDist(string dist);
  string get_searchMethod();
  Pair searchMethod(string method);
  string get_searchTol();
  Pair searchTol(string tol);
  LocalSelection source();
  string get_srcFrame();
  Pair srcFrame(string frame);
  /// <summary>
  /// swap takes no argument and returns Pair, so it can sit in the middle of a chain of setters.
  /// </summary>
  Pair swap();
  string get_type();
  Pair type(string type);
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
  string ToString();
  int GetHashCode();
  bool Equals(object obj);
  PrimitiveModelEntity getContainer();
  string getDisplayString();
}

}
