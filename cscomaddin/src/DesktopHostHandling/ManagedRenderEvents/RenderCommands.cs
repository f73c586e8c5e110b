/*
 * Every command is wrapped as a lambda and passed to Run, which reads the embedded desktop's
 * SynchronizationControl and ManagedCommandsHandler at the moment of the call. The command then
 * runs on that control's thread: it is marshalled through Invoke when the caller is on another
 * thread, and it runs inline otherwise. Invoke blocks, so each method returns only after the
 * handler has finished. Because the class is a MarshalByRefObject, callers in the desktop's
 * application domain reach this one instance through a proxy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents
{
    /// <summary>
    /// The render commands of the desktop's renderer events, made by the host's window in the CAD
    /// host's application domain: each goes to the host's ManagedCommandsHandler on the thread of
    /// the host's SynchronizationControl.
    /// </summary>
    public class RenderCommands : MarshalByRefObject, IManagedRenderCommands
    {
        private readonly ICadEmbeddedDesktop m_CadEmbeddedDesktop;

        public RenderCommands(ICadEmbeddedDesktop cadEmbeddedDesktop)
        {
            m_CadEmbeddedDesktop = cadEmbeddedDesktop;
        }

        /// <summary>
        /// A null lease gives the remote proxy an unlimited lifetime, so callers in the other
        /// domain do not lose this object while it sits idle.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        private void Run(Action<IManagedRenderCommands> command)
        {
            ISynchronizeInvoke control = m_CadEmbeddedDesktop.SynchronizationControl;
            // The handler is read inside the lambda, so it is fetched on the UI thread when the
            // command runs rather than on the calling thread.
            MethodInvoker action = () => command(m_CadEmbeddedDesktop.ManagedCommandsHandler);
            // On the control's own thread InvokeRequired is false, and the command runs directly
            // instead of being posted to the same thread.
            if (control.InvokeRequired)
                control.Invoke(action, null);
            else
                action();
        }

        public void CreateScene(string sceneTag) { Run(c => c.CreateScene(sceneTag)); }

        public void ConnectScene(string sceneTag) { Run(c => c.ConnectScene(sceneTag)); }

        public void ClearScene(string sceneTag) { Run(c => c.ClearScene(sceneTag)); }

        public void ClearAll() { Run(c => c.ClearAll()); }

        public void ClearMesh() { Run(c => c.ClearMesh()); }

        public void NewRenderGeom(string label, double[] vertexes, List<double[]> curveEdges, List<double[]> boundaryEdges,
            List<int[]> boundaryTriangles, List<double[]> boundaryNormals,
            List<int> pointMap, List<int> edgeMap, List<int> boundaryMap, List<int> domainMap,
            List<int> edgeIndices, List<int> boundaryIndices,
            Dictionary<int, List<int>> pointToDomain, Dictionary<int, List<int>> edgeToDomain,
            Dictionary<int, List<int>> boundaryToDomain, Dictionary<int, List<int>> solidAdjacents)
        {
            // The closure captures all sixteen arguments and passes them on unchanged, in the same
            // order, to the handler's NewRenderGeom.
            Run(c => c.NewRenderGeom(label, vertexes, curveEdges, boundaryEdges, boundaryTriangles, boundaryNormals,
                pointMap, edgeMap, boundaryMap, domainMap, edgeIndices, boundaryIndices,
                pointToDomain, edgeToDomain, boundaryToDomain, solidAdjacents));
        }

        public void RenderMeshCollectionCommited(List<RenderMeshData> renderMeshes)
        {
            Run(c => c.RenderMeshCollectionCommited(renderMeshes));
        }

        public void RenderPlot(string plotTag, string representation, IPlotData plotData, string colorTableName, double[] colorRange, bool showLegend)
        {
            Run(c => c.RenderPlot(plotTag, representation, plotData, colorTableName, colorRange, showLegend));
        }
    }
}
