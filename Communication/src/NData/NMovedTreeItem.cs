namespace Rennetor.NData {

    /// <summary>
    /// Class representing data about moved tree items from the tree delta.
    /// </summary>
    public class NMovedTreeItem {
        public string Parent { get; set; }
        public int OldPosition { get; set; }
        public int NewPosition { get; set; }
    }
}
