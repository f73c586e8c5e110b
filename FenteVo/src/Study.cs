/*
 * Declares the dual COM interface Study, with calls to run it in several ways, manage its
 * features, generate or show automatic solver sequences by type, read the last computation time
 * and control whether solutions are stored. The shared model entity members follow. create returns
 * StudyFeature, so features built here are used through that interface.
 */
namespace FenteVo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM finds this interface by its Guid, and the declaration order sets its dual-interface
    /// slots.
    /// </summary>
    [Guid("e0135f7d-cbfa-4ad0-a40d-d74c3811cedc")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Study
    {
        /// <summary>
        /// continueRun, run and runNoGen are separate parameterless calls that return nothing, so
        /// any outcome has to be read through other members.
        /// </summary>
        void continueRun();
        
        StudyFeature create(string tag, string type);
        
        /// <summary>
        /// createAutoSequences, getSolverSequences and showAutoSequences all take the same type
        /// string. getSolverSequences returns names as a string array.
        /// </summary>
        void createAutoSequences(string type);
        
        StudyFeatureList feature();
        
        StudyFeature get_feature(string study);
        
        /// <summary>
        /// getLastComputationTime returns a long, while get_getLastComputationTime takes a format
        /// string and returns text.
        /// </summary>
        long getLastComputationTime();
        
        string get_getLastComputationTime(string format);
        
        string[] getSolverSequences(string type);
        
        /// <summary>
        /// isStoreSolution and setStoreSolution form a bool reader and writer pair.
        /// </summary>
        bool isStoreSolution();
        
        void run();
        
        void runNoGen();
        
        void setStoreSolution(bool store);
        
        void showAutoSequences(string type);
        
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
