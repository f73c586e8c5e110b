/*
 * Declares the dual COM interface SolverFeatureList, a collection keyed by string tags that offers
 * creation, copying, lookup, removal, size and reordering alongside the shared model entity
 * members. create returns SolverFeature, but get and the copy and duplicate calls return
 * PropFeature, so an item found by tag needs a cast before SolverFeature members can be used on
 * it.
 */
namespace FenteVo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This Guid is what COM matches on. In a dual interface the declaration order fixes the vtable
    /// slots, and move sits in the last slot, after the shared entity block.
    /// </summary>
    [Guid("da44e54e-ff9b-4dc1-a73f-54e1722e7815")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SolverFeatureList
    {
        SolverFeature create(string tag, string type);
        
        string[] problemNames();
        
        void clear();
        
        /// <summary>
        /// copy takes up to three optional object arguments, whereas copyTo, duplicate and
        /// duplicateTo spell out newTag, tag and insertAfter as typed strings.
        /// </summary>
        PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        PropFeature copyTo(string newTag, string tag, string insertAfter);
        
        PropFeature duplicate(string newTag, string tag);
        
        PropFeature duplicateTo(string newTag, string tag, string insertAfter);
        
        PropFeature get(string tag);
        
        int index(string tag);
        
        void remove(string tag);
        
        int size();
        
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
        
        /// <summary>
        /// Because move is declared after the shared block, it holds the final vtable slot, and any
        /// member added before it would shift that slot for early-bound clients.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
