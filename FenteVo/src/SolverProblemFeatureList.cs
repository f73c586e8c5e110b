/*
 * Declares the dual COM interface SolverProblemFeatureList, which has SolverFeatureList's members
 * in the same order with errorNames and warningNames added at the front. Because of those two
 * added methods, every other member sits two vtable slots later than in SolverFeatureList, so an
 * early-bound client built against one layout cannot call through the other. Lookups and copies
 * return PropFeature, and create returns SolverFeature.
 */
namespace FenteVo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM identifies this list interface by this Guid. Its slots follow declaration order, so the
    /// position of the two name methods at the front is part of the binary contract.
    /// </summary>
    [Guid("279e0e57-914a-49c0-938b-8485366861df")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SolverProblemFeatureList
    {
        /// <summary>
        /// errorNames and warningNames return string arrays, like problemNames further down, and
        /// take no arguments.
        /// </summary>
        string[] errorNames();
        
        string[] warningNames();
        
        /// <summary>
        /// create returns SolverFeature, not SolverProblemFeature, so reaching problem-feature
        /// members on a new item needs a separate cast.
        /// </summary>
        SolverFeature create(string tag, string type);
        
        string[] problemNames();
        
        void clear();
        
        PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        PropFeature copyTo(string newTag, string tag, string insertAfter);
        
        PropFeature duplicate(string newTag, string tag);
        
        PropFeature duplicateTo(string newTag, string tag, string insertAfter);
        
        /// <summary>
        /// get returns PropFeature, so a caller wanting solver members must cast the result.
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
        /// move is last here as in the other feature lists, two slots further down than its
        /// counterpart in SolverFeatureList.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
