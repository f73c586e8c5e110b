using System;
using System.Collections.Generic;

namespace MineLia.Controls
{
    /// <summary>
    /// A view of a perspective and how it is shown: as a dockable view or a document, where it
    /// floats, whether it opens with the desktop. A temporary view stands for all views whose tag
    /// starts with its own (plot windows, for example).
    /// </summary>
    public class PerspectiveObjectView : PerspectiveObject
    {
        public enum Floating
        {
            NEVER,
            ALWAYS
        }

        public bool Detachable { get; set; }
        public string DefaultFloating { get; set; }
        public bool CanAutoHide { get; set; }
        public bool ShowTitle { get; set; }
        public bool Persistent { get; set; }
        public bool AlwaysOpenOnServer { get; set; }
        public bool Optional { get; set; }
        public bool Temporary { get; set; }
        public bool ShowAtStartup { get; set; }
        public string ContentType { get; set; }
        public string StyleTag { get; set; }

        /// <summary>
        /// The name is matched ignoring case; no name means NEVER.
        /// </summary>
        public Floating GetDefaultFloating()
        {
            return string.IsNullOrEmpty(DefaultFloating) ? Floating.NEVER : (Floating)Enum.Parse(typeof(Floating), DefaultFloating, true);
        }
    }

    /// <summary>
    /// A pane of dockable views, shown as tabs.
    /// </summary>
    public class PerspectiveObjectViewContainer : AbstractPerspectiveObjectGroup
    {
        public bool IsStandalone { get; set; }
        public List<PerspectiveObjectView> Children { get; } = new List<PerspectiveObjectView>();
    }

    /// <summary>
    /// The editor area: the document pane where the editor views (tags starting with the editor
    /// view's) open, with its singleton views always first.
    /// </summary>
    public class PerspectiveObjectEditorArea : AbstractPerspectiveObjectGroup
    {
        public List<PerspectiveObjectView> SingletonViews { get; } = new List<PerspectiveObjectView>();
        public PerspectiveObjectView EditorView { get; set; }

        public override bool IsDocument(string viewIDPrefix)
        {
            return (EditorView != null && viewIDPrefix.StartsWith(EditorView.ViewTag))
                || SingletonViews.Exists(v => v.ViewTag == viewIDPrefix);
        }

        public override bool HasDocumentPane()
        {
            return true;
        }
    }

    /// <summary>
    /// Groups side by side (horizontal) or one above the other (vertical).
    /// </summary>
    public class PerspectiveObjectGroupContainer : AbstractPerspectiveObjectGroup
    {
        public bool Horizontal { get; set; }
        public List<AbstractPerspectiveObjectGroup> Children { get; } = new List<AbstractPerspectiveObjectGroup>();

        public override bool IsDocument(string viewIDPrefix)
        {
            return Children.Exists(c => c.IsDocument(viewIDPrefix));
        }

        public override bool HasDocumentPane()
        {
            return Children.Exists(c => c.HasDocumentPane());
        }
    }
}
