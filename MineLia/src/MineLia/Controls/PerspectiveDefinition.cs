using System;
using System.Collections.Generic;

namespace MineLia.Controls
{
    /// <summary>
    /// The layout of one perspective, kept by the window per perspective type: its tree of panes
    /// (Data), and for each temporary view where a new instance of it goes - beside a permanent
    /// view of its pane, beside other temporary views of its pane, or at a side of the editor
    /// area.
    /// </summary>
    public class PerspectiveDefinition
    {
        /// <summary>
        /// Where a view pane stands relative to the editor area; the names also stand for the
        /// editor area's sides where views are placed by name.
        /// </summary>
        public enum ViewToEditorPaneRelation
        {
            BEFORE_HORIZONTAL,
            BEFORE_VERTICAL,
            AFTER_HORIZONTAL,
            AFTER_VERTICAL
        }

        public PerspectiveUtil.PerspectiveType Type { get; set; }

        public PerspectiveData Data { get; set; }

        /// <summary>
        /// The temporary views by their tag prefix.
        /// </summary>
        public Dictionary<string, PerspectiveObjectView> TemporaryViews { get; } = new Dictionary<string, PerspectiveObjectView>();

        /// <summary>
        /// Temporary view prefix to the permanent view it is stacked with.
        /// </summary>
        public Dictionary<string, string> SiblingToTemporaryViews { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Temporary view prefix to the other temporary views of its pane, for a pane with no
        /// permanent view.
        /// </summary>
        public Dictionary<string, List<string>> TemporaryViewToUnsiblingedViews { get; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// Temporary view prefix to the side of the editor area its pane stands at.
        /// </summary>
        public Dictionary<string, ViewToEditorPaneRelation> TemporaryViewToRelationToEditor { get; } = new Dictionary<string, ViewToEditorPaneRelation>();

        /// <summary>
        /// The relation a name stands for, or null when the name is not one (but a view's tag).
        /// </summary>
        public static ViewToEditorPaneRelation? GetViewToEditorPaneRelation(string name)
        {
            ViewToEditorPaneRelation relation;
            if (Enum.TryParse(name, false, out relation) && Enum.IsDefined(typeof(ViewToEditorPaneRelation), relation))
            {
                return relation;
            }
            return null;
        }
    }

    /// <summary>
    /// The tree of a perspective's panes.
    /// </summary>
    public class PerspectiveData
    {
        public PerspectiveData(PerspectiveObjectGroupContainer root)
        {
            Root = root;
        }

        public PerspectiveObjectGroupContainer Root { get; private set; }

        public bool IsDocument(string viewID)
        {
            return Root.IsDocument(viewID);
        }

        /// <summary>
        /// The pane a view belongs to: the view pane holding it (a temporary view by its tag
        /// prefix) or the editor area it opens in; null for a view the perspective does not know.
        /// </summary>
        public AbstractPerspectiveObjectGroup GetContainerOfView(string viewID)
        {
            return GetContainerOfView(Root, viewID);
        }

        private static AbstractPerspectiveObjectGroup GetContainerOfView(PerspectiveObjectGroupContainer group, string viewID)
        {
            foreach (AbstractPerspectiveObjectGroup child in group.Children)
            {
                var views = child as PerspectiveObjectViewContainer;
                var editorArea = child as PerspectiveObjectEditorArea;
                var subGroup = child as PerspectiveObjectGroupContainer;
                if (views != null && views.Children.Exists(v => v.ViewTag == viewID || (v.Temporary && viewID.StartsWith(v.ViewTag))))
                {
                    return views;
                }
                if (editorArea != null && editorArea.IsDocument(viewID))
                {
                    return editorArea;
                }
                if (subGroup != null)
                {
                    AbstractPerspectiveObjectGroup found = GetContainerOfView(subGroup, viewID);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }
}
