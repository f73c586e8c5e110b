/*
 * Draws analysis data as Inventor client graphics and switches which graphics layer is visible for
 * each render mode (Geom, Mesh, Results, Draw), keeping one cached ClientGraphics and
 * GraphicsDataSets per mode. A batch plot runs inside one global transaction: the cache is
 * refreshed, one color table per plot feature is rebuilt with the combined min and max of its
 * datasets, and then each dataset is drawn by its representation, scaled, and given a legend if
 * asked for. A static ScaleFactor is shared by every instance through a static event, and each
 * handler copies it into the diagonal of its own scaling matrix. Switching environments hides or
 * restores the model's surface bodies and records which ones this handler hid, so only those are
 * shown again later.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;
using Rennetor.InventorOneWindowAddIn;
using Rennetor.InventorOneWindowAddIn.Graphics.PlotDataHandling;
using Inventor;
using stdole;
using ResourceHandler = Rennetor.InventorOneWindowAddIn.ResourceHandler;
using TransientGeometry = Inventor.TransientGeometry;

namespace Rennetor.InventorOneWindowAddIn.Graphics
{
    internal partial class GraphicsHandler : IDisposable
    {
        /// <summary>
        /// Inventor application object used for transient geometry, transactions and the active
        /// view.
        /// </summary>
        private readonly Application m_inventorApplication;
        private readonly string m_clientId;
        private readonly CsResources m_csResources;
        private readonly SelectionHandler m_selectionHandler;

        /// <summary>
        /// Cache of the client graphics container for each render mode, filled by
        /// RefreshClientGraphics; ScaleGraphics indexes it by the current mode, so it must be
        /// refreshed before plotting.
        /// </summary>
        private Dictionary<RenderMode, ClientGraphics> m_clientGraphics = new Dictionary<RenderMode, ClientGraphics>();
        /// <summary>
        /// Cache of the graphics data sets for each render mode, refreshed together with
        /// m_clientGraphics.
        /// </summary>
        private Dictionary<RenderMode, GraphicsDataSets> m_graphicsDataSets = new Dictionary<RenderMode, GraphicsDataSets>();
        /// <summary>
        /// Running counter raised once per dataset in a batch plot and set back to 0 only when the
        /// Results layer is cleared.
        /// </summary>
        private int m_resultPriority;
        private Point m_overlayAnchor;
        private List<string> m_plotQueue = new List<string>();
        /// <summary>
        /// Number of color bars placed so far; reset to 0 when the Results layer is cleared.
        /// </summary>
        private int m_numberOfColorBars = 0;
        /// <summary>
        /// Title offset and current title list are reset together by ResetPlotTitle.
        /// </summary>
        private double m_titleOffset = 0;
        private List<string> m_currentTitles = new List<string>();
        /// <summary>
        /// Backing delegate for the static ScaleFactorUpdatedEvent, shared by all instances.
        /// </summary>
        private static ScaleFactorUpdatedEventHandler scaleFactorUpdatedEvent = null;
        /// <summary>
        /// When true, each plotted dataset's nodes get scalingMatrix applied after drawing.
        /// </summary>
        private bool scale = true;
        /// <summary>
        /// Matrix whose diagonal cells (1,1), (2,2) and (3,3) hold ScaleFactor, giving a uniform
        /// scale on x, y and z.
        /// </summary>
        private Matrix scalingMatrix = null;
        /// <summary>
        /// Lazily built picture for the render point style; built at most once per instance.
        /// </summary>
        private IPictureDisp m_renderPointStyleImage;
        private CurrentEnvironment m_currentEnvironment = CurrentEnvironment.Analyze;
        /// <summary>
        /// Surface bodies this handler made invisible, kept so that only these are made visible
        /// again.
        /// </summary>
        private HashSet<SurfaceBody> oneWindowHiddenBodies = new HashSet<SurfaceBody>();
        private readonly TemplateSurfacesHandler m_templateSurfacesHandler;
        private bool m_isOnActivateViewHandlerAttached;
        /// <summary>
        /// Directory for icon files.
        /// </summary>
        private DirectoryInfo m_iconsDirectory;

        /// <summary>
        /// Render mode whose layer is active; Plot and ScaleGraphics use it to pick the cache
        /// entry.
        /// </summary>
        internal RenderMode m_currentRenderMode = RenderMode.Draw;
        /// <summary>
        /// Results of the last plot; emptied when the Results layer is cleared.
        /// </summary>
        internal List<PlotDataSet> m_lastResults = new List<PlotDataSet>();
        internal InteractiveFeature m_interactiveFeature;

        #region Events

        /// <summary>
        /// Static event raised from the ScaleFactor setter; every GraphicsHandler subscribes to it
        /// in its constructor.
        /// </summary>
        public static event ScaleFactorUpdatedEventHandler ScaleFactorUpdatedEvent
        {
            // Adds a handler without a lock: the combined delegate is stored only if the field
            // still holds the value read, otherwise the loop reads again and retries, so two adds
            // at the same time don't lose each other.
            add
            {
                ScaleFactorUpdatedEventHandler handler2;
                ScaleFactorUpdatedEventHandler handler = scaleFactorUpdatedEvent;
                do
                {
                    handler2 = handler;
                    ScaleFactorUpdatedEventHandler value2 =
                        (ScaleFactorUpdatedEventHandler)
                            Delegate.Combine((Delegate)handler2, (Delegate)value);
                    handler =
                        System.Threading.Interlocked.CompareExchange(
                            ref scaleFactorUpdatedEvent, value2, handler2);
                } while ((object)handler != (object)handler2);


            }
            // Removes a handler with the same compare-and-retry loop as add.
            remove
            {
                ScaleFactorUpdatedEventHandler handler2;
                ScaleFactorUpdatedEventHandler handler = scaleFactorUpdatedEvent;
                do
                {
                    handler2 = handler;
                    ScaleFactorUpdatedEventHandler value2 =
                        (ScaleFactorUpdatedEventHandler)
                            Delegate.Remove((Delegate)handler2, (Delegate)value);
                    handler =
                        System.Threading.Interlocked.CompareExchange(
                            ref scaleFactorUpdatedEvent, value2, handler2);
                } while ((object)handler != (object)handler2);
            }
        }

        #endregion Events

        #region Properties

        public TargetModellingDocument RennetorModelDocument { get; set; }
        public ClientGraphicsHandler ClientGraphicsHandler { get; private set; }

        public bool IsUpdatingGeometryVisibility { get; set; }

        /// <summary>
        /// Returns the live set itself, so a caller sees later changes and its own edits change
        /// what will be restored.
        /// </summary>
        public HashSet<SurfaceBody> OneWindowHiddenBodies
        {
            get { return oneWindowHiddenBodies; }
        }

        /// <summary>
        /// Reads the bitmap from ResourceHandler and converts it only on the first access; later
        /// calls return the cached picture.
        /// </summary>
        private IPictureDisp RenderPointStyleImage
        {
            get
            {
                var bitmap = ResourceHandler.GetRenderPointStyleImage();

                if (m_renderPointStyleImage == null)
                {
                    m_renderPointStyleImage = ResourceHandler.ConverterForImageAndIPictureDisp.ConvertWithHandleCheck(bitmap);
                }

                return m_renderPointStyleImage;
            }
        }

        /// <summary>
        /// Origin point at (0, 0, 0), created once in the constructor.
        /// </summary>
        public Point Origo { get; private set; }

        /// <summary>
        /// Scale shared by all instances; the private setter stores the value and then raises
        /// ScaleFactorUpdatedEvent synchronously, so each subscribed handler updates its matrix
        /// before the setter returns.
        /// </summary>
        public static double ScaleFactor
        {
            get { return scalingFactor; }
            private set
            {

                scalingFactor = value;
                if (scaleFactorUpdatedEvent != null)
                    scaleFactorUpdatedEvent(scalingFactor);
            }
        }

        /// <summary>
        /// While true, ClearAll does nothing.
        /// </summary>
        public bool SynchronizationTriggeredInResultsBecauseOfGeometryChange { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the overlay anchor and origin at (0, 0, 0), subscribes to selection activation,
        /// sets the scale diagonal from the current shared ScaleFactor, sets each render mode's
        /// last plot creation time to DateTime.MinValue, attaches render events, and finally
        /// subscribes to scale factor changes.
        /// </summary>
        public GraphicsHandler(Application inventorApplication, string clientId, CsResources csResources, SelectionHandler selectionHandler)
        {
            m_inventorApplication = inventorApplication;
            m_clientId = clientId;
            m_csResources = csResources;
            m_selectionHandler = selectionHandler;
            m_overlayAnchor = m_inventorApplication.TransientGeometry.CreatePoint(0, 0, 0);
            m_selectionHandler.GeomSelectionActivated += m_selectionHandler_GeomSelectionActivated;

            // The field is still null on a new instance, so the matrix is always built here with
            // the current ScaleFactor.
            if (scalingMatrix == null)
            {
                scalingMatrix = m_inventorApplication.TransientGeometry.CreateMatrix();
                scalingMatrix.Cell[1, 1] = ScaleFactor;
                scalingMatrix.Cell[2, 2] = ScaleFactor;
                scalingMatrix.Cell[3, 3] = ScaleFactor;
            }

            Origo = m_inventorApplication.TransientGeometry.CreatePoint(0, 0, 0);

            m_templateSurfacesHandler = new TemplateSurfacesHandler(m_inventorApplication);
            foreach (RenderMode renderMode in Enum.GetValues(typeof(RenderMode)))
            {
                LastPlotCreations[renderMode] = DateTime.MinValue;
            }

            AttachRenderEvents();

            // Subscribing to the static event ties this instance to the shared scale; later
            // ScaleFactor changes reach it through OnScaleFactorUpdated.
            GraphicsHandler.ScaleFactorUpdatedEvent += OnScaleFactorUpdated;
        }

        /// <summary>
        /// Ignores the argument and rereads the static ScaleFactor in SetScaleFactor.
        /// </summary>
        private void OnScaleFactorUpdated(double scaleFactor)
        {
            SetScaleFactor();
        }

        #endregion Constructors

        /// <summary>
        /// View activation handler; it always reports the event as not handled, so Inventor goes on
        /// with its own handling.
        /// </summary>
        public void ApplicationEventsOnActivateView(View viewObj, EventTimingEnum beforeorafter,
            NameValueMap context, out HandlingCodeEnum handlingcode)
        {
            handlingcode = HandlingCodeEnum.kEventNotHandled;

            // Mouse events are reattached only when the Results layer is active.
            if (m_currentRenderMode != RenderMode.Results) return;

            if (m_selectionHandler != null)
            {
                m_selectionHandler.ReattachPostMouseEvents();
            }
        }

        /// <summary>
        /// Other hides every client graphic and restores the hidden bodies. Analyze activates the
        /// model document, hides its bodies and reapplies the current mode's layers, but only when
        /// the document exists; otherwise the environment stays unchanged. The active view is
        /// redrawn in both cases.
        /// </summary>
        public void SetEnvironment(CurrentEnvironment currentEnvironment)
        {
            switch (currentEnvironment)
            {
                case CurrentEnvironment.Other:
                    m_currentEnvironment = CurrentEnvironment.Other;
                    ClientGraphicsHandler.HideAllGraphics();
                    ChangeVisibiltyOfGeometry(true);
                    break;
                case CurrentEnvironment.Analyze:
                    if (RennetorModelDocument.Document != null)
                    {
                        RennetorModelDocument.Document.Activate();
                        ChangeVisibiltyOfGeometry(false);
                        UpdateGraphics(m_currentRenderMode);
                        // The environment is recorded as Analyze only after the graphics were
                        // switched.
                        m_currentEnvironment = CurrentEnvironment.Analyze;
                    }
                    break;
                default:
                    // Any value other than Other or Analyze throws before the redraw.
                    throw new ArgumentOutOfRangeException("currentEnvironment");
            }
            RedrawActiveView();
        }

        /// <summary>
        /// Geom and Mesh set the same visibility (Geom and Mesh shown, Results and Draw hidden) and
        /// differ only in the stored mode. Results shows only its own layer. Draw refreshes the
        /// cache, empties the Draw layer, shows only Draw and draws the geometry again into it.
        /// </summary>
        internal void UpdateGraphics(RenderMode activatedRenderMode)
        {
            switch (activatedRenderMode)
            {
                case RenderMode.Geom:
                    m_currentRenderMode = RenderMode.Geom;
                    ClientGraphicsHandler.SetVisibility(RenderMode.Results, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Draw, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Geom, true);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Mesh, true);
                    break;

                case RenderMode.Mesh:
                    m_currentRenderMode = RenderMode.Mesh;
                    ClientGraphicsHandler.SetVisibility(RenderMode.Results, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Draw, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Geom, true);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Mesh, true);
                    break;

                case RenderMode.Results:
                    m_currentRenderMode = RenderMode.Results;
                    ClientGraphicsHandler.SetVisibility(RenderMode.Geom, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Mesh, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Results, true);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Draw, false);
                    break;

                case RenderMode.Draw:
                    m_currentRenderMode = RenderMode.Draw;
                    // The cache is refreshed before the clear so that later lookups by mode use
                    // current containers.
                    RefreshClientGraphics();
                    ClientGraphicsHandler.Clear(m_currentRenderMode);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Geom, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Mesh, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Results, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Draw, true);

                    var drawingGraphics = ClientGraphicsHandler.GetClientGraphics(m_currentRenderMode);
                    PlotGeometry(drawingGraphics, true, true);

                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Copies the static ScaleFactor into the three diagonal cells; the rest of the matrix is
        /// left unchanged.
        /// </summary>
        private void SetScaleFactor()
        {
            LogHandler.Log($"SetScaleFactor. ScaleFactor:{ScaleFactor}");

            if (scalingMatrix != null)
            {
                scalingMatrix.Cell[1, 1] = ScaleFactor;
                scalingMatrix.Cell[2, 2] = ScaleFactor;
                scalingMatrix.Cell[3, 3] = ScaleFactor;
            }
        }

        /// <summary>
        /// Sets ScaleFactor to 100 times the length unit value parsed with the invariant culture;
        /// for example "0.01" gives 1. If parsing fails, ScaleFactor keeps its old value, but the
        /// busy flag and the timed-out flag are still cleared.
        /// </summary>
        internal static void UpdateScaleFactor()
        {
            try
            {
                // Guard against running twice: while an update is running or waiting, later calls
                // return at once.
                if (updatingScaleFactor) return;

                updatingScaleFactor = true;

                Action updateScaleFactorAction = () =>
                {
                    var lengthUnitValue = CsCommands.GetLengthUnitValue();
                    double lengthUnit = 1;
                    if (double.TryParse(lengthUnitValue, NumberStyles.Float, CultureInfo.InvariantCulture, out lengthUnit))
                    {
                        ScaleFactor = 100 * lengthUnit;
                    }
                    UpdatingScaleFactorTimedOut = false;
                    updatingScaleFactor = false;
                };

                // When IxteTiaHandler is not blocked the update runs now; otherwise it is deferred
                // with a token that cancels after 12000 ms.
                if (!IxteTiaHandler.Blocked)
                {
                    updateScaleFactorAction();
                }
                else
                {
                    LogHandler.Log("IxteTiaHandler.Blocked = " + IxteTiaHandler.Blocked);

                    var cancellationTokenSource = new CancellationTokenSource(12000);
                    var cancellationToken = cancellationTokenSource.Token;
                    // On cancellation the busy flag is cleared so later calls can try again, and
                    // the timeout is recorded.
                    cancellationToken.Register(() =>
                    {
                        updatingScaleFactor = false;
                        UpdatingScaleFactorTimedOut = true;
                    });

                    IxteTiaHandler.DoAfterUnBlocked(updateScaleFactorAction, cancellationTokenSource.Token);
                }
            }
            catch (Exception e)
            {
                // Clears the busy flag so that a failure does not block later updates.
                LogHandler.LogException(e);
                updatingScaleFactor = false;
            }
        }

        /// <summary>
        /// Sets ScaleFactor to how many centimeters one document length unit is, e.g. 0.1 for a
        /// millimeter document and 2.54 for an inch document. A null document leaves the scale
        /// unchanged.
        /// </summary>
        internal static void SetScaleFactorFromDocument(Document document)
        {
            if (document != null)
            {
                ScaleFactor = document.UnitsOfMeasure.ConvertUnits(1, document.UnitsOfMeasure.LengthUnits,
                    UnitsTypeEnum.kCentimeterLengthUnits);
            }
        }

        internal void ClearAll()
        {
            //Will be cleared when processed.
            if (SynchronizationTriggeredInResultsBecauseOfGeometryChange) return;

            ClientGraphicsHandler.ClearAll();
        }

        /// <summary>
        /// Rebuilds both per-mode caches from ClientGraphicsHandler for every RenderMode value.
        /// </summary>
        internal void RefreshClientGraphics()
        {
            foreach (RenderMode renderMode in Enum.GetValues(typeof(RenderMode)))
            {
                m_clientGraphics[renderMode] = ClientGraphicsHandler.GetClientGraphics(renderMode);
                m_graphicsDataSets[renderMode] = ClientGraphicsHandler.GetGraphicsDataSets(renderMode);
            }
        }


        /// <summary>
        /// Runs the whole batch inside one global transaction on the model document, which End
        /// closes in finally even when a step fails. Color tables are composed first, so that each
        /// dataset's lookup in Plot(PlotDataSet) finds its min and max already set. Exceptions are
        /// swallowed.
        /// </summary>
        public void Plot(List<PlotDataSet> plotDataSets)
        {
            var transaction = m_inventorApplication.TransactionManager.StartGlobalTransaction(
                RennetorModelDocument.Document as _Document, "Plot");
            try
            {
                RefreshClientGraphics();

                var graphics = ClientGraphicsHandler.GetClientGraphics(m_currentRenderMode);
                var graphicsDataSets = ClientGraphicsHandler.GetGraphicsDataSets(m_currentRenderMode);

                ComposeColorTables(plotDataSets);

                foreach (PlotDataSet plotDataSet in plotDataSets)
                {
                    m_resultPriority++;
                    Plot(plotDataSet);
                }
            }
            catch (Exception)
            {
                // nothing to do, clear the exception.
            }
            finally
            {
                transaction.End();
            }
        }

        /// <summary>
        /// Checks that the model document exists and that its first view exists (Inventor
        /// collections start at 1), throwing with a message otherwise, then resets the color bar
        /// count.
        /// </summary>
        private void ResetColorBarAndTextPositions()
        {
            if (RennetorModelDocument == null)
            {
                throw new Exception("RENNETOR Model document is null.");
            }
            if (RennetorModelDocument.Views.Count == 0)
            {
                throw new Exception("RENNETOR Model document has no views.");
            }
            if (RennetorModelDocument.Views[1] == null)
            {
                throw new Exception("RENNETOR Model document view 1 is null.");
            }

            int top, left, bottom, right;
            RennetorModelDocument.Views[1].GetWindowExtents(out top, out left, out right, out bottom);

            m_numberOfColorBars = 0;
        }

        private void ResetPlotTitle()
        {
            m_titleOffset = 0;
            m_currentTitles.Clear();
        }

        /// <summary>
        /// Groups the datasets by PlotFeatureId and keeps one min/max pair per feature. A dataset
        /// is skipped if it has an empty ColorTableName, no PlotData, neither a "Color" nor an
        /// "IsoLevel" list, or an empty list. An explicit ColorRange wins over the data, with index
        /// 0 as min and index 1 as max. For example, two datasets of feature A with ranges 0..5 and
        /// -2..3 give one table for A set to -2..5.
        /// </summary>
        private IEnumerable<ColorTable> ComposeColorTables(List<PlotDataSet> plotDataSets)
        {
            // Initialize result list
            var colorTables = new List<ColorTable>();

            // Using all the datasets send via DesktopHost find max and min value for every Color Table and based on
            // the Color Table add this to the ColorTablesHandler with the corresponding max and min value
            try
            {
                var colorTablesInfo = new Dictionary<string, ColorTableInfo>();

                foreach (var plotDataSet in plotDataSets)
                {
                    if (plotDataSet.ColorTableName.Length == 0 || plotDataSet.PlotData == null)
                        continue;

                    //Only the ones with color and isolevels have any colors
                    if (!plotDataSet.PlotData.Data.ContainsKey("Color") &&
                        !plotDataSet.PlotData.Data.ContainsKey("IsoLevel"))
                        continue;

                    List<double> colorData;
                    if (plotDataSet.Representation == PlotDataSet.Representations.Vectors)
                    {
                        // For Vectors the Color information is stored both for the Start and End of the arrows
                        // so the stored Color list is twice as big as number of points which are supposed to
                        // get colored. This must be considered when picking a color from the Color list.
                        var vectorPlotData = plotDataSet.PlotData as VectorPlotData;

                        //This can be the case when the only result are NaNs
                        if (vectorPlotData.Data["Color"].Count == 0) continue;

                        colorData = vectorPlotData.Data["Color"];
                    }
                    else if (plotDataSet.PlotData.Data.ContainsKey("Color"))
                    {
                        colorData = plotDataSet.PlotData.Data["Color"];
                    }
                    else
                    {
                        colorData = plotDataSet.PlotData.Data["IsoLevel"];
                    }

                    //This can be the case when the only result are NaNs
                    if (colorData.Count == 0) continue;

                    // NaN entries are taken out before Max and Min so that they cannot become the
                    // range limits.
                    var max = plotDataSet.ColorRange != null
                        ? plotDataSet.ColorRange[1]
                        : colorData.Except(new[] { double.NaN }).Max();
                    var min = plotDataSet.ColorRange != null
                        ? plotDataSet.ColorRange[0]
                        : colorData.Except(new[] { double.NaN }).Min();

                    // The first dataset of a feature creates its entry; later ones only widen it.
                    if (!colorTablesInfo.ContainsKey(plotDataSet.PlotFeatureId))
                    {
                        colorTablesInfo.Add(plotDataSet.PlotFeatureId, new ColorTableInfo(plotDataSet.ColorTableName, max, min, plotDataSet.PlotFeatureId));
                    }
                    else
                    {
                        if (colorTablesInfo[plotDataSet.PlotFeatureId].Max < max)
                        {
                            colorTablesInfo[plotDataSet.PlotFeatureId].Max = max;
                        }
                        if (colorTablesInfo[plotDataSet.PlotFeatureId].Min > min)
                        {
                            colorTablesInfo[plotDataSet.PlotFeatureId].Min = min;
                        }
                    }
                }


                // Create new potentially new color tables.
                ColorTablesHandler.ClearColorTables();
                // All tables are cleared first, so only features found in this batch have a table
                // afterwards.
                foreach (var colorTableInfo in colorTablesInfo)
                {
                    var key = colorTableInfo.Key;
                    var value = colorTableInfo.Value;

                    var colorTable = ColorTablesHandler.GetColorTable(value.ColorTableName, key);
                    colorTable.SetMinMax(value.Min, value.Max);

                    colorTables.Add(colorTable);
                }
            }
            catch (Exception)
            {
                // nothing to do, clear the exception.
            }

            // On an exception, the list holds only the tables created before it.
            return colorTables;
        }

        /// <summary>
        /// Draws one dataset into the current mode's layer, then scales the new nodes and adds a
        /// color bar. Exceptions are swallowed, so in a batch one failing dataset does not stop the
        /// ones after it.
        /// </summary>
        public void Plot(PlotDataSet plotDataSet)
        {

            try
            {
                if (plotDataSet.SkipPlot) return;

                // Initialize local variables
                var representation = plotDataSet.Representation;

                //If there is no color data, we can skip this
                ColorTable colorTable = null;
                // The table comes from ColorTablesHandler by name and feature ID, so it carries
                // the range set by ComposeColorTables for that feature.
                if (plotDataSet.ColorTableName.Length != 0)
                {
                    colorTable = ColorTablesHandler.GetColorTable(plotDataSet.ColorTableName, plotDataSet.PlotFeatureId);
                }

                //Depending on the Representation call an appropriate plot function
                switch (representation)
                {
                    // Each case draws only when PlotData has the type expected for the
                    // representation; a mismatch draws nothing, but the steps after the switch
                    // still run.
                    case PlotDataSet.Representations.Mesh:
                        var paramMeshData = plotDataSet.PlotData as MeshPlotData;
                        if (paramMeshData != null)
                            PlotMeshData(plotDataSet,
                            RennetorModelDocument.Document,
                            false);
                        break;

                    case PlotDataSet.Representations.Points:
                        var pointDataSet = plotDataSet.PlotData as PointPlotData;
                        if (pointDataSet != null)
                            PlotPointData(plotDataSet, null, null);
                        break;

                    case PlotDataSet.Representations.TriangleData:
                        var triangleDataSet = plotDataSet.PlotData as TrianglePlotData;
                        if (triangleDataSet != null)
                            PlotTriangleData(plotDataSet, colorTable, RennetorModelDocument.Document, null, null);
                        break;

                    case PlotDataSet.Representations.Vectors:
                        var vectorDataSet = plotDataSet.PlotData as VectorPlotData;
                        if (vectorDataSet != null)
                            PlotVectorData(plotDataSet, colorTable, RennetorModelDocument.Document);
                        break;

                    // Lines are split further by PlotType: Edge3DTube draws tubes, Edge3DRibbon
                    // draws ribbons, and any other type draws plain lines.
                    case PlotDataSet.Representations.Lines:
                        var lineDataSet = plotDataSet.PlotData as LinePlotData;
                        if (lineDataSet != null)
                        {
                            if (plotDataSet.PlotType == PlotDataSet.PlotTypes.Edge3DTube)
                            {
                                PlotTubeData(plotDataSet, colorTable, RennetorModelDocument.Document);

                            }
                            else if (plotDataSet.PlotType == PlotDataSet.PlotTypes.Edge3DRibbon)
                            {
                                PlotRibbonData(plotDataSet, colorTable, RennetorModelDocument.Document);
                            }
                            else {
                                PlotLineData(plotDataSet, colorTable, RennetorModelDocument.Document, null,
                                null);
                            }

                            
                        }
                        break;

                    case PlotDataSet.Representations.Scalars:
                        var scalarsDataSet = plotDataSet.PlotData as ScalarPlotData;
                        if (scalarsDataSet != null)
                            PlotScalarsData(plotDataSet, colorTable, RennetorModelDocument.Document);
                        break;

                    default:
                        // An unknown representation throws, and the catch below swallows it, so
                        // nothing is scaled and no legend is drawn.
                        throw new ArgumentOutOfRangeException();
                }


                // Scaling reads m_clientGraphics for the current mode, so the cache must have been
                // filled by RefreshClientGraphics first.
                if (scale)
                {
                    ScaleGraphics(m_clientGraphics[m_currentRenderMode]);
                }

                if (colorTable != null && plotDataSet.ShowLegend)
                {

                    // Datasets with "Color" data get a color bar without iso levels; the others
                    // (iso level plots) pass their IsoLevels.
                    if (colorTable != null && plotDataSet.PlotData.Data.ContainsKey("Color"))
                    {
                        PlotColorBar(colorTable, RennetorModelDocument.Document, plotDataSet.DataRange, null);
                    }
                    else
                    {
                        PlotColorBar(colorTable, RennetorModelDocument.Document, plotDataSet.DataRange, plotDataSet.IsoLevels);
                    }
                }
            }
            catch (Exception)
            {
                // nothing to do, clear the exception.
            }
        }

        /// <summary>
        /// Applies the scale once per node: nodes listed as not scaled are skipped, and the node ID
        /// is recorded before the change, so a node is never scaled twice when later datasets
        /// rescan the same container.
        /// </summary>
        private void ScaleGraphics(ClientGraphics clientGraphics)
        {
            foreach (GraphicsNode graphicsNode in clientGraphics)
            {
                if (ClientGraphicsHandler.GraphicsNodesNoScale[m_currentRenderMode].Contains(graphicsNode.Id)) continue;
                if (ClientGraphicsHandler.ScaledGraphicsNodes[m_currentRenderMode].Contains(graphicsNode.Id)) continue;

                ClientGraphicsHandler.ScaledGraphicsNodes[m_currentRenderMode].Add(graphicsNode.Id);

                var graphicsNodeTransformation = graphicsNode.Transformation;

                // An infinite scale cell skips the multiply, but the node is still recorded as
                // scaled.
                if (!double.IsInfinity(scalingMatrix.Cell[1, 1]))
                    graphicsNodeTransformation.MultiplyBy(scalingMatrix);

                // The changed matrix is written back to the node's Transformation.
                graphicsNode.Transformation = graphicsNodeTransformation;
            }
        }

        /// <summary>
        /// Sets the mode, refreshes the cache and sets which layers are visible. Geom shows only
        /// Geom and Mesh shows Geom and Mesh, and both then plot the batch. Results only changes
        /// visibility and plots nothing.
        /// </summary>
        internal void Plot(List<PlotDataSet> plotDataSets, RenderMode renderMode)
        {
            m_currentRenderMode = renderMode;

            RefreshClientGraphics();

            switch (renderMode)
            {
                case RenderMode.Geom:
                    ClientGraphicsHandler.SetVisibility(RenderMode.Geom, true);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Mesh, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Results, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Draw, false);
                    Plot(plotDataSets);
                    break;

                case RenderMode.Mesh:
                    ClientGraphicsHandler.SetVisibility(RenderMode.Geom, true);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Mesh, true);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Results, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Draw, false);
                    Plot(plotDataSets);
                    break;

                case RenderMode.Results:
                    ClientGraphicsHandler.SetVisibility(RenderMode.Geom, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Mesh, false);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Results, true);
                    ClientGraphicsHandler.SetVisibility(RenderMode.Draw, false);
                    break;

                default:
                    // Draw has no case here and throws, after m_currentRenderMode has already been
                    // set.
                    throw new ArgumentOutOfRangeException("renderMode");
            }
        }

        /// <summary>
        /// Clears one layer. Results also resets the priority counter, last results, titles and
        /// color bar count; ResetColorBarAndTextPositions throws when the model document or its
        /// first view is missing, and that exception reaches the caller. The active view is updated
        /// at the end.
        /// </summary>
        internal void Clear(RenderMode renderMode)
        {
            ClientGraphicsHandler.Clear(renderMode);

            if (renderMode == RenderMode.Results)
            {
                m_resultPriority = 0;
                m_lastResults.Clear();
                ResetPlotTitle();
                ResetColorBarAndTextPositions();
            }

            if (renderMode == RenderMode.Mesh && m_selectionHandler != null)
            {
                // Clears the selection highlight when the Mesh layer is cleared.
                m_selectionHandler.HighlightSelected(0, null, false, -1, true);
            }

            m_inventorApplication.ActiveView.Update();
        }

        /// <summary>
        /// Hides (show false) or restores (show true) the model's surface bodies, including work
        /// surface bodies, for part and assembly documents. Does nothing when there is no model
        /// document. IsUpdatingGeometryVisibility is true for the whole run and is set back to
        /// false in finally.
        /// </summary>
        internal void ChangeVisibiltyOfGeometry(bool show)
        {
            if (RennetorModelDocument != null)
            {
                try
                {
                    IsUpdatingGeometryVisibility = true;

                    if (RennetorModelDocument.Document.DocumentType == DocumentTypeEnum.kPartDocumentObject)
                    {
                        UpdateBodyVisibility(RennetorModelDocument.SurfaceBodies, show);

                        var partDocument = RennetorModelDocument.Document as PartDocument;
                        if (partDocument != null && (partDocument.ComponentDefinition.WorkSurfaces != null))
                        {
                            foreach (WorkSurface workSurface in partDocument.ComponentDefinition.WorkSurfaces)
                            {
                                UpdateBodyVisibility(workSurface.SurfaceBodies, show);
                            }
                        }
                    }
                    else if (RennetorModelDocument.Document.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
                    {
                        // For assemblies, one call with show true restores every recorded body;
                        // the null collection is never read on that path.
                        if (show)
                        {
                            UpdateBodyVisibility(null, show);
                        }

                        foreach (ComponentOccurrence componentOccurrence in
                            ((AssemblyDocument)RennetorModelDocument.Document).ComponentDefinition
                                .Occurrences)
                        {
                            // When hiding, only visible occurrences are handled; when showing, all
                            // occurrences are handled.
                            if (show || componentOccurrence.Visible)
                            {
                                if (!show)
                                {
                                    // When showing, occurrence bodies are not handled here; the
                                    // recorded set already holds them.
                                    UpdateBodyVisibility(componentOccurrence.SurfaceBodies, show);
                                }

                                // Work surfaces are read from the part documents of unsuppressed
                                // occurrences. When showing, each such call restores the whole
                                // recorded set again, which has no further effect.
                                if (!componentOccurrence.Suppressed)
                                {
                                    var childDoc = componentOccurrence.Definition.Document as Document;
                                    if (childDoc.DocumentType == DocumentTypeEnum.kPartDocumentObject)
                                    {
                                        var partDocument = childDoc as PartDocument;
                                        if (partDocument != null && (partDocument.ComponentDefinition.WorkSurfaces != null))
                                        {
                                            foreach (WorkSurface workSurface in partDocument.ComponentDefinition.WorkSurfaces)
                                            {
                                                UpdateBodyVisibility(workSurface.SurfaceBodies, show);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // After a restore the record is emptied and the live link handler gets null;
                    // after hiding, the live link handler gets the set of hidden bodies.
                    if (show)
                    {
                        if (LiveLinkAutomationHandler != null)
                            LiveLinkAutomationHandler.SetHiddenBodiesToTransfer(null);
                        oneWindowHiddenBodies.Clear();
                    }
                    else
                    {
                        if (LiveLinkAutomationHandler != null)
                            LiveLinkAutomationHandler.SetHiddenBodiesToTransfer(oneWindowHiddenBodies);
                    }
                    IsUpdatingGeometryVisibility = false;
                }
            }
        }

        /// <summary>
        /// When showing, the collection passed in is ignored, and every recorded body is made
        /// visible; the set is not cleared here, its caller clears it. When hiding, only bodies
        /// that are visible now are hidden and recorded, so bodies that were already hidden stay
        /// hidden after a later restore.
        /// </summary>
        private void UpdateBodyVisibility(SurfaceBodies surfaceBodies, bool show)
        {
            if (show)
            {
                if (oneWindowHiddenBodies.Count != 0)
                {
                    foreach (var surfaceBody in oneWindowHiddenBodies)
                    {
                        surfaceBody.Visible = true;
                    }
                }
            }
            else
            {
                foreach (SurfaceBody surfaceBody in surfaceBodies)
                {
                    if (surfaceBody.Visible)
                    {
                        surfaceBody.Visible = false;

                        if (!oneWindowHiddenBodies.Contains(surfaceBody))
                        {
                            oneWindowHiddenBodies.Add(surfaceBody);
                        }
                    }
                }
            }
        }
    }
}
