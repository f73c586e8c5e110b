/*
 * Declares a dual COM interface for an element feature that holds a string value and can reach
 * nested ElemFeature items either by name or by integer position. field() and pos() both return
 * ElemFeatureList, and the remaining members cover a selection and entity metadata.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("2c62c1ee-61d9-4d28-8e64-452904c029f8"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ElemFeature
    {
        ElemFeatureList field();
        /// <summary>
        /// get_field looks up by string name, while get_pos takes an int index, so the two lookups
        /// address the nested items differently.
        /// </summary>
        ElemFeature get_field(string name);
        ElemFeatureList pos();
        ElemFeature get_pos(int index);
        void set([Optional] object o1, [Optional] object o2);
        string get_value();
        /// <summary>
        /// value returns ElemFeature, not ModelEntity like the metadata setters, so the caller
        /// stays on this interface.
        /// </summary>
        ElemFeature value(string value);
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
    }
}
