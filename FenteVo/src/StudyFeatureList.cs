/*
 * Declares the dual COM interface StudyFeatureList, a collection of study features keyed by string
 * tags, with creation, copying, lookup, removal, size and reordering, plus the shared model entity
 * members. create returns StudyFeature, but get and the copy and duplicate calls return
 * PropFeature, so a feature found by tag needs a cast before StudyFeature members can be used.
 */
namespace FenteVo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This Guid is the identity COM uses for the interface, and declaration order defines its
    /// slots.
    /// </summary>
    [Guid("081b368c-fe13-443e-a686-5074e41effa8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface StudyFeatureList
    {
        /// <summary>
        /// create takes a tag and a type string and returns the typed StudyFeature.
        /// </summary>
        StudyFeature create(string tag, string type);
        
        void clear();
        
        /// <summary>
        /// copy takes up to three optional objects, while copyTo and duplicateTo name newTag, tag
        /// and insertAfter explicitly.
        /// </summary>
        PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        PropFeature copyTo(string newTag, string tag, string insertAfter);
        
        PropFeature duplicate(string newTag, string tag);
        
        PropFeature duplicateTo(string newTag, string tag, string insertAfter);
        
        /// <summary>
        /// get returns PropFeature, not StudyFeature.
        /// </summary>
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
        /// move is declared last, after the shared block, so it occupies the final vtable slot.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
