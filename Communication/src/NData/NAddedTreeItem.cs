/*
 * Defines a tree node's data, with child nodes nested in Children, and a subclass that adds a
 * Parent string and an integer Position.
 */
namespace Rennetor.NData {

    public class NTreeItem {
        public string Tag { get; set; }
        public NTreeLabel Label { get; set; }
        public NIcon Icon { get; set; }
        public string ToolTip { get; set; }
        public bool Expanded { get; set; }
        public System.Collections.Generic.List<NTreeItem> Children { get; set; }

        public bool Unloaded { get; set; }
        public bool Removable { get; set; }

        /// <summary>
        /// Children starts as an empty list, so a leaf node has zero children rather than null.
        /// </summary>
        public NTreeItem() {
            Children = new System.Collections.Generic.List<NTreeItem>();
        }
    }

    /// <summary>
    /// Class representing tree item added in information from tree delta. 
    /// </summary>
    public class NAddedTreeItem : NTreeItem {
        public string Parent { get; set; }
        public int Position { get; set; }
    }
}
