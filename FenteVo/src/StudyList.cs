/*
 * Declares the dual COM interface StudyList, a collection of studies keyed by string tags, with
 * creation, copying, lookup, removal and size operations, followed by the shared model entity
 * members. Every creating, copying and lookup call here returns Study directly, so results need no
 * cast, and the interface declares no move.
 */
namespace FenteVo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM finds this interface by this Guid, and the member order fixes its vtable layout.
    /// </summary>
    [Guid("0742f1e4-0b92-48c1-af17-36a3e0adf8ae")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface StudyList
    {
        /// <summary>
        /// create takes at most one optional argument of any type, fewer than the three accepted by
        /// copy.
        /// </summary>
        Study create([Optional] object o1);
        
        void clear();
        
        Study copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        Study copyTo(string newTag, string tag, string insertAfter);
        
        Study duplicate(string newTag, string tag);
        
        Study duplicateTo(string newTag, string tag, string insertAfter);
        
        /// <summary>
        /// get returns Study, so its result can be used for Study calls immediately.
        /// </summary>
        Study get(string tag);
        
        int index(string tag);
        
        void remove(string tag);
        
        int size();
        
        /// <summary>
        /// tags returns the current tags, and uniquetag takes a tag and returns a string.
        /// </summary>
        string[] tags();
        
        string uniquetag(string tag);
        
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
