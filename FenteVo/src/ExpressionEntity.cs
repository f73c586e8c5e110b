/*
 * Declares a dual COM interface that joins a local selection with the variable-editing members of
 * ExpressionBase and the shared entity metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
/// <summary>
/// Declaring the same members as ExpressionBase does not make this interface convertible to it,
/// because C# treats the two as unrelated types, so an object must implement both to be cast to
/// each.
/// </summary>
[Guid("5771bdfc-d520-4a62-a9be-901137b6dc5f"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ExpressionEntity
{
    /// <summary>
    /// selection returns LocalSelection here, while Expr declares the same member returning
    /// XDLocalSelection.
    /// </summary>
    LocalSelection selection();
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
    void set([Optional] object o1, [Optional] object o2, [Optional] object o3);
    string[] varnames();
  
}
}
