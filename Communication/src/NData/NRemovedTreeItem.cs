namespace Rennetor.NData {
    /// <summary>
    /// Class representing data about deleted tree items from the tree delta.
    /// </summary>
    public class NRemovedTreeItem {
        /// <summary>
        /// Parent and Position locate the removed item by its place under its parent.
        /// </summary>
        public string Parent { get; set; }
        public int Position { get; set; }
    }
}
