/*
 * Declares the COM dual interface for one unit definition: a symbol, aliases, a quantity, a scale,
 * an offset, and a definition given as an array of unit names with an array of powers. dimension()
 * reports an int array. Each get_ member reads a current value, and each matching setter returns
 * Unit, so further calls can be chained on the returned object. The shared entity metadata members
 * follow.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("77856c75-d520-4104-9d9c-8292e9907d42"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Unit
    {
        string[] get_aliases();

        FenteVo.Unit aliases(ref string[] aliases);

        /// <summary>
        /// Both arrays are passed by reference, so the callee may replace either one in the
        /// caller's variables.
        /// </summary>
        FenteVo.Unit definition(ref string[] units, ref int[] powers);

        int[] dimension();

        double get_offset();

        /// <summary>
        /// offset and scale are plain doubles, and no range is checked on the managed side.
        /// </summary>
        FenteVo.Unit offset(double offset);

        string get_quantity();

        FenteVo.Unit quantity(string quantity);

        double get_scale();

        FenteVo.Unit scale(double scale);

        string get_symbol();

        FenteVo.Unit symbol(string symbol);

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
