/*
 * Declares a COM dual interface for a model whose controls, outputs, parameters, states,
 * internals, matrices, vectors and metadata are listed by name as string arrays. Values,
 * descriptions and ranges are read back as strings, and controls, outputs, parameters and states
 * are set from string values. Only controls and outputs can be renamed. Every value crosses this
 * interface as a string, so numbers must be converted to and from text on each side.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("f7341608-1c5c-42a8-916a-212f41c817f8")]
    public interface ReducedModel
    {
        string[] getControls();

        /// <summary>
        /// names is passed by ref, so any change the implementation makes to the array is
        /// marshalled back to the caller, separately from the string array the method returns.
        /// getValues below follows the same pattern.
        /// </summary>
        string[] getDescriptions(ref string[] names);

        string[] getInternals();

        string[] getMatrices();

        string[] getMetadata();

        /// <summary>
        /// get_getMetadata takes one name and returns a single string, while getMetadata takes
        /// nothing and returns a string array.
        /// </summary>
        string get_getMetadata(string name);

        string[] getOutputs();

        string[] getParameters();

        /// <summary>
        /// getRange returns a string array for one name, so any bounds come back as text.
        /// </summary>
        string[] getRange(string name);

        string[] getStates();

        string[] getValues(ref string[] names);

        string[] getVectors();

        void renameControl(string currentName, string newName);

        void renameOutput(string currentName, string newName);

        /// <summary>
        /// The four setters take the value as a string and return void, so they cannot be chained.
        /// A rejected value can only be reported as an exception, which reaches COM as a failed
        /// HRESULT.
        /// </summary>
        void setControl(string name, string value);

        void setOutput(string name, string value);

        void setParameter(string name, string value);

        void setState(string name, string value);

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
