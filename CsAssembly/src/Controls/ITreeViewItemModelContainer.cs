namespace IxteTia.Controls
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Interface that allows algorithms to work with various object of TreeViewItemModel sub-types.
    /// </summary>
    public interface ITreeViewItemModelContainer
    {
        /// <summary>
        /// Parent is the enclosing container, Children are its items, and Position is this
        /// container's place among its siblings.
        /// </summary>
        ITreeViewItemModelContainer Parent { get; }

        ObservableCollection<TreeViewItemModel> Children { get; }

        int Position { get; }
    }

}
