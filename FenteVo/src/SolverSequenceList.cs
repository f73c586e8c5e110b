/*
 * Declares the dual COM interface SolverSequenceList, a collection of solver sequences keyed by
 * string tags. It offers a parameterless run over the list alongside creation, copying, lookup,
 * removal and size operations, followed by the shared model entity block. Unlike the feature
 * lists, its create, copy, duplicate and get calls return SolverSequence directly, and it declares
 * no move.
 */
namespace FenteVo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This Guid identifies the interface to COM, and its member order fixes the vtable layout.
    /// </summary>
    [Guid("ee2cf1a8-f853-4b4b-8e75-5fd1f9b5b24f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SolverSequenceList
    {
        /// <summary>
        /// create and copy each take up to three optional object arguments, so the compiler checks
        /// neither how many nor what kind.
        /// </summary>
        SolverSequence create([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        /// <summary>
        /// run takes no argument, unlike SolverSequence.run, which accepts one optional argument.
        /// </summary>
        void run();
        
        void clear();
        
        SolverSequence copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        SolverSequence copyTo(string newTag, string tag, string insertAfter);
        
        SolverSequence duplicate(string newTag, string tag);
        
        SolverSequence duplicateTo(string newTag, string tag, string insertAfter);
        
        /// <summary>
        /// get returns SolverSequence, so no cast is needed before calling sequence members on the
        /// result.
        /// </summary>
        SolverSequence get(string tag);
        
        int index(string tag);
        
        void remove(string tag);
        
        int size();
        
        /// <summary>
        /// tags returns the current tags as a string array. uniquetag takes a tag and returns a
        /// string.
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
