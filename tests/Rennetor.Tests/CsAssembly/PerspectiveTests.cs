/*
 * Builds the tree of groups and views that a server perspective arrives as, and passes it through
 * PerspectiveFactory. The tests then read what the resulting PerspectiveDefinition and its
 * PerspectiveData derive from it. This covers the perspective type, each temporary view's
 * placement beside a sibling pane or relative to the editor area, which views count as documents,
 * and the container found for a view's instance name.
 */
extern alias desktop;
using System.Collections.Generic;
using desktop::IxteTia.ControlsImpl;
using MineLia.Controls;
using Rennetor.NData;
using Xunit;

namespace Rennetor.Tests.Desktop
{
    /// <summary>
    /// A perspective the server sends becomes the desktop's definition of it: its panes, which
    /// views are documents, and where a new instance of each temporary view goes.
    /// </summary>
    public class PerspectiveTests
    {
        /// <summary>
        /// Shortcut for a view leaf: only its tag and whether new instances of it are temporary.
        /// </summary>
        private static NPerspectiveObjectView View(string tag, bool temporary)
        {
            return new NPerspectiveObjectView { ViewTag = tag, Temporary = temporary };
        }

        /// <summary>
        /// Tree used by every test: a horizontal root holding a left container (modeltree,
        /// temporary plot) and a vertical group. That group holds the editor area and a below
        /// container of two temporary views (table, graphics) with relative size 0.3.
        /// </summary>
        private static PerspectiveDefinition Definition()
        {
            var left = new NPerspectiveObjectViewContainer { ViewTag = "left" };
            left.Children.AddRange(new[] { View("modeltree", false), View("plot", true) });
            var editor = new NPerspectiveObjectEditorArea { ViewTag = "editor", EditorView = View("application_editor_view", false) };
            editor.SingletonViews.Add(View("application_builder_home", false));
            var below = new NPerspectiveObjectViewContainer { ViewTag = "below", RelativeSize = new[] { 0.3 } };
            below.Children.AddRange(new[] { View("table", true), View("graphics", true) });
            var right = new NPerspectiveObjectGroupContainer { ViewTag = "right", Orientation = "VERTICAL" };
            right.Children.AddRange(new NAbstractPerspectiveObjectGroup[] { editor, below });
            var perspective = new NPerspective { PerspectiveID = "Model_Builder", Orientation = "HORIZONTAL" };
            perspective.Children.AddRange(new NAbstractPerspectiveObjectGroup[] { left, right });
            // The PerspectiveID "Model_Builder" is what the type asserted as model_builder comes
            // from.
            return PerspectiveFactory.createPerspectiveDefinition(perspective);
        }

        [Fact]
        public void TemporaryViewsGoBesideTheirPaneOrTheEditorArea()
        {
            PerspectiveDefinition definition = Definition();

            Assert.Equal(PerspectiveUtil.PerspectiveType.model_builder, definition.Type);
            // Temporary views are listed in tree order: plot from the left pane, then table and
            // graphics from the below pane.
            Assert.Equal(new[] { "plot", "table", "graphics" }, definition.TemporaryViews.Keys);
            // plot shares its pane with the non-temporary modeltree, so a new plot is placed
            // beside modeltree.
            Assert.Equal("modeltree", definition.SiblingToTemporaryViews["plot"]);
            // table's pane holds only temporary views, so it has no sibling to go beside and only
            // graphics is listed with it. Its pane follows the editor area inside the vertical
            // group, which gives AFTER_VERTICAL.
            Assert.Equal(new List<string> { "graphics" }, definition.TemporaryViewToUnsiblingedViews["table"]);
            Assert.Equal(PerspectiveDefinition.ViewToEditorPaneRelation.AFTER_VERTICAL, definition.TemporaryViewToRelationToEditor["table"]);
            // A temporary view that has a sibling gets no relation to the editor.
            Assert.False(definition.TemporaryViewToRelationToEditor.ContainsKey("plot"));
        }

        [Fact]
        public void EditorsAreDocumentsAndViewsFindTheirPane()
        {
            PerspectiveData data = Definition().Data;

            // Instance names such as application_editor_view_form1 extend the editor view's tag
            // and still count as documents; the editor area's singleton views count too.
            Assert.True(data.IsDocument("application_editor_view_form1"));
            Assert.True(data.IsDocument("application_builder_home"));
            Assert.False(data.IsDocument("modeltree"));
            // An instance name such as plot3 resolves to the pane holding the view whose tag it
            // extends, here the left container.
            Assert.Equal("left", data.GetContainerOfView("plot3").ViewTag);
            Assert.Equal(0.3, data.GetContainerOfView("graphics1").RelativeSize[0]);
            Assert.IsType<PerspectiveObjectEditorArea>(data.GetContainerOfView("application_editor_view_m"));
            // A name that matches no view gives null rather than an exception.
            Assert.Null(data.GetContainerOfView("unknown"));
        }

        [Fact]
        public void OnlyEditorAreaSidesAreRelations()
        {
            // Only the names of the relation's members parse; any other text, such as a view tag,
            // gives null.
            Assert.Equal(PerspectiveDefinition.ViewToEditorPaneRelation.BEFORE_HORIZONTAL, PerspectiveDefinition.GetViewToEditorPaneRelation("BEFORE_HORIZONTAL"));
            Assert.Null(PerspectiveDefinition.GetViewToEditorPaneRelation("modeltree"));
        }
    }
}
