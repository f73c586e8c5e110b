/*
 * Declares the COM dual interface for a Weak entity. It holds three string-array values, read
 * through get_weak, get_intRule and get_xdIntRule, and a condition string read through
 * get_condition. Each value has a setter that returns Weak, so edits can be chained on the
 * returned object. selection() returns an XDLocalSelection rather than the LocalSelection used by
 * the view and table interfaces.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("f740197d-2eed-4986-bdad-baeb8c9bf4df"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Weak
    {
        string get_condition();

        FenteVo.Weak condition(string condition);

        string[] get_intRule();

        /// <summary>
        /// intRule, weak and xdIntRule each take two optional VARIANTs while their getters return
        /// string[], so the parameter type does not restrict what a caller sends; any marshalable
        /// value fits in a VARIANT.
        /// </summary>
        FenteVo.Weak intRule([Optional] object o1, [Optional] object o2);

        FenteVo.XDLocalSelection selection();

        string[] get_weak();

        FenteVo.Weak weak([Optional] object o1, [Optional] object o2);

        string[] get_xdIntRule();

        FenteVo.Weak xdIntRule([Optional] object o1, [Optional] object o2);

        FenteVo.ModelEntity active(bool flag);

        string get_author();

        FenteVo.ModelEntity author(string name);

        string get_comments();

        FenteVo.ModelEntity comments(string comment);

        string dateCreated();

        string dateModified();

        string docMarker([Optional] object o1);

        string help([Optional] object o1);

        string icon();

        bool isActive();

        string get_label();

        FenteVo.ModelEntity label(string label);

        string lastModifiedBy();

        string get_model();

        FenteVo.ModelEntity model(string modelTag);

        string get_name();

        FenteVo.ModelEntity name(string arg0);

        FenteVo.ModelEntity resetAuthor(string name);

        string scope();

        string get_tag();

        FenteVo.ModelEntity tag(string tag);

        long timeCreated();

        long timeModified();

        string get_version();

        FenteVo.ModelEntity version(string version);

        string ToString();

        int GetHashCode();

        bool Equals(object obj);

        FenteVo.PrimitiveModelEntity getContainer();

        string getDisplayString();
    }
}
