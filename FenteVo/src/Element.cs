/*
 * Declares a dual COM interface for an element that declares every ElemFeature member plus two
 * extra ElemFeatureList accessors, geomdim and src. The named lookups for those accessors take a
 * string prefix. Because Element does not inherit ElemFeature in C#, code that expects an
 * ElemFeature cannot accept an Element without a separate wrapper or cast on the COM object.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("16f2a782-5444-4892-bd87-f1c2dc0b5b65"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Element
    {
        /// <summary>
        /// geomdim and src both return ElemFeatureList, and get_geomdim and get_src each take a
        /// string prefix.
        /// </summary>
        ElemFeatureList geomdim();
        ElemFeature get_geomdim(string prefix);
        ElemFeatureList src();
        ElemFeature get_src(string prefix);
        ElemFeatureList field();
        ElemFeature get_field(string name);
        ElemFeatureList pos();
        /// <summary>
        /// get_pos takes an int index, while get_field and get_src take strings.
        /// </summary>
        ElemFeature get_pos(int index);
        void set([Optional] object o1, [Optional] object o2);
        string get_value();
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
