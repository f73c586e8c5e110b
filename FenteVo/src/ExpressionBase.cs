/*
 * Declares the dual COM interface for editing a set of named variables, each read as a string
 * value with a string description, alongside the shared entity metadata. Its editing members
 * return ExpressionBase, and Expr and ExpressionEntity repeat the same members with the same
 * return type, so chained edits flow through this interface.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
[Guid("82e336c4-d818-420d-adf4-8253ac32d843"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ExpressionBase
{
    ExpressionBase clear();
    string get_descr(string var);
    ExpressionBase descr(string var, string descr);
    string get(string var);
    ExpressionBase remove(string var);
    ExpressionBase rename(string oldName, string newName);
    /// <summary>
    /// set uses three untyped optional arguments instead of typed ones, so the compiler does not
    /// check argument types.
    /// </summary>
    void set([Optional] object o1, [Optional] object o2, [Optional] object o3);
    string[] varnames();
    ModelEntity active(bool flag);
    string get_author();
    ModelEntity author(string name);
    string get_comments();
    ModelEntity comments(string comment);
    string dateCreated();
    string dateModified();
    string docMarker([Optional] object o1);
    string help([Optional] object o1);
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
