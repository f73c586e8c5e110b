/*
 * Declares a dual COM interface for named variables. It evaluates values, including complex ones,
 * and their units, loads and saves them through optional-argument file members, and provides get,
 * set, rename, describe and remove. The shared entity block follows.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// Clients bind to this GUID and to the member order below.
    /// </summary>
    [Guid("fb8a987b-bdc9-40b6-afcf-535edd176d1a")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface ResultParam {
            /// <summary>
            /// evaluate returns one double from up to two optional arguments. evaluateComplex takes
            /// the same arguments and returns a double array.
            /// </summary>
            double evaluate([Optional]object o1, [Optional]object o2);
            double[] evaluateComplex([Optional]object o1, [Optional]object o2);
            string evaluateUnit(string name);
            /// <summary>
            /// loadFile accepts up to four optional arguments and saveFile up to six. Both are
            /// void, so failures can only surface as exceptions.
            /// </summary>
            void loadFile([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
            void saveFile([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4, [Optional]object o5, [Optional]object o6);
            /// <summary>
            /// clear, descr, remove and rename return ExpressionBase, while get and get_descr
            /// return strings.
            /// </summary>
            ExpressionBase clear();
            string get_descr(string var);
            ExpressionBase descr(string var, string descr);
            string get(string var);
            ExpressionBase remove(string var);
            ExpressionBase rename(string oldName, string newName);
            /// <summary>
            /// set takes up to three optional arguments of any type. Values come back through get
            /// as strings, and varnames returns the names.
            /// </summary>
            void set([Optional]object o1, [Optional]object o2, [Optional]object o3);
            string[] varnames();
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
}
