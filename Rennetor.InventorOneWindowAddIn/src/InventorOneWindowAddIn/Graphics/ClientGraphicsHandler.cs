/*
 * Finds or creates, in the modelling document, one ClientGraphics and one GraphicsDataSets per
 * render mode, each keyed by the add-in's client id joined with the mode's name, so repeated calls
 * return the same objects until Clear deletes them. It also hands out rising ids for graphics
 * nodes and data-set members, and keeps, per mode, the node ids that are scaled and those that are
 * not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Inventor;
using RenderMode = Rennetor.InventorOneWindowAddIn.Graphics.GraphicsHandler.RenderMode;

namespace Rennetor.InventorOneWindowAddIn.Graphics
{
    /// <summary>
    /// The add-in's client graphics in the modelling document: one client graphics and one set of
    /// graphics data per render mode, named by the add-in's client id and the mode.
    /// </summary>
    internal class ClientGraphicsHandler
    {
        private readonly TargetModellingDocument m_document;
        private readonly string m_clientId;
        private int m_lastGraphicsNodeId;
        private int m_lastGraphicsDataSetId;

        public ClientGraphicsHandler(TargetModellingDocument document, string clientId)
        {
            m_document = document;
            m_clientId = clientId;
            // Every mode gets its two empty sets here, so indexing either dictionary by any mode
            // never misses.
            foreach (RenderMode renderMode in Enum.GetValues(typeof(RenderMode)))
            {
                GraphicsNodesNoScale[renderMode] = new HashSet<int>();
                ScaledGraphicsNodes[renderMode] = new HashSet<int>();
            }
        }

        /// <summary>Nodes that keep the model's scale.</summary>
        public Dictionary<RenderMode, HashSet<int>> GraphicsNodesNoScale { get; } = new Dictionary<RenderMode, HashSet<int>>();
        /// <summary>Nodes already scaled to the desktop's length unit.</summary>
        public Dictionary<RenderMode, HashSet<int>> ScaledGraphicsNodes { get; } = new Dictionary<RenderMode, HashSet<int>>();

        /// <summary>
        /// Each read advances the counter, so the first read gives 1 and two reads give two
        /// different ids; Clear does not reset the counters.
        /// </summary>
        public int GetFreeGraphicsNodeId { get { return ++m_lastGraphicsNodeId; } }
        public int GetFreeGraphicsDataSetId { get { return ++m_lastGraphicsDataSetId; } }

        private string Id(RenderMode renderMode)
        {
            // The mode's name, not its number, ends the id, e.g. the add-in's id followed by
            // ":Results".
            return m_clientId + ":" + renderMode;
        }

        public ClientGraphics GetClientGraphics(RenderMode renderMode)
        {
            ClientGraphicsCollection collection = Common.Utils.GetClientGraphicsCollection(m_document.Document);
            // Found by matching ClientId; when none matches, a new one is added under that id.
            return collection.Cast<ClientGraphics>().FirstOrDefault(g => g.ClientId == Id(renderMode)) ?? collection.Add(Id(renderMode));
        }

        public GraphicsDataSets GetGraphicsDataSets(RenderMode renderMode)
        {
            GraphicsDataSetsCollection collection = m_document.Document.GraphicsDataSetsCollection;
            return collection.Cast<GraphicsDataSets>().FirstOrDefault(d => d.ClientId == Id(renderMode)) ?? collection.Add(Id(renderMode));
        }

        public void SetVisibility(RenderMode renderMode, bool visible)
        {
            GetClientGraphics(renderMode).Visible = visible;
        }

        public void HideAllGraphics()
        {
            foreach (RenderMode renderMode in Enum.GetValues(typeof(RenderMode)))
                SetVisibility(renderMode, false);
        }

        /// <summary>Deletes the mode's graphics and data; the next use makes them again.</summary>
        public void Clear(RenderMode renderMode)
        {
            // For a mode never drawn, the getters first create the graphics and data sets, which
            // are then deleted.
            GetClientGraphics(renderMode).Delete();
            GetGraphicsDataSets(renderMode).Delete();
            ScaledGraphicsNodes[renderMode].Clear();
            GraphicsNodesNoScale[renderMode].Clear();
        }

        public void ClearAll()
        {
            foreach (RenderMode renderMode in Enum.GetValues(typeof(RenderMode)))
                Clear(renderMode);
        }
    }
}
