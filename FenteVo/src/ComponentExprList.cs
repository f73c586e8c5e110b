/*
 * Declares one COM-visible dual interface for a tag-addressed list of Expr entries. Unlike the
 * other component lists here, its get and every copy-style member return Expr itself, so results
 * need no cast. create takes up to two optional untyped arguments, and the shared entity metadata
 * block and a final move by tag and position complete the interface.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
  // ===============================================================
  [ComVisible(true), Guid("b2ede592-9059-4ae3-b68b-1b41ebeb1dc0"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ComponentExprList
  {
    /// <summary>
    /// create takes two optional object arguments, one fewer than the Coordsys and Cpl lists, and
    /// the compiler checks neither argument's type.
    /// </summary>
    [DispId(1006)]
    Expr create([Optional] object o1, [Optional] object o2);

    [DispId(1001)]
    void clear();

    /// <summary>
    /// copy's three optional VARIANTs and copyTo's three strings both yield Expr, at DispIds 1103
    /// and 1104.
    /// </summary>
    [DispId(1103)]
    Expr copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

    [DispId(1104)]
    Expr copyTo(string newTag, string tag, string insertAfter);

    [DispId(1105)]
    Expr duplicate(string newTag, string tag);

    [DispId(1106)]
    Expr duplicateTo(string newTag, string tag, string insertAfter);

    [DispId(1107)]
    Expr get(string tag);

    [DispId(1108)]
    int index(string tag);

    [DispId(1111)]
    void remove(string tag);

    /// <summary>
    /// size returns a 32-bit int, and tags() returns a string array marshaled as a SAFEARRAY of
    /// BSTRs.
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

    /// <summary>
    /// timeCreated and timeModified are 64-bit longs; assigning one to an int needs an explicit
    /// cast and truncates larger values.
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
    /// <summary>
    /// move is the last declaration, so it holds the final early-bound vtable slot, and any member
    /// added above it would shift that slot.
    /// </summary>
    [DispId(1904)]
    void move(string tag, int newPosition);
  }
}
