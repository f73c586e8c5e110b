/*
 * Declares a dual COM interface for the root of the result tree. It creates, looks up, duplicates,
 * removes and moves result features by tag, and returns the sub-lists for datasets, exports,
 * numerical features, reports and tables plus the single param object. The shared entity block
 * sits between those members and move.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// GUID and member order together form the contract with compiled COM clients.
    /// </summary>
    [Guid("d8b5f321-519f-424a-924e-b40ebbaea09d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]     public interface Results {
            void clear();
            /// <summary>
            /// create takes up to two optional arguments of any type and returns ResultFeature.
            /// </summary>
            ResultFeature create([Optional]object o1, [Optional]object o2);
            /// <summary>
            /// Each sub-list member pairs with a get_ form that takes a tag and returns one element
            /// of that list, as do export, numerical, report and table.
            /// </summary>
            DatasetFeatureList dataset();
            DatasetFeature get_dataset(string tag);
            ResultFeature duplicate(string newTag, string tag);
            ExportFeatureList export();
            ExportFeature get_export(string tag);
            ResultFeature get(string tag);
            NumericalFeatureList numerical();
            NumericalFeature get_numerical(string tag);
            /// <summary>
            /// param takes no tag and returns a single ResultParam.
            /// </summary>
            ResultParam param();
            void remove(string tag);
            ReportFeatureList report();
            ReportFeature get_report(string tag);
            int size();
            TableFeatureList table();
            TableFeature get_table(string tag);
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
            /// move sits after the shared block as the last slot.
            /// </summary>
            void move(string tag, int newPosition);
    }
}
