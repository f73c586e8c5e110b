/*
 * Declares a dual COM interface for an expression entity whose members load and save files, read
 * and edit named variables with descriptions, and expose the shared entity metadata. The
 * variable-editing members repeat those of ExpressionBase and return that interface, so chained
 * edits continue through ExpressionBase rather than Expr.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
[Guid("cfc8d979-5f7a-4034-9665-a1f99a222f62"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface Expr
{
    void loadFile([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
    /// <summary>
    /// saveFile takes up to six untyped optional arguments, so callers may leave out trailing ones.
    /// </summary>
    void saveFile([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4, [Optional] object o5, [Optional] object o6);
    XDLocalSelection selection();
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
    ExpressionBase clear();
    string get_descr(string var);
    ExpressionBase descr(string var, string descr);
    string get(string var);
    ExpressionBase remove(string var);
    ExpressionBase rename(string oldName, string newName);
    /// <summary>
    /// set takes up to three untyped optional arguments rather than typed ones, so the compiler
    /// does not check the argument types.
    /// </summary>
    void set([Optional] object o1, [Optional] object o2, [Optional] object o3);
    string[] varnames();
}

}
