/*
 * Declares a dual COM interface for an entity selection tied to a mesh. It reads and sets the
 * owning mesh tag, a named selection and a remaining flag, and it adds, removes or sets entity
 * numbers. It also reports the input and interior entities and the dimensions, switches between
 * geometric, global and inherited modes, and ends with the shared entity metadata.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid and the member order fix how COM clients bind, so both stay as they are.
    /// </summary>
    [Guid("af774aa4-eaf9-4ec8-bb90-243457043d3e"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MeshSelection
    {
        /// <summary>
        /// Setters such as mesh and named return selection objects, while the matching get_ members
        /// read the stored tag back as a string.
        /// </summary>
        bool isRemaining();
        string get_mesh();
        MeshSelection mesh(string tag);
        void remaining();
        string get_named();
        LocalSelection named(string selTag);
        /// <summary>
        /// Entity arrays go by ref, so they marshal both ways and the callee may replace them.
        /// </summary>
        Selection add(ref int[] entities);
        Selection all();
        Selection allGeom();
        Selection allVoids();
        /// <summary>
        /// Optional object arguments let one call accept differing arguments; the implementation
        /// checks which were passed.
        /// </summary>
        int[] entities([Optional] object o1, [Optional] object o2);
        string get_geom();
        Selection geom([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        Selection global();
        Selection inherit(bool flag);
        int inputDimension();
        int[] inputEntities();
        int[] interiorEntities([Optional] object o1);
        bool isGeom();
        bool isGlobal();
        bool isInheriting();
        Selection remove(ref int[] entities);
        void set(ref int[] entities);
        int[] dimension();
        string[] objects();
        /// <summary>
        /// The ModelEntity members are repeated here because inherited interface members are not
        /// exposed through COM.
        /// </summary>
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
