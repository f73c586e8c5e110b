using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Rennetor.ComAddIn.AddIn;
using Rennetor.InventorOneWindowAddIn.Graphics;
using Inventor;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// Selections between the desktop and Inventor: the desktop's entities drawn as selectable
    /// graphics nodes (labelled e.g. "b3"), picked in Inventor's view through EntitiesSelecter and
    /// sent to the desktop, and highlighted when the desktop selects them. Results picking sends the
    /// line of sight of a right click.
    /// </summary>
    internal class SelectionHandler
    {
        private readonly Inventor.Application m_inventorApplication;
        private readonly EntitiesSelecter m_entitiesSelecter;
        private List<SelectionFilterEnum> m_selectionFilters;
        private HighlightSet m_highlightSet;

        public SelectionHandler(Inventor.Application inventorApplication)
        {
            m_inventorApplication = inventorApplication;
            m_entitiesSelecter = new EntitiesSelecter(inventorApplication, this);
            postDelayedAttachMouseTimer = new Timer(state => ReattachPostMouseEvents());
        }

        /// <summary>Raised when the selection of geometry starts.</summary>
        public event Action GeomSelectionActivated;

        /// <summary>Started once after a picked result, to pick the next one.</summary>
        internal readonly Timer postDelayedAttachMouseTimer;

        public GraphicsHandler GraphicsHandler { get; set; }

        /// <summary>The id of the geometry last transferred to Inventor.</summary>
        public long CurrentGeomId { get; set; }

        /// <summary>The graphics node of each selectable entity, by its label.</summary>
        public Dictionary<string, int> CurrentSelectableEntities { get; } = new Dictionary<string, int>();

        public bool IsPickable(int graphicsNodeId)
        {
            return CurrentSelectableEntities.ContainsValue(graphicsNodeId);
        }

        /// <summary>Starts picking results, at the given scale of the desktop's coordinates.</summary>
        public void AttachPickEvents(double scaleFactor)
        {
            m_entitiesSelecter.SetResultsScaleFactor(scaleFactor);
            if (GraphicsHandler != null)
                GraphicsHandler.m_interactiveFeature.allowRedraw = true;
            m_entitiesSelecter.BeginPostProcClicking();
        }

        public void DetachPickEvents()
        {
            if (GraphicsHandler != null)
                GraphicsHandler.m_interactiveFeature.allowRedraw = false;
            m_entitiesSelecter.StopPostProcClicking();
        }

        /// <summary>Picking goes on after a redraw or a picked result.</summary>
        public void ReattachPostMouseEvents()
        {
            if (m_entitiesSelecter.ResultsPickingEnabled)
                m_entitiesSelecter.BeginPostProcClicking();
        }

        /// <summary>The selection going on starts again after the interaction graphics were redrawn.</summary>
        public void ReattachInteractionEvent()
        {
            if (m_selectionFilters != null && !m_entitiesSelecter.ResultsPickingEnabled)
                m_entitiesSelecter.SelectEntities(m_selectionFilters);
        }

        /// <summary>
        /// The desktop's selection filter: the dimension of the entities to select (0 points,
        /// 1 edges, 2 boundaries, 3 domains); any other value ends the selection.
        /// </summary>
        public void ChangeSelectionFilter(int selectionFilter)
        {
            var filters = new[] { SelectionFilterEnum.kPartVertexPickFilter, SelectionFilterEnum.kPartEdgePickFilter,
                SelectionFilterEnum.kPartFacePickFilter, SelectionFilterEnum.kPartSolidPickFilter };
            if (selectionFilter < 0 || selectionFilter >= filters.Length)
            {
                m_selectionFilters = null;
                m_entitiesSelecter.EndInteractionEvent();
                return;
            }
            m_selectionFilters = new List<SelectionFilterEnum> { filters[selectionFilter] };
            m_entitiesSelecter.SelectEntities(m_selectionFilters);
        }

        /// <summary>
        /// Draws the selectable geometry in the interaction's preview graphics.
        /// </summary>
        public bool ActivateInteractiveSelectionGraphics(InteractionGraphics interactionGraphics, List<SelectionFilterEnum> selectionFilters)
        {
            if (GraphicsHandler == null || GraphicsHandler.RennetorModelDocument == null || GraphicsHandler.RennetorModelDocument.Document == null)
                return false;
            if (GeomSelectionActivated != null)
                GeomSelectionActivated();
            GraphicsHandler.PlotGeometry(interactionGraphics.PreviewClientGraphics, true, false);
            return true;
        }

        /// <summary>
        /// Sends the picked nodes' entities to the desktop, by kind: "1,4" for the points, edges,
        /// boundaries and domains in turn.
        /// </summary>
        public void SelectGeomEntities(List<int> graphicsNodeIds, bool selected, bool clearSelection)
        {
            string[] labels = CurrentSelectableEntities.Where(e => graphicsNodeIds.Contains(e.Value)).Select(e => e.Key).ToArray();
            Func<string, string> entities = kind => string.Join(",", labels.Where(l => l.StartsWith(kind)).Select(l => l.Substring(kind.Length)));
            CsCommands.SetSelection(entities("p"), entities("e"), entities("b"), entities("d"), selected, clearSelection);
        }

        /// <summary>
        /// Highlights (or no longer highlights) the desktop's selected entities of one dimension in
        /// the modelling document; clearAll first removes every highlight.
        /// </summary>
        public void HighlightSelected(int type, int[] partIds, bool flag, int changedDomain, bool clearAll)
        {
            Document document = GraphicsHandler == null || GraphicsHandler.RennetorModelDocument == null ? null : GraphicsHandler.RennetorModelDocument.Document;
            if (document == null)
                return;
            if (m_highlightSet == null || m_highlightSet.Parent != document)
                m_highlightSet = document.CreateHighlightSet();
            if (clearAll)
                m_highlightSet.Clear();
            if (partIds == null)
                return;
            ClientGraphics graphics = GraphicsHandler.ClientGraphicsHandler.GetClientGraphics(GraphicsHandler.m_currentRenderMode);
            foreach (int partId in partIds)
            {
                int nodeId;
                if (!CurrentSelectableEntities.TryGetValue(Common.Utils.GetRennetorLabelFromDim(type) + partId, out nodeId))
                    continue;
                GraphicsNode node = graphics.ItemById(nodeId);
                if (node == null)
                    continue;
                if (flag)
                    m_highlightSet.AddItem(node);
                else
                    m_highlightSet.Remove(node);
            }
        }
    }
}
