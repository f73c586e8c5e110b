/*
 * Declares two dual COM interfaces: a feature with nested features, typed property accessors,
 * selections and run, and a tag-keyed list of such features. Both end with the shared entity
 * block, which is declared again rather than inherited, so a change to it has to be repeated in
 * each interface.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// This is the interface identity used by early-bound clients. Member order here fixes the
    /// vtable slot layout, so new members belong at the end.
    /// </summary>
    [Guid("e04ef9bd-c2e3-49af-b39e-819a8a1710be")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface ReportFeature {
            /// <summary>
            /// Returns ReportFeature, while the property members further down return PropFeature. A
            /// chain of calls therefore changes type after the first property call.
            /// </summary>
            ReportFeature create(string tag, string type);
            ReportFeatureList feature();
            /// <summary>
            /// get_feature takes a tag and returns one ReportFeature. The parameterless feature
            /// above returns the whole ReportFeatureList instead.
            /// </summary>
            ReportFeature get_feature(string tag);
            void run();
            string[] getAllowedPropertyValues(string name);
            bool getBoolean(string name);
            bool[] getBooleanArray(string name);
            /// <summary>
            /// Returns a two-dimensional rectangular array, not a jagged one. Through COM it
            /// crosses as a two-dimensional SAFEARRAY.
            /// </summary>
            bool[,] getBooleanMatrix(string name);
            double getDouble(string name);
            double[] getDoubleArray(string name);
            double[,] getDoubleMatrix(string name);
            /// <summary>
            /// Pairs with getEntryKeys: both take the same property name, and this one adds a key
            /// to look up among those entries.
            /// </summary>
            int getEntryKeyIndex(string name, string key);
            string[] getEntryKeys(string name);
            int getInt(string name);
            int[] getIntArray(string name);
            int[,] getIntMatrix(string name);
            /// <summary>
            /// Takes up to three optional arguments of any type in place of a fixed signature,
            /// unlike the other getters, which take only a name.
            /// </summary>
            string getString([Optional]object o1, [Optional]object o2, [Optional]object o3);
            string[] getStringArray(string name);
            string[,] getStringMatrix(string name);
            string getType();
            string getValueType(string name);
            bool hasProperty(string name);
            bool hasSelection();
            /// <summary>
            /// Returns PropFeature rather than ReportFeature, as remove, setEntry and setIndex do.
            /// </summary>
            PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
            string[] properties();
            PropFeature remove(string name, int index);
            LocalSelection selection();
            /// <summary>
            /// Returns AbstractSelection by name, whereas the parameterless selection returns
            /// LocalSelection.
            /// </summary>
            AbstractSelection get_selection(string name);
            /// <summary>
            /// Both arguments are optional objects, so one set member accepts values of any type.
            /// setEntry and setIndex below follow the same pattern with three and four slots.
            /// </summary>
            void set([Optional]object o1, [Optional]object o2);
            PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3);
            PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
            ModelEntity active(bool flag);
            string get_author();
            ModelEntity author(string name);
            string get_comments();
            ModelEntity comments(string comment);
            string dateCreated();
            string dateModified();
            string docMarker([Optional]object o1);
            string help([Optional]object o1);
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
    /// <summary>
    /// The list interface has its own GUID, independent of the element interface above.
    /// </summary>
    [Guid("2f8b4b17-a397-4aec-8c82-d85407ecc6da")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface ReportFeatureList {
            /// <summary>
            /// create returns ReportFeature, but copy, duplicate and get return PropFeature. The
            /// ReportFeature members are therefore not reachable through the type that get returns
            /// without a conversion.
            /// </summary>
            ReportFeature create(string tag, string type);
            void clear();
            PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
            PropFeature copyTo(string newTag, string tag, string insertAfter);
            PropFeature duplicate(string newTag, string tag);
            PropFeature duplicateTo(string newTag, string tag, string insertAfter);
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
            string docMarker([Optional]object o1);
            string help([Optional]object o1);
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
            /// move is the last slot, after the shared block. Keeping additions at the end leaves
            /// the earlier slot positions unchanged.
            /// </summary>
            void move(string tag, int newPosition);
    }
}
