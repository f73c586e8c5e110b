/*
 * Drives a CAD context through the renderer's shared event manager and uses a recording callback
 * to check which host calls each event produces. Renderer.NewContext registers a message handler
 * that does nothing, initializes the context class and builds a context around the recording
 * callback. Renderer.Raise stamps the event type and target onto an event and raises it on the
 * manager singleton. Each test raises its events inside a using block and compares the whole
 * ordered call list after the context is disposed. Raised events reach every listening context, so
 * the tests share one xUnit collection and run one after another.
 */
using System.Collections.Generic;
using Cadcontext;
using MineLia;
using mgdeventapi;
using RallaVik;
using Xunit;

namespace Rennetor.Tests.MineLiaTests
{
    /// <summary>
    /// The CAD host's callback as the desktop calls it, recording each call.
    /// </summary>
    internal class RecordingCadCallback : CadCallback
    {
        /// <summary>
        /// Calls are kept in call order, and the tests compare the whole list, so an extra or
        /// reordered call fails them.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        public override void SetRenderMode(string desktop, int renderMode) { Calls.Add("mode " + renderMode); }
        public override void ChangeSelectionFilter(string desktop, int selectionDimension) { Calls.Add("filter " + selectionDimension); }
        public override void ChangeMouseListener(string desktop, string mouseListenerType) { Calls.Add("mouse " + mouseListenerType); }
        public override void Repaint(string desktop) { Calls.Add("repaint"); }
        /// <summary>
        /// Writes the type, the bracketed ids, flag, changedDomain and clearAll. For example,
        /// "highlight 1 [9] True 3 False" is one call with type 1, part id 9, flag true,
        /// changedDomain 3 and clearAll false.
        /// </summary>
        public override void HighlightSelected(string desktopTag, int type, int[] partIds, bool flag, int changedDomain, bool clearAll = false)
        {
            Calls.Add("highlight " + type + " [" + string.Join(",", partIds) + "] " + flag + " " + changedDomain + " " + clearAll);
        }
    }

    /// <summary>
    /// Answers no messages and ignores registrations; CadServiceProvider.CreateInstance needs a
    /// handler, and these tests only raise events.
    /// </summary>
    internal class RendererMessageHandler : ILocalRendererMessageHandler
    {
        public ILocalRendererMessage GetNextLocalRendererMessage() { return null; }
        public void HandleLocalRendererMessage(ILocalRendererMessage message) { }
        public void RegisterContext3D(string targetAxis, ICanvasContext3DListener context3dListener) { }
        public void DeregisterContext3D(string targetAxis) { }
    }

    /// <summary>
    /// The renderer's events go to every CAD context made so far, so the tests that raise them
    /// run one at a time.
    /// </summary>
    [CollectionDefinition("Renderer events")]
    public class RendererEventsCollection { }

    internal static class Renderer
    {
        /// <summary>
        /// A CAD context as CadMainWindowView.CreateGraphicsContext makes it.
        /// </summary>
        public static CadContext3D NewContext(CadCallback callback)
        {
            // Runs again for every context made, each time with a new handler.
            CadServiceProvider.CreateInstance(new RendererMessageHandler());
            // initContext must return true, otherwise the test fails here before any context
            // exists.
            Assert.True(CadContext3D.initContext(""));
            return new CadContext3D("", "axis", callback);
        }

        /// <summary>
        /// The defaults aim at scene tag "s" as ET_SCENE, which matches the scene the third test
        /// creates and connects; there, the same mark aimed at "other" adds nothing to the expected
        /// list.
        /// </summary>
        public static void Raise(MgdRendererEvent rendererEvent, MgdRendererEventType type, string target = "s", MgdEventTargetType targetType = MgdEventTargetType.ET_SCENE)
        {
            rendererEvent.RendererEventType = type;
            rendererEvent.EventTargetTag = target;
            rendererEvent.EventTargetType = targetType;
            // The manager is reached through GetInstance, so any context listening on it sees this
            // event, not only the one the calling test made.
            MgdRendererEventManager.GetInstance().raise_OnMgdRendererEvent(rendererEvent);
        }
    }

    [Collection("Renderer events")]
    public class CadRenderEventListenerTests
    {
        /// <summary>
        /// Builds a mark event whose mark type is the int 1 cast to MgdMarkType; the third test
        /// also raises one with MT_NONE for comparison.
        /// </summary>
        private static MgdEventMarkParts mark(MgdObjectPartType part, bool flag, bool all, params int[] ids)
        {
            return new MgdEventMarkParts { PartType = part, GetMarkType = (MgdMarkType)1, GetMarkFlag = flag, MarkAll = all, GetPartIds = ids };
        }

        [Fact]
        public void TheConnectedSceneSetsTheRenderMode()
        {
            var callback = new RecordingCadCallback();
            // The context is disposed at the end of this block, before the assertion, so every
            // call made up to disposal is in the list.
            using (Renderer.NewContext(callback))
            {
                Renderer.Raise(new MgdEventCreateScene { SceneTag = "geo", SceneType = MgdSceneType.ST_GEOMETRY }, MgdRendererEventType.RenderCreateScene);
                Renderer.Raise(new MgdEventCreateScene { SceneTag = "imp", SceneType = MgdSceneType.ST_IMPLICIT }, MgdRendererEventType.RenderCreateScene);
                Renderer.Raise(new MgdEventConnectScene { SceneTag = "geo" }, MgdRendererEventType.RenderConnectScene);
                Renderer.Raise(new MgdEventConnectScene { SceneTag = "imp" }, MgdRendererEventType.RenderConnectScene);
                Renderer.Raise(new MgdEventConnectScene { SceneTag = "unknown" }, MgdRendererEventType.RenderConnectScene);
                // The RENDER_MESH change arrives between two connections of the same scene "geo".
                Renderer.Raise(new MgdEventRenderMask { RenderMask = MgdRenderMasks.RENDER_MESH }, MgdRendererEventType.RET_RENDERDATA_MODIFIED);
                Renderer.Raise(new MgdEventConnectScene { SceneTag = "geo" }, MgdRendererEventType.RenderConnectScene);
                // An empty tag is raised as well as the unknown one above, so both odd connections
                // run in this test.
                Renderer.Raise(new MgdEventConnectScene { SceneTag = "" }, MgdRendererEventType.RenderConnectScene);
                Renderer.Raise(new MgdEventMouseManager { ActionType = MgdMouseManagerAction.MMA_ADD_LISTENER }, MgdRendererEventType.RET_MOUSE_LISTENER_ACTION);
            }
            // Expected in order: five mode changes (0, 2, 0, 1, 1), one highlight that clears
            // everything with part -1 and clearAll true, the listener change as "mouse
            // addlistener", then a repaint.
            Assert.Equal(new[] { "mode 0", "mode 2", "mode 0", "mode 1", "mode 1", "highlight 0 [-1] False -1 True", "mouse addlistener", "repaint" }, callback.Calls);
        }

        [Fact]
        public void EventsForAnotherDesktopAreLeftAlone()
        {
            var callback = new RecordingCadCallback();
            using (Renderer.NewContext(callback))
            {
                // A vertex pick aimed at "other" as ET_TARGET must not change the filter, while
                // the third test expects the same pick on the context's own scene to give "filter
                // 3".
                Renderer.Raise(new MgdEventCanvasPickParameters { PickTarget = MgdPickTarget.PT_VERTEX }, MgdRendererEventType.RET_SELECT, "other", MgdEventTargetType.ET_TARGET);
            }
            Assert.DoesNotContain("filter 3", callback.Calls);
        }

        [Fact]
        public void MarksAndPicksAreReportedInModelIds()
        {
            var callback = new RecordingCadCallback();
            using (Renderer.NewContext(callback))
            {
                Renderer.Raise(new MgdEventCreateScene { SceneTag = "s", SceneType = MgdSceneType.ST_GEOMETRY }, MgdRendererEventType.RenderCreateScene);
                Renderer.Raise(new MgdEventConnectScene { SceneTag = "s" }, MgdRendererEventType.RenderConnectScene);
                // Drops what scene creation and connection recorded, so the expected list holds
                // only what the following events produce.
                callback.Calls.Clear();
                // DomainMap turns renderer index into model id: index 0 is 5 and index 1 is 9; the
                // other maps are empty.
                Renderer.Raise(new MgdEventRenderDataGeom { DomainMap = new[] { 5, 9 }, BoundaryMap = new int[0], EdgeMap = new int[0], PointMap = new int[0] },
                    MgdRendererEventType.RenderDataDrawGeom);
                // Domain index 1 goes through DomainMap to 9, giving "highlight 1 [9] True 3
                // False"; the edge index 0 that follows is expected as [0] with changedDomain 1.
                Renderer.Raise(mark(MgdObjectPartType.OPT_DOMAIN, true, false, 1), MgdRendererEventType.RET_MARK);
                Renderer.Raise(mark(MgdObjectPartType.OPT_EDGE, true, false, 0), MgdRendererEventType.RET_MARK);
                // This mark aimed at another target and the MT_NONE point mark after it have no
                // entry of their own in the expected list.
                Renderer.Raise(mark(MgdObjectPartType.OPT_DOMAIN, true, false, 0), MgdRendererEventType.RET_MARK, "other");
                Renderer.Raise(new MgdEventMarkParts { PartType = MgdObjectPartType.OPT_POINT, GetMarkType = MgdMarkType.MT_NONE, GetPartIds = new[] { 0 } }, MgdRendererEventType.RET_MARK);
                // The two mark-all events together are expected as four clear-all calls with
                // changedDomain 0 to 3.
                Renderer.Raise(mark(MgdObjectPartType.OPT_ALL, false, true), MgdRendererEventType.RET_MARK);
                Renderer.Raise(mark(MgdObjectPartType.OPT_ALL, true, true), MgdRendererEventType.RET_MARK);
                // A vertex pick is expected as "filter 3" and the face pick after it as "filter
                // 1".
                Renderer.Raise(new MgdEventCanvasPickParameters { PickTarget = MgdPickTarget.PT_VERTEX }, MgdRendererEventType.RET_SELECT);
                Renderer.Raise(new MgdEventCanvasPickParameters { PickTarget = MgdPickTarget.PT_FACE }, MgdRendererEventType.RET_SELECT);
            }
            Assert.Equal(new[] {
                "mode 0",
                "highlight 1 [9] True 3 False",
                "highlight 1 [0] True 1 False",
                "highlight 1 [-1] False 0 True", "highlight 1 [-1] False 1 True", "highlight 1 [-1] False 2 True", "highlight 1 [-1] False 3 True",
                "filter 3", "filter 1",
                "repaint" }, callback.Calls);
        }
    }
}
