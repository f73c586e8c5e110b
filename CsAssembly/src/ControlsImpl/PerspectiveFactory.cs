/*
 * Converts a server perspective into a PerspectiveDefinition by copying its group tree
 * recursively, then walks the copied tree to fill the definition's temporary-view maps.
 * createPerspectiveDefinition builds the whole tree before AddTemporaryViews runs, because that
 * method reads only the copied groups. Groups are told apart by type: anything that is neither a
 * view container nor an editor area is treated as a group container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineLia.Controls;
using Rennetor.NData;

namespace IxteTia.ControlsImpl
{
    /// <summary>
    /// Turns a perspective the server sends into the desktop's definition of it: its pane tree and
    /// where each temporary view goes.
    /// </summary>
    public static class PerspectiveFactory
    {
        public static PerspectiveDefinition createPerspectiveDefinition(NPerspective nPerspective)
        {
            // Only the orientation is taken for the root; it gets no view tag or size.
            var root = new PerspectiveObjectGroupContainer { Horizontal = IsHorizontal(nPerspective.Orientation) };
            foreach (NAbstractPerspectiveObjectGroup child in nPerspective.Children)
            {
                root.Children.Add(CreateGroup(child));
            }
            var definition = new PerspectiveDefinition
            {
                Type = PerspectiveUtil.String2Type(nPerspective.PerspectiveID),
                Data = new PerspectiveData(root)
            };
            AddTemporaryViews(definition, root);
            return definition;
        }

        private static bool IsHorizontal(string orientation)
        {
            // Any other orientation, in any letter case, and a null one too, means vertical.
            return "HORIZONTAL".Equals(orientation, StringComparison.OrdinalIgnoreCase);
        }

        private static AbstractPerspectiveObjectGroup CreateGroup(NAbstractPerspectiveObjectGroup nGroup)
        {
            AbstractPerspectiveObjectGroup group;
            if (nGroup is NPerspectiveObjectViewContainer)
            {
                var nViews = (NPerspectiveObjectViewContainer)nGroup;
                var views = new PerspectiveObjectViewContainer { IsStandalone = nViews.IsStandalone };
                views.Children.AddRange(nViews.Children.Select(CreateView));
                group = views;
            }
            else if (nGroup is NPerspectiveObjectEditorArea)
            {
                var nArea = (NPerspectiveObjectEditorArea)nGroup;
                // An editor area without an editor view keeps null rather than an empty view.
                var area = new PerspectiveObjectEditorArea { EditorView = nArea.EditorView == null ? null : CreateView(nArea.EditorView) };
                area.SingletonViews.AddRange(nArea.SingletonViews.Select(CreateView));
                group = area;
            }
            else
            {
                var nContainer = (NPerspectiveObjectGroupContainer)nGroup;
                var container = new PerspectiveObjectGroupContainer { Horizontal = IsHorizontal(nContainer.Orientation) };
                container.Children.AddRange(nContainer.Children.Select(CreateGroup));
                group = container;
            }
            // These fields are copied for all three kinds after the branch, so each group keeps
            // the server's view tag and sizes.
            group.ViewTag = nGroup.ViewTag;
            group.RelativeSize = nGroup.RelativeSize;
            group.AbsoluteSize = nGroup.AbsoluteSize;
            return group;
        }

        private static PerspectiveObjectView CreateView(NPerspectiveObjectView nView)
        {
            // Copies the view's flags field by field; none of them is derived.
            return new PerspectiveObjectView
            {
                ViewTag = nView.ViewTag,
                Detachable = nView.Detachable,
                DefaultFloating = nView.DefaultFloating,
                CanAutoHide = nView.CanAutoHide,
                ShowTitle = nView.ShowTitle,
                Persistent = nView.Persistent,
                AlwaysOpenOnServer = nView.AlwaysOpenOnServer,
                Optional = nView.Optional,
                Temporary = nView.Temporary,
                ShowAtStartup = nView.ShowAtStartup,
                ContentType = nView.ContentType,
                StyleTag = nView.StyleTag
            };
        }

        /// <summary>
        /// A temporary view goes beside the first permanent view of its pane; in a pane of
        /// temporary views only, beside the others of that pane, or else at the side of the
        /// editor area where its pane stands.
        /// </summary>
        private static void AddTemporaryViews(PerspectiveDefinition definition, PerspectiveObjectGroupContainer group)
        {
            // This is the index of the first child for which HasDocumentPane is true, or -1 when
            // there is none. View containers on either side of it are placed relative to it.
            int editorIndex = group.Children.FindIndex(c => c.HasDocumentPane());
            for (int i = 0; i < group.Children.Count; i++)
            {
                var subGroup = group.Children[i] as PerspectiveObjectGroupContainer;
                if (subGroup != null)
                {
                    // Nested containers are handled first, each against its own editor index.
                    AddTemporaryViews(definition, subGroup);
                }
                var views = group.Children[i] as PerspectiveObjectViewContainer;
                if (views == null)
                {
                    continue;
                }
                // For example, a pane [A, t1, t2] where t1 and t2 are temporary maps both t1 and
                // t2 to A as their sibling, and nothing else is recorded for them.
                PerspectiveObjectView permanent = views.Children.FirstOrDefault(v => !v.Temporary);
                foreach (PerspectiveObjectView view in views.Children.Where(v => v.Temporary))
                {
                    // Every temporary view is recorded here, whichever case below applies; a later
                    // view with the same tag replaces an earlier one.
                    definition.TemporaryViews[view.ViewTag] = view;
                    if (permanent != null)
                    {
                        definition.SiblingToTemporaryViews[view.ViewTag] = permanent.ViewTag;
                        continue;
                    }
                    // With no permanent view, the others are the remaining views of the pane, all
                    // of them temporary. A pane holding one lone temporary view gets no entry.
                    List<string> others = views.Children.Where(v => v != view).Select(v => v.ViewTag).ToList();
                    if (others.Count > 0)
                    {
                        definition.TemporaryViewToUnsiblingedViews[view.ViewTag] = others;
                    }
                    if (editorIndex >= 0)
                    {
                        // For example, in a horizontal group [views, editor, views], the first
                        // pane's temporary views get BEFORE_HORIZONTAL and the third pane's get
                        // AFTER_HORIZONTAL; a vertical group yields the VERTICAL pair. Without an
                        // editor in this group, nothing is recorded.
                        bool before = i < editorIndex;
                        definition.TemporaryViewToRelationToEditor[view.ViewTag] = group.Horizontal
                            ? (before ? PerspectiveDefinition.ViewToEditorPaneRelation.BEFORE_HORIZONTAL : PerspectiveDefinition.ViewToEditorPaneRelation.AFTER_HORIZONTAL)
                            : (before ? PerspectiveDefinition.ViewToEditorPaneRelation.BEFORE_VERTICAL : PerspectiveDefinition.ViewToEditorPaneRelation.AFTER_VERTICAL);
                    }
                }
            }
        }
    }
}
