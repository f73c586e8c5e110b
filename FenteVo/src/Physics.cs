/*
 * Declares a COM dual interface for a physics node that creates and looks up child features and
 * exposes lists of its fields, properties and feature descriptions. It also reports the node's
 * type, geometry and selection. Each list accessor comes in two forms: the parameterless one
 * returns the whole list object, and the get_ form takes a tag or name and returns one element.
 * Like the other interfaces in this namespace, it repeats the shared metadata members instead of
 * inheriting them.
 */
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("389d86f4-5b73-47e4-8a8c-4f6dde19001f"),InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Physics
    {
        /// <summary>
        /// create takes up to three optional object arguments and returns the new PhysicsFeature,
        /// so a caller can configure it without a second lookup.
        /// </summary>
        PhysicsFeature create([Optional] object o1, [Optional] object o2, [Optional] object o3);

        Diagram diagram();

        PhysicsFeatureList feature();

        PhysicsFeature get_feature(string tag);

        FeatureInfoList featureInfo();

        FeatureInfo get_featureInfo(string tag);

        PhysicsFieldList field();

        PhysicsField get_field(string field);

        string geom();

        string getType();

        PhysicsPropList prop();

        PhysicsProp get_prop(string propname);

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
