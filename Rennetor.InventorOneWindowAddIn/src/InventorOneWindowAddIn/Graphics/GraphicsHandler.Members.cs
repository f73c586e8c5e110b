/*
 * Turns the desktop's plot data into Inventor client graphics for the current render mode. Each
 * Plot...Data method adds a graphics node, by default to that mode's client graphics, builds
 * coordinate, index and color sets in the mode's data sets with fresh ids from
 * ClientGraphicsHandler, and stores the created node or primitive on the PlotDataSet.
 * ResetGraphicsHandler points all of this at a modelling document and drops earlier results and
 * queued plots, and Dispose detaches the event handlers and clears the document's graphics. The
 * small classes at the end carry the target document, the interactive feature flag and a triangle
 * set's normals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;
using Rennetor.InventorOneWindowAddIn.Graphics.PlotDataHandling;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;
using Inventor;
using Color = System.Drawing.Color;
using Point = Inventor.Point;

namespace Rennetor.InventorOneWindowAddIn.Graphics
{
    /// <summary>
    /// The members of GraphicsHandler that its two files call and neither holds: the render modes,
    /// the reset against a modelling document, the plot of each representation as client graphics,
    /// and the events.
    /// </summary>
    internal partial class GraphicsHandler
    {
        /// <summary>Each render mode draws into client graphics of its own.</summary>
        internal enum RenderMode { Geom, Mesh, Results, Draw }

        internal static ILogHandler LogHandler { get; set; }

        /// <summary>Centimeters (Inventor's length unit) per length unit of the desktop's model.</summary>
        private static double scalingFactor = 1;
        private static bool updatingScaleFactor;
        internal static bool UpdatingScaleFactorTimedOut { get; private set; }

        private readonly Dictionary<RenderMode, DateTime> LastPlotCreations = new Dictionary<RenderMode, DateTime>();

        /// <summary>The desktop's geometry, drawn again by PlotGeometry.</summary>
        internal List<PlotDataSet> m_geometry = new List<PlotDataSet>();

        internal LiveLinkAutomationHandler LiveLinkAutomationHandler { get; set; }

        /// <summary>The control on whose thread the graphics are changed.</summary>
        internal Control ControlForInvoking { get; set; }

        /// <summary>Raised when the interaction graphics have been redrawn.</summary>
        internal event Action ReattachPostInteraction;

        /// <summary>
        /// Draws into the client graphics of the given modelling document from now on, with no
        /// results, titles or legends.
        /// </summary>
        internal void ResetGraphicsHandler(TargetModellingDocument rennetorModelDocument)
        {
            RennetorModelDocument = rennetorModelDocument;
            // A new ClientGraphicsHandler restarts the node and data-set id counters and empties
            // the scaled-node sets.
            ClientGraphicsHandler = new ClientGraphicsHandler(rennetorModelDocument, m_clientId);
            // A fresh feature has allowRedraw false.
            m_interactiveFeature = new InteractiveFeature();
            m_lastResults.Clear();
            m_plotQueue.Clear();
            m_resultPriority = 0;
            m_numberOfColorBars = 0;
            ResetPlotTitle();
        }

        public void Dispose()
        {
            // Removes the view handler only when AttachRenderEvents added it, and clears the flag
            // so a second Dispose removes nothing.
            if (m_isOnActivateViewHandlerAttached)
                m_inventorApplication.ApplicationEvents.OnActivateView -= ApplicationEventsOnActivateView;
            m_isOnActivateViewHandlerAttached = false;
            ScaleFactorUpdatedEvent -= OnScaleFactorUpdated;
            m_selectionHandler.GeomSelectionActivated -= m_selectionHandler_GeomSelectionActivated;
            // ClearAll reaches into the document's graphics collections, so it runs only while a
            // document is there.
            if (RennetorModelDocument != null && RennetorModelDocument.Document != null)
                ClientGraphicsHandler.ClearAll();
        }

        private void AttachRenderEvents()
        {
            m_inventorApplication.ApplicationEvents.OnActivateView += ApplicationEventsOnActivateView;
            // Tells Dispose that the handler must be removed.
            m_isOnActivateViewHandlerAttached = true;
        }

        /// <summary>Selecting geometry shows the geometry.</summary>
        private void m_selectionHandler_GeomSelectionActivated()
        {
            if (RennetorModelDocument != null && RennetorModelDocument.Document != null)
                UpdateGraphics(RenderMode.Geom);
        }

        private void RedrawnInteractionGraphicsEvent()
        {
            // The view is updated before the event is raised, so its handlers run after the view
            // shows the redrawn graphics.
            m_inventorApplication.ActiveView.Update();
            if (ReattachPostInteraction != null)
                ReattachPostInteraction();
        }

        /// <summary>
        /// Draws the desktop's geometry into the given graphics (e.g. the drawing graphics or the
        /// preview of a selection), selectable or not, with or without the edges.
        /// </summary>
        internal void PlotGeometry(ClientGraphics clientGraphics, bool selectable, bool withEdges)
        {
            // Data sets come from the current render mode even when clientGraphics belongs to
            // another one.
            GraphicsDataSets dataSets = m_graphicsDataSets[m_currentRenderMode];
            foreach (PlotDataSet geometry in m_geometry)
            {
                var triangles = geometry.PlotData as TrianglePlotData;
                if (triangles != null)
                {
                    // The flag is written on the shared plot data, so it stays set for later draws
                    // of the same geometry.
                    triangles.Selectable = selectable;
                    PlotTriangleData(geometry, null, RennetorModelDocument.Document, clientGraphics, dataSets);
                }
                else if (withEdges && geometry.PlotData is LinePlotData)
                {
                    PlotLineData(geometry, null, RennetorModelDocument.Document, clientGraphics, dataSets);
                }
            }
        }

        private GraphicsCoordinateSet CreateCoordinates(GraphicsDataSets dataSets, List<double> coordinates)
        {
            // Each set takes a fresh id from the shared counter, so sets made in any mode never
            // share an id.
            GraphicsCoordinateSet coordinateSet = dataSets.CreateCoordinateSet(ClientGraphicsHandler.GetFreeGraphicsDataSetId);
            // Coordinates are a flat list of x, y, z triples.
            coordinateSet.PutCoordinates(coordinates.ToArray());
            return coordinateSet;
        }

        private GraphicsIndexSet CreateIndices(GraphicsDataSets dataSets, IEnumerable<int> indices)
        {
            GraphicsIndexSet indexSet = dataSets.CreateIndexSet(ClientGraphicsHandler.GetFreeGraphicsDataSetId);
            indexSet.PutIndices(indices.ToArray());
            return indexSet;
        }

        /// <summary>
        /// One color per node from the color table over the data, or the plot's uniform color.
        /// </summary>
        private GraphicsColorSet CreateColors(GraphicsDataSets dataSets, PlotDataSet plotDataSet, ColorTable colorTable)
        {
            byte[] colors = null;
            if (colorTable != null)
            {
                // Color data is preferred; IsoLevel values are used only when no Color entry
                // exists.
                string dataName = plotDataSet.PlotData.Data.ContainsKey("Color") ? "Color" : "IsoLevel";
                // With neither data entry no colors are made; otherwise values map through the
                // table over the plot's own ColorRange when set, else the table's minimum and
                // maximum.
                if (plotDataSet.PlotData.Data.ContainsKey(dataName))
                    colors = colorTable.GetColors(plotDataSet.PlotData.Data[dataName].ToArray(),
                        plotDataSet.ColorRange ?? new[] { colorTable.m_minValue, colorTable.m_maxValue });
            }
            else if (plotDataSet.UniformColor.HasValue)
            {
                // A uniform color is used only when no color table is given; e.g. 0xFF0000 gives
                // the single triple 255, 0, 0, which SetColors binds as one overall color.
                Color color = Color.FromArgb(plotDataSet.UniformColor.Value);
                colors = new[] { color.R, color.G, color.B };
            }
            // Without colors no set is made, and SetColors then leaves the primitive's color
            // untouched.
            if (colors == null)
                return null;
            GraphicsColorSet colorSet = dataSets.CreateColorSet(ClientGraphicsHandler.GetFreeGraphicsDataSetId);
            colorSet.PutColors(colors);
            return colorSet;
        }

        private static void SetColors(GraphicsPrimitive graphics, GraphicsColorSet colorSet)
        {
            if (colorSet == null)
                return;
            graphics.ColorSet = colorSet;
            // One color is applied to the whole primitive and any other count one per vertex; a
            // table over a single value therefore also gives an overall color.
            graphics.ColorBinding = colorSet.Count == 1 ? ColorBindingEnum.kOverallColors : ColorBindingEnum.kPerVertexColors;
        }

        internal TriangleGraphics DrawIndexedTriangles(GraphicsNode node, GraphicsCoordinateSet coordinates, GraphicsIndexSet indices,
            NormalsSet normalsSet, GraphicsColorSet colorSet = null)
        {
            TriangleGraphics triangles = node.AddTriangleGraphics();
            // Coordinates and their index set are always set; normals and colors only when given.
            triangles.CoordinateSet = coordinates;
            triangles.CoordinateIndexSet = indices;
            if (normalsSet != null)
            {
                triangles.NormalSet = normalsSet.Normals;
                triangles.NormalIndexSet = normalsSet.NormalIndices;
                // Per-node normals bind per vertex; every other binding gives one overall normal.
                triangles.NormalBinding = normalsSet.Binding == NormalsBinding.PerNode ? NormalBindingEnum.kPerVertexNormals : NormalBindingEnum.kOverallNormals;
            }
            SetColors(triangles, colorSet);
            return triangles;
        }

        internal void PlotMeshData(PlotDataSet plotDataSet, Document document, bool selectable)
        {
            var mesh = (MeshPlotData)plotDataSet.PlotData;
            GraphicsDataSets dataSets = m_graphicsDataSets[m_currentRenderMode];
            // The node goes into the current render mode's client graphics with a fresh id.
            GraphicsNode node = m_clientGraphics[m_currentRenderMode].AddNode(ClientGraphicsHandler.GetFreeGraphicsNodeId);
            node.Selectable = selectable;
            GraphicsCoordinateSet coordinates = CreateCoordinates(dataSets, mesh.Coordinates);
            // A copy, so adding the split quadrilaterals never changes mesh.Triangles.
            var triangles = new List<int>(mesh.Triangles ?? new List<int>());
            // Quadrilaterals come four indices at a time; a trailing group of fewer than four is
            // skipped, e.g. ten entries give two quadrilaterals and leave the last two unused.
            if (mesh.Quadrilaterals != null)
            {
                // A quadrilateral a b c d is drawn as the triangles a b c and a c d.
                for (int i = 0; i + 3 < mesh.Quadrilaterals.Count; i += 4)
                    triangles.AddRange(new[] { mesh.Quadrilaterals[i], mesh.Quadrilaterals[i + 1], mesh.Quadrilaterals[i + 2],
                        mesh.Quadrilaterals[i], mesh.Quadrilaterals[i + 2], mesh.Quadrilaterals[i + 3] });
            }
            // A triangle primitive is added only when there are triangles, drawn at the current
            // result depth priority.
            if (triangles.Count != 0)
                DrawIndexedTriangles(node, coordinates, CreateIndices(dataSets, triangles), null).DepthPriority = m_resultPriority;
            // Edges reuse the mesh's coordinate set, so their indices refer to the same nodes.
            if (mesh.Edges != null)
            {
                LineGraphics edges = node.AddLineGraphics();
                edges.CoordinateSet = coordinates;
                edges.CoordinateIndexSet = CreateIndices(dataSets, mesh.Edges);
            }
            // Unlike the line and point plots, the whole node is stored here, holding both
            // triangles and edges.
            plotDataSet.CreatedGraphicsObject = node;
        }

        internal void PlotLineData(PlotDataSet plotDataSet, ColorTable colorTable, Document document, ClientGraphics clientGraphics = null,
            GraphicsDataSets graphicsDataSets = null, double lineWeight = 1)
        {
            var lines = (PlotData)plotDataSet.PlotData;
            // Without explicit targets the lines go into the current render mode's graphics and
            // data sets.
            clientGraphics = clientGraphics ?? m_clientGraphics[m_currentRenderMode];
            graphicsDataSets = graphicsDataSets ?? m_graphicsDataSets[m_currentRenderMode];
            GraphicsNode node = clientGraphics.AddNode(ClientGraphicsHandler.GetFreeGraphicsNodeId);
            LineGraphics graphics = node.AddLineGraphics();
            graphics.CoordinateSet = CreateCoordinates(graphicsDataSets, lines.Coordinates);
            // With no elements no index set is given, and the coordinates are used in their stored
            // order.
            if (lines.Elements.Count != 0)
                graphics.CoordinateIndexSet = CreateIndices(graphicsDataSets, lines.Elements);
            graphics.LineWeight = lineWeight;
            graphics.DepthPriority = m_resultPriority;
            SetColors(graphics, CreateColors(graphicsDataSets, plotDataSet, colorTable));
            plotDataSet.CreatedGraphicsObject = graphics;
        }

        /// <summary>Tubes are drawn as lines of a larger weight.</summary>
        internal void PlotTubeData(PlotDataSet plotDataSet, ColorTable colorTable, Document document)
        {
            // Weight 4 against the default 1, in the current render mode.
            PlotLineData(plotDataSet, colorTable, document, null, null, 4);
        }

        /// <summary>Ribbons are drawn as lines of a larger weight.</summary>
        internal void PlotRibbonData(PlotDataSet plotDataSet, ColorTable colorTable, Document document)
        {
            // Weight 3, between plain lines and tubes.
            PlotLineData(plotDataSet, colorTable, document, null, null, 3);
        }

        /// <summary>Each arrow is a line from its start node to its end node.</summary>
        internal void PlotVectorData(PlotDataSet plotDataSet, ColorTable colorTable, Document document)
        {
            var vectors = (PlotData)plotDataSet.PlotData;
            // Without elements each node is indexed in turn from 1, e.g. 12 coordinates give 4
            // nodes and indices 1 2 3 4, so nodes 1 and 2 form one arrow and 3 and 4 the next; the
            // list is written back into the plot data.
            if (vectors.Elements.Count == 0)
                vectors.Elements = Enumerable.Range(1, vectors.Coordinates.Count / 3).ToList();
            PlotLineData(plotDataSet, colorTable, document);
        }

        /// <summary>
        /// Points, drawn with the render point style's image when it converts, else as plain points.
        /// </summary>
        internal void PlotPointData(PlotDataSet plotDataSet, ClientGraphics clientGraphics, GraphicsDataSets graphicsDataSets)
        {
            var points = (PlotData)plotDataSet.PlotData;
            clientGraphics = clientGraphics ?? m_clientGraphics[m_currentRenderMode];
            graphicsDataSets = graphicsDataSets ?? m_graphicsDataSets[m_currentRenderMode];
            GraphicsNode node = clientGraphics.AddNode(ClientGraphicsHandler.GetFreeGraphicsNodeId);
            PointGraphics graphics = node.AddPointGraphics();
            graphics.CoordinateSet = CreateCoordinates(graphicsDataSets, points.Coordinates);
            stdole.IPictureDisp image = RenderPointStyleImage;
            // A null image leaves the points with their default look.
            if (image != null)
            {
                GraphicsImageSet imageSet = graphicsDataSets.CreateImageSet(ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                // The image is stored under index 1, the same index the points are then told to
                // use.
                imageSet.Add(1, image);
                graphics.SetCustomImage(imageSet, 1);
            }
            // No color table is passed, so points take only the plot's uniform color, if any.
            SetColors(graphics, CreateColors(graphicsDataSets, plotDataSet, null));
            plotDataSet.CreatedGraphicsObject = graphics;
        }

        /// <summary>Values at points: points colored by the color table.</summary>
        internal void PlotScalarsData(PlotDataSet plotDataSet, ColorTable colorTable, Document document)
        {
            var points = (PlotData)plotDataSet.PlotData;
            GraphicsDataSets dataSets = m_graphicsDataSets[m_currentRenderMode];
            // Always drawn into the current render mode, with no depth priority set.
            GraphicsNode node = m_clientGraphics[m_currentRenderMode].AddNode(ClientGraphicsHandler.GetFreeGraphicsNodeId);
            PointGraphics graphics = node.AddPointGraphics();
            graphics.CoordinateSet = CreateCoordinates(dataSets, points.Coordinates);
            SetColors(graphics, CreateColors(dataSets, plotDataSet, colorTable));
            plotDataSet.CreatedGraphicsObject = graphics;
        }

        internal TextGraphics AddTextGraphics(string text, Point anchor, GraphicsNode node, bool bold, KnownColor color = KnownColor.White)
        {
            TextGraphics textGraphics = node.AddTextGraphics();
            textGraphics.Text = text;
            textGraphics.Anchor = anchor;
            textGraphics.Bold = bold;
            Color textColor = Color.FromKnownColor(color);
            // The known color is reduced to its red, green and blue bytes; its alpha is not used.
            textGraphics.PutTextColor(textColor.R, textColor.G, textColor.B);
            return textGraphics;
        }
    }

    /// <summary>
    /// The modelling document that the graphics are drawn in: the file handler's, whichever
    /// document that is at the time.
    /// </summary>
    internal class TargetModellingDocument
    {
        private readonly FileHandling.FileHandler m_fileHandler;

        public TargetModellingDocument(FileHandling.FileHandler fileHandler)
        {
            m_fileHandler = fileHandler;
        }

        /// <summary>
        /// Read through on each access, so the graphics follow whichever document the file handler
        /// holds at that moment.
        /// </summary>
        public Document Document { get { return m_fileHandler.ModelingDocument; } }
        public SurfaceBodies SurfaceBodies { get { return Common.Utils.GetSurfaceBodies(Document); } }
        public Views Views { get { return Document.Views; } }
    }

    /// <summary>An interactive feature being drawn: while set, redraws go through the interaction graphics.</summary>
    internal class InteractiveFeature
    {
        /// <summary>
        /// False on every new instance, which ResetGraphicsHandler creates.
        /// </summary>
        public bool allowRedraw;
    }

    /// <summary>Normals of a triangle set: the normals, their indices and how they bind.</summary>
    internal class NormalsSet
    {
        public NormalsSet(GraphicsNormalSet normals, GraphicsIndexSet normalIndices, NormalsBinding binding)
        {
            Normals = normals;
            NormalIndices = normalIndices;
            Binding = binding;
        }

        public GraphicsNormalSet Normals { get; private set; }
        public GraphicsIndexSet NormalIndices { get; private set; }
        public NormalsBinding Binding { get; private set; }
    }
}
