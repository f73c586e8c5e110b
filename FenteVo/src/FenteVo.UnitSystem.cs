/*
 * Declares the COM dual interface for a unit system that groups units into three UnitList
 * collections: base, derived and additional. Each group has a member that returns the whole list
 * and a get_ form that returns a single Unit by name. The shared entity metadata members follow.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("bbba7758-130c-4fca-94d5-a72e6146a6fd")]
    public interface UnitSystem
    {
        /// <summary>
        /// The list accessor and the named get_ accessor are separate vtable slots. The named form
        /// returns a Unit directly instead of going through UnitList.get.
        /// </summary>
        FenteVo.UnitList additionalUnit();

        FenteVo.Unit get_additionalUnit(string name);

        FenteVo.UnitList baseUnit();

        FenteVo.Unit get_baseUnit(string name);

        FenteVo.UnitList derivedUnit();

        FenteVo.Unit get_derivedUnit(string name);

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
