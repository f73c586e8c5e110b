/*
 * Draws result graphics into Inventor client graphics for the current render mode. When redrawn in
 * results mode it replots the queued plot features from the last results. It adds title text and
 * color bars as overlays pinned to screen positions. It builds triangle meshes coloured from a
 * color table, a uniform color or per-vertex RGB data, and records color settings on matching plot
 * data sets. The graphics and data sets used are those stored under m_currentRenderMode, and new
 * IDs come from ClientGraphicsHandler. m_titleOffset and m_numberOfColorBars are kept between
 * calls, so successive titles stack downward and successive color bars move right.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Rennetor.InventorOneWindowAddIn.Graphics.PlotDataHandling;
using Inventor;
using stdole;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Point = Inventor.Point;

namespace Rennetor.InventorOneWindowAddIn.Graphics
{
    internal partial class GraphicsHandler : IDisposable
    {
        /// <summary>
        /// Only Results mode does any work here; Geom, Mesh and Draw leave the view as it is, and
        /// any other enum value throws.
        /// </summary>
        internal void RedrawActiveView()
        {
            switch (m_currentRenderMode)
            {
                case RenderMode.Geom:
                case RenderMode.Mesh:
                case RenderMode.Draw:
                    break;
                    
                case RenderMode.Results:
                    // The queue holds plot feature IDs. The matching data sets from m_lastResults
                    // are plotted together, and the queue is then cleared so the same features are
                    // not plotted again on the next redraw.
                    if (m_plotQueue.Count != 0)
                    {
                        List<PlotDataSet> plotDataSets = m_lastResults.Where((pd) => m_plotQueue.Contains(pd.PlotFeatureId)).ToList();
                        Plot(plotDataSets);
                        m_plotQueue.Clear();
                    }
                    
                    // When the interactive feature allows redraw, the event's handlers take care
                    // of the refresh; otherwise the active view is only updated.
                    if (m_interactiveFeature.allowRedraw)
                        RedrawnInteractionGraphicsEvent();
                    else
                        m_inventorApplication.ActiveView.Update(); 

                    // This runs after every results redraw, whichever refresh path was taken
                    // above.
                    m_selectionHandler.ReattachPostMouseEvents();
                    break;
                  
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

   
        /// <summary>
        /// An empty title, or one already in m_currentTitles, is skipped, so each distinct title is
        /// drawn once per entry in that set.
        /// </summary>
        internal void PlotTitle(string title)
        {
            if (title == "")
                return;
            if (m_currentTitles.Contains(title))
                return;

            m_currentTitles.Add(title);
            
            // Only CRLF separates lines; a title that uses a bare newline stays on a single line.
            List<string> lines = Regex.Split(title, "\r\n").ToList();
            
            ClientGraphics clientGraphics = m_clientGraphics[m_currentRenderMode];
            GraphicsDataSets dataSets = m_graphicsDataSets[m_currentRenderMode];

            // All lines of one title share this node.
            GraphicsNode nodeText = clientGraphics.AddNode(this.ClientGraphicsHandler.GetFreeGraphicsNodeId);

            foreach (var line in lines)
            {
                // Each line is centred horizontally at half the view width. Y is 25 plus the
                // running offset, which grows by 15 per line and carries over between calls.
                // Example: the first two-line title sits at Y 25 and 40, and the next title starts
                // at 55.
                Point2d offset = m_inventorApplication.TransientGeometry.CreatePoint2d(0, 0);
                offset.Y = 25 + m_titleOffset;
                offset.X = m_inventorApplication.ActiveView.Width / 2;
                
                TextGraphics textGraphics = AddTextGraphics(line, m_overlayAnchor, nodeText, false,System.Drawing.KnownColor.LightBlue);
                textGraphics.HorizontalAlignment = HorizontalTextAlignmentEnum.kAlignTextCenter;
                textGraphics.VerticalAlignment = VerticalTextAlignmentEnum.kAlignTextUpper;
                textGraphics.SetViewSpaceAnchor(m_overlayAnchor, offset, ViewLayoutEnum.kTopLeftViewCorner);
                m_titleOffset += 15;
            }
        }

        /// <summary>
        /// Works out tick values, either as round steps over the color table's range or as the
        /// given iso levels, and stores them on colorTable. It then renders the bar bitmap, adds it
        /// as a screen-pinned image, and labels it with min/max text, an optional exponent and
        /// per-tick text. Each bar drawn moves the next one xOffset pixels right. Any exception
        /// ends the drawing without a log entry.
        /// </summary>
        internal void PlotColorBar(ColorTable colorTable, Document document, double[] dataRange, double[] isoLevels = null)
        {
            // Origin of the color bar
            const int y = 100;
            // These constants are pixel distances in view space, measured from the top-left corner
            // of the view.
            const int xOffset = 80;
            // The length of the color bar
            const int length = 230;
            // Offset for the tick values
            const int tickOffset = 20;
            try
            {
                int significant;
                int currentNumberOfTicks;
                List<double> tickValues;
                if (isoLevels == null)
                {
                    // Significant number (order of magniture), if 2 value is E+02
                    double largestAbs = Math.Max(Math.Abs(colorTable.m_minValue), Math.Abs(colorTable.m_maxValue));
                    // The order of magnitude of the largest absolute bound: for a range of -3 to
                    // 250 it is floor(log10(250)) = 2. A zero bound gives 0, because Log10(0)
                    // would be negative infinity.
                    significant = largestAbs == 0 ? 0 : (int)(Math.Floor(Math.Log10(largestAbs)));

                    // The tick could have any value given by the following intervals * 10^order of magnitude
                    double[] ticksIntervals = new double[] { 0.01, 0.02,  0.05, 0.1, 0.2,  0.5, 0.1, 2, 5, 10, 20, 50 , 100, 200, 500, 1000};

                    // Maximum number of ticks
                    int maxNumberOfTicks = 10;

                    // Number of ticks
                    int numberOfTicks;

                    // Local tick interval (could have any of the ticksIntervals value)
                    double tickInterval = 0;
                    // Fist stage set the significant to the largest data number, check the number of ticks
                    // if higher than the maximum number of ticks, lower the significant by one and check again
                    tickValues = new List<double>(numberOfTicks = 0);
                    // When min equals max, the interval search is skipped and the single tick is
                    // the max value.
                    if (colorTable.m_maxValue!= colorTable.m_minValue)
                    {
                        // Up to five passes are made, and the loop ends as soon as an interval is
                        // found. Each pass tries the candidates in order and takes the first that
                        // gives a count strictly between 1 and 10. Example for 0 to 250 with
                        // significant 2: 250/100 = 2.5, divided by 0.5 gives 5, so the interval is
                        // 0.5 and the step is 50.
                        for (int i = 5; tickInterval == 0 && i > 0; i--)
                        {
                            foreach (var ticksInterval in ticksIntervals)
                            {
                                double interval = ticksInterval;
                                // Calculate the number of ticks with the current significant and tick interval
                                double number = (colorTable.m_maxValue - colorTable.m_minValue) / Math.Pow(10, significant) / interval;
                                // If lower than the maximum number of ticks, but higher than 1, set the interval as the currentTickInterval
                                if (number < maxNumberOfTicks && number > 1.0)
                                {
                                    tickInterval = interval;
                                    numberOfTicks = (int)Math.Floor(number);
                                    break;
                                }
                            }
                            // If none of the current ticksIntervals renders a valuable number of ticks
                            // decrease the significant and try again
                            if (tickInterval == 0)
                            {
                                // No candidate fitted at this magnitude, so the next pass tries
                                // ten times finer steps.
                                significant--;
                            }
                        }

                        // Calculate the tick values
                        for (int i = 0; i < numberOfTicks; i++)
                        {
                            // C# % keeps the sign of the dividend, so min minus (min % step)
                            // rounds min toward zero to a multiple of the step. A zero min starts
                            // at 0 (0, 50, 100, ...). For min -130 with step 50: -130 % -50 = -30,
                            // so the ticks start at -100. For a positive min of 30: 30 % -50 = 30,
                            // so the base is 0 and (i+1) starts the ticks at 50.
                            if (colorTable.m_minValue == 0)
                                tickValues.Add(i * tickInterval * Math.Pow(10, significant));
                            else if(colorTable.m_minValue<0)
                                tickValues.Add(i * tickInterval * Math.Pow(10, significant) + colorTable.m_minValue -((colorTable.m_minValue % (-tickInterval * Math.Pow(10, significant)))));
                            else
                                tickValues.Add((i+1) * tickInterval * Math.Pow(10, significant) + colorTable.m_minValue - ((colorTable.m_minValue % (-tickInterval * Math.Pow(10, significant)))));
                        }
                        // Adds one more step if it still stays below max. In the 0 to 250 example,
                        // 200 + 50 is not below 250, so nothing is added here.
                        if (tickValues[numberOfTicks - 1] + tickInterval * Math.Pow(10, significant) < colorTable.m_maxValue)
                        {
                            tickValues.Add(tickValues[numberOfTicks - 1] + tickInterval * Math.Pow(10, significant));
                            numberOfTicks++;
                        }

                        // Exact floating-point equality: when the next step lands on max, max
                        // itself becomes the last tick, so the example ends with 0, 50, ..., 250.
                        if (tickValues[numberOfTicks - 1] + tickInterval * Math.Pow(10, significant) == colorTable.m_maxValue)
                        {
                            tickValues.Add(colorTable.m_maxValue);
                            numberOfTicks++;
                        }
                    }
                    else
                    {
                        tickValues.Add(colorTable.m_maxValue);
                        numberOfTicks++;
                    }
                    currentNumberOfTicks = numberOfTicks;
                }
                else
                {
                    // For iso levels, the magnitude comes from the first and last level, and the
                    // levels themselves are the ticks.
                    significant = (int) (Math.Floor(Math.Log10(Math.Max(Math.Abs(isoLevels.First()),
                                                                        Math.Abs(isoLevels.Last())))));
                    currentNumberOfTicks = isoLevels.Length;
                    tickValues = isoLevels.ToList();
                }
                // tickValues is the same list object assigned to colorTable.m_tickValues below, so
                // the exponent scaling further down changes the color table's ticks too.
                int numberOfTicksInBar = currentNumberOfTicks;
                // Set the tick values
                colorTable.m_tickValues = tickValues;
                // Generate colorbar and convert to stdole.IPictureDisp
                Bitmap colorbar = colorTable.GetColorBar(isoLevels);
                // A null bitmap draws nothing and leaves m_numberOfColorBars unchanged.
                if (colorbar != null)
                {
                    // Get the current graphics data set and client graphics
                    GraphicsDataSets dataSets = m_graphicsDataSets[m_currentRenderMode];
                    GraphicsImageSet imageSet = dataSets.CreateImageSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                    ClientGraphics clientGraphics = m_clientGraphics[m_currentRenderMode];

                    int topRuler, leftRuler, bottomRuler, rightRuler;

                    // The out parameters come back as left, top, right, bottom. rightRuler is used
                    // below both as the height limit for the bar and, halved, as its vertical
                    // centre.
                    document.Views[1].GetWindowExtents(out leftRuler, out topRuler, out rightRuler, out bottomRuler);
                    IPictureDisp ipd;
                    // A bar at least rightRuler tall in a visible view is scaled to four fifths of
                    // rightRuler. Example: rightRuler 500 and height 600 give factor 0.667, so the
                    // bar becomes 400 px tall. The resized copy is disposed once it has been
                    // converted.
                    if (colorbar.Height >= rightRuler && document.Views[1].Visible)
                    {
                        double factor = (rightRuler*4.0/5.0) / colorbar.Height;

                        using (Bitmap colorbarResized = new Bitmap(colorbar, Convert.ToInt32(colorbar.Width * factor), Convert.ToInt32(colorbar.Height * factor)))
                        {
                            ipd = ResourceHandler.ConverterForImageAndIPictureDisp.ConvertWithHandleCheck(colorbarResized);
                        }
                    }
                    else
                    {
                        ipd = ResourceHandler.ConverterForImageAndIPictureDisp.ConvertWithHandleCheck(colorbar);
                    }
                    if (ipd != null)
                    {
                        try
                        {
                            // Iso-level bars pass this color as the image's transparent color.
                            // Continuous bars pass Missing.Value, which leaves that optional COM
                            // argument out.
                            if (isoLevels != null)
                            {
                                Inventor.Color color = this.m_inventorApplication.TransientObjects.CreateColor(254, 253, 252); // Transparent color
                                imageSet.Add(1, ipd, color);
                            }
                            else
                            {
                                imageSet.Add(1, ipd, Missing.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHandler.LogException(ex);
                        }
                    }
                    // Add position and create pointer
                    Point2d pos = m_inventorApplication.TransientGeometry.CreatePoint2d(y + xOffset * m_numberOfColorBars, rightRuler / 2d);
                    RennetorModelDocument.Views[1].Camera.ViewToModelSpace(pos);

                    GraphicsCoordinateSet coordSet = dataSets.CreateCoordinateSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                    GraphicsNode nodeColor = clientGraphics.AddNode(this.ClientGraphicsHandler.GetFreeGraphicsNodeId);
                    PointGraphics overlayPoint = nodeColor.AddPointGraphics();
                    overlayPoint.SetCustomImage(imageSet, 1);
                    // The image's only coordinate is the shared overlay anchor. SetViewSpaceAnchor
                    // then pins it to pixel position pos from the top-left corner, so the camera
                    // does not move it.
                    coordSet.Add(1, m_overlayAnchor);
                    overlayPoint.CoordinateSet = coordSet;

                    // BurnThrough draws the bar in front of model geometry.
                    overlayPoint.BurnThrough = true;
                    overlayPoint.SetViewSpaceAnchor(m_overlayAnchor, pos, ViewLayoutEnum.kTopLeftViewCorner);

                    // Data range
                    if (dataRange[0] != dataRange[1] || numberOfTicksInBar != 1) // if the value is only zero then it should not plot it
                    {
                    double max = dataRange[1];
                    double min = dataRange[0];

                    Point2d offsetMax = m_inventorApplication.TransientGeometry.CreatePoint2d(y + xOffset * m_numberOfColorBars - 10, rightRuler / 2d - length);
                    TextGraphics textMax = AddTextGraphics(max.ToString("G5", CultureInfo.InvariantCulture), m_overlayAnchor, nodeColor, false);
                    textMax.HorizontalAlignment = HorizontalTextAlignmentEnum.kAlignTextCenter;
                    textMax.VerticalAlignment = VerticalTextAlignmentEnum.kAlignTextUpper;
                    textMax.SetViewSpaceAnchor(m_overlayAnchor, offsetMax, ViewLayoutEnum.kTopLeftViewCorner);
                    // Front-facing pixel scaling keeps the text facing the screen at a constant
                    // size in pixels.
                    textMax.SetTransformBehavior(m_overlayAnchor, DisplayTransformBehaviorEnum.kFrontFacingAndPixelScaling, 1);

                    Point2d offsetMin = m_inventorApplication.TransientGeometry.CreatePoint2d(y + xOffset * m_numberOfColorBars - 10, rightRuler / 2d + length);
                    TextGraphics textMin = AddTextGraphics(min.ToString("G5", CultureInfo.InvariantCulture), m_overlayAnchor, nodeColor, false);
                    textMin.HorizontalAlignment = HorizontalTextAlignmentEnum.kAlignTextCenter;
                    textMin.VerticalAlignment = VerticalTextAlignmentEnum.kAlignTextUpper;
                    textMin.SetViewSpaceAnchor(m_overlayAnchor, offsetMin, ViewLayoutEnum.kTopLeftViewCorner);
                    textMin.SetTransformBehavior(m_overlayAnchor, DisplayTransformBehaviorEnum.kFrontFacingAndPixelScaling, 1);

                    }
                    // Second round
                    if (significant > 3 || significant < -2)
                    {
                        for (var i = 0; i < numberOfTicksInBar; i++)
                        {
                            tickValues[i] = tickValues[i]/Math.Pow(10, significant);
                        }

                        string addSignsignificant = significant > 0 ? "+" : "-";
                        string addZerosigificant = Math.Abs(significant) < 10 ? "0" : "";
                        var eToSignificant = AddTextGraphics("E" + addSignsignificant + addZerosigificant + Math.Abs(significant), m_overlayAnchor, nodeColor, false);
                        // The exponent label sits 30 px left of the bar's X and 12 px above the
                        // top edge of the unscaled bitmap.
                        Point2d tick = m_inventorApplication.TransientGeometry.CreatePoint2d(y + xOffset * m_numberOfColorBars - tickOffset - 10, rightRuler / 2d - colorbar.Height / 2 - 12);
                        eToSignificant.HorizontalAlignment = HorizontalTextAlignmentEnum.kAlignTextCenter;
                        eToSignificant.VerticalAlignment = VerticalTextAlignmentEnum.kAlignTextUpper;
                        eToSignificant.SetViewSpaceAnchor(m_overlayAnchor, tick, ViewLayoutEnum.kTopLeftViewCorner);
                        eToSignificant.SetTransformBehavior(m_overlayAnchor, DisplayTransformBehaviorEnum.kFrontFacingAndPixelScaling, 1);
                    }

                    // Tick labels start 20 px left of the bar at its top edge and move down by
                    // colorTable.m_tickLocations[i]. Location i is paired with tick value n-1-i,
                    // so the first location gets the last value in the list.
                    TextGraphics[] ticksText = new TextGraphics[numberOfTicksInBar];
                    Point2d tickAnchor = m_inventorApplication.TransientGeometry.CreatePoint2d(y + xOffset * m_numberOfColorBars - tickOffset, rightRuler / 2d - colorbar.Height / 2);
                    for (var i = 0; i < numberOfTicksInBar; i++)
                    {
                        // Each label gets its own copy of the point, so tickAnchor is not changed
                        // by the Y shift.
                        var tickOffsetCoordinates = tickAnchor.Copy();
                        tickOffsetCoordinates.Y += colorTable.m_tickLocations[i];
                        var tickParentNode = nodeColor;
                        // Tick text
                        ticksText[i] = AddTextGraphics(tickValues[numberOfTicksInBar - 1 - i].ToString("G5", CultureInfo.InvariantCulture), m_overlayAnchor, tickParentNode, false);
                        ticksText[i].HorizontalAlignment = HorizontalTextAlignmentEnum.kAlignTextLeft;
                        ticksText[i].VerticalAlignment = VerticalTextAlignmentEnum.kAlignTextUpper;
                        ticksText[i].SetViewSpaceAnchor(m_overlayAnchor, tickOffsetCoordinates.Copy(), ViewLayoutEnum.kTopLeftViewCorner);
                        ticksText[i].SetTransformBehavior(m_overlayAnchor, DisplayTransformBehaviorEnum.kFrontFacingAndPixelScaling, 1);
                    }
                    // Only a bar that was actually drawn moves the next one to the right.
                    m_numberOfColorBars++;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Adds an image to the Inventor graphics with the desired transparent color (optional).Output is a pointer to the image point-graphics
        /// </summary>
        /// <param name="bitmap">The image</param>
        /// <param name="x"> Coord 1 in 3d space</param>
        /// <param name="y"> Coord 2 in 3d space</param>
        /// <param name="z"> Coord 3 in 3d space</param>
        /// <param name="transparentColor">Optional: Type of transparent color e.g. { 254, 253, 252, 1d }</param>
        /// <returns>Output is a pointer to the image point-graphics</returns>
        private PointGraphics AddImagePointGraphics(Bitmap bitmap, int x, int y, int z, byte[] transparentColor = null)
        {
            // Output PointGraphics
            PointGraphics pointGraphics = null;
            // Any failure is logged and null is returned; the caller gets the point graphics only
            // when every step succeeds.
            try
            {
                // Create the image set and add the image to the graphics data set
                Point point = m_inventorApplication.TransientGeometry.CreatePoint(x, y, z);
                GraphicsDataSets dataSets = m_graphicsDataSets[m_currentRenderMode];
                ClientGraphics clientGraphics = m_clientGraphics[m_currentRenderMode];
                GraphicsImageSet imageSet = dataSets.CreateImageSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                //  Convert the bitmap to a StdOle.IpictureDisp
                IPictureDisp ipd = ResourceHandler.ConverterForImageAndIPictureDisp.ConvertWithHandleCheck(bitmap);
                int testcount = imageSet.Count;
                // Without a transparent color, the two-argument Add is used, so the image has no
                // transparency key.
                if (transparentColor == null)
                {
                    imageSet.Add(1, ipd);
                }
                else
                {
                    imageSet.Add(1, ipd, transparentColor);
                }
                // Create a coordinate set for 3d space
                GraphicsCoordinateSet coordSet = dataSets.CreateCoordinateSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                GraphicsNode nodeImage = clientGraphics.AddNode(this.ClientGraphicsHandler.GetFreeGraphicsNodeId);
                // Create a overlay point
                pointGraphics = nodeImage.AddPointGraphics();
                pointGraphics.SetCustomImage(imageSet, 1);
                // Unlike the overlays above, this image sits at a model-space point with no
                // view-space anchor, so it moves with the model.
                coordSet.Add(1, point);
                pointGraphics.CoordinateSet = coordSet;

                // The image should alyways be on top, hece the burnthrough attribute
                pointGraphics.BurnThrough = true;
            }
            catch (Exception ex)
            {
                // Log errors
                LogHandler.LogException(ex);
            }
            return pointGraphics;

        }

        /// <summary>
        /// A name such as "_uniform_255" carries an integer color: the digits after the prefix go
        /// to SetColor and nothing else is stored. Non-numeric digits throw FormatException, which
        /// is logged. Any other name is stored, with its intervals and the continuity flag, on
        /// every last-result set that has this plotId and holds Color or IsoLevel data.
        /// </summary>
        private void StoreColorDataInPlotDataSet(string plotId, string colorTableName, double[,] intervals, bool isContinuos = true)
        {
            try
            {
                if (colorTableName.StartsWith("_uniform_"))
                {
                    // SetColor works on the feature of the last entry in m_lastResults, not on
                    // plotId.
                    SetColor(int.Parse(colorTableName.Replace("_uniform_", "")));
                    return;
                }

                IEnumerable<PlotDataSet> plotDataSets = m_lastResults.Where(pdset => pdset.PlotFeatureId.Equals(plotId)
                                                                                    && pdset.PlotData.Data != null
                                                                                    && (pdset.PlotData.Data.ContainsKey("Color") || pdset.PlotData.Data.ContainsKey("IsoLevel")));
                foreach (PlotDataSet plotDataSet in plotDataSets)
                {
                    plotDataSet.ColorTableName = colorTableName;
                    plotDataSet.ColorIntervals = intervals;
                    plotDataSet.isContinuos = isContinuos;
                }
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Sets the color only on data sets of the most recent feature that have no color yet; sets
        /// that already have one keep it. An empty m_lastResults makes Last() throw, and the
        /// caller's catch logs it.
        /// </summary>
        private void SetColor(int color)
        {
            string plotId = m_lastResults.Last().PlotFeatureId;
            IEnumerable<PlotDataSet> plotDataSets = m_lastResults.Where(pdset => pdset.PlotFeatureId.Equals(plotId));
            foreach (PlotDataSet plotDataSet in plotDataSets)
            {
                if (!plotDataSet.isColorSet)
                {
                    plotDataSet.isColorSet = true;
                    plotDataSet.UniformColor = color;
                }
            }
        }

        /// <summary>
        /// Builds one triangle mesh node from a TrianglePlotData. It creates the coordinates, the
        /// indices, optional normals and a color set chosen from the color table, a uniform color
        /// or RGB data. The mesh is then marked either as a selectable drawing or as a result
        /// graphic. Other plot data types return without drawing, and missing graphics containers
        /// default to those of the current render mode.
        /// </summary>
        internal void PlotTriangleData(PlotDataSet plotDataSet,  ColorTable colorTable, Document document, ClientGraphics clientGraphics=null, GraphicsDataSets graphicsDataSets = null)
        {
            try
            {
            TrianglePlotData plotData = plotDataSet.PlotData as TrianglePlotData;
            if (plotData == null)
                return;
            // The set's Selectable flag is copied only when it is true; a plot data already marked
            // selectable stays selectable.
            if (plotDataSet.Selectable)
                plotData.Selectable = plotDataSet.Selectable;
            
            // isDrawing always equals plotData.Selectable; it later keeps RGB data off selectable
            // drawings.
            bool isDrawing = plotData.Selectable;
            if (plotData.Selectable)
                isDrawing = true;
            if (clientGraphics == null)
                clientGraphics = m_clientGraphics[m_currentRenderMode];
            if (graphicsDataSets == null)
                graphicsDataSets = m_graphicsDataSets[m_currentRenderMode];
            // Add new node in graphics
            GraphicsCoordinateSet coordinates = null;
            GraphicsNode node = null;

            // Which dataName am i looking for?
            string dataName =  "Color";
            // Color data takes precedence over IsoLevel. With neither present the name stays
            // "Color", so the NaN filter below is skipped.
            if (plotDataSet.PlotData.Data.ContainsKey("Color"))
                dataName = "Color";
            else if (plotDataSet.PlotData.Data.ContainsKey("IsoLevel"))
                dataName = "IsoLevel";

            // NaN values are filtered by data name before coordinates and indices are read into
            // the graphics data sets.
            if (plotDataSet.PlotData.Data.ContainsKey(dataName) && plotDataSet.PlotData.Data[dataName].Exists(Double.IsNaN))
                        plotData.FilterElementsFromNaN(dataName);

                #region Create geometry data

                coordinates = graphicsDataSets.CreateCoordinateSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                coordinates.PutCoordinates(plotData.Coordinates.ToArray());

                GraphicsIndexSet indices = graphicsDataSets.CreateIndexSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                indices.PutIndices(plotData.Elements.ToArray());
                #endregion

                #region Within: Create Normal indices for every new node
                NormalsSet normalsSet = null;
                if (plotData.Normals != null)
                {
                    GraphicsNormalSet normals = null;
                    GraphicsIndexSet normalIndices = null;
                    normals = graphicsDataSets.CreateNormalSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                    normals.PutNormals(plotData.Normals.ToArray());
                    // Per-node normals use their own index list when one is given, and otherwise
                    // share the triangle indices. Any other binding gets a single index 1, so one
                    // normal serves the whole mesh.
                    if (plotData.NormalsBinding == NormalsBinding.PerNode)
                    {
                        if (plotData.NormalIndicies != null)
                        {
                            normalIndices = graphicsDataSets.CreateIndexSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                            normalIndices.PutIndices(plotData.NormalIndicies.ToArray());
                        }
                        else
                        {
                            normalIndices = indices;
                        }
                    }
                    else
                    {
                        normalIndices = graphicsDataSets.CreateIndexSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                        normalIndices.PutIndices(new[] { 1 });
                    }
                    normalsSet = new NormalsSet(normals, normalIndices, plotData.NormalsBinding);
                }
                #endregion

                node = clientGraphics.AddNode(this.ClientGraphicsHandler.GetFreeGraphicsNodeId);

                // The node's Selectable is set from the plot data, so selectable drawings can be
                // picked.
                node.Selectable = plotData.Selectable;
                if (plotData.DisplayName != null)
                    node.DisplayName = plotData.DisplayName;

                // Selectable nodes are registered under their label in the selection handler, so a
                // later pick can be mapped back to the label by node ID.
                if (plotData.RennetorLabel != null && plotData.Selectable)
                {
                    m_selectionHandler.CurrentSelectableEntities[plotData.RennetorLabel] = node.Id;
                }

                #region Create graphics
                TriangleGraphics graphics;
                // The reverse and symmetric flags are applied to the shared color table before
                // colors are computed. Colors are written only when ColorRange is set; otherwise
                // the color set is passed without colors.
                if (colorTable != null)
                {
                    GraphicsColorSet colorSet = graphicsDataSets.CreateColorSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                    colorTable.ReverseColorTable(plotDataSet.isReverseColorTable);
                    colorTable.SymmetricColorTable(plotDataSet.isSymmetricColorTable);
                    if (plotDataSet.ColorRange != null)
                        colorSet.PutColors(colorTable.GetColors(plotData.Data[dataName].ToArray(), plotDataSet.ColorRange));
                    // Draw the triangles
                    graphics = DrawIndexedTriangles(node, coordinates, indices, normalsSet, colorSet);
                }
                else // If there is no data to draw the color, then use RGB 
                {
                    // Without a color table, a uniform color comes first. The ARGB integer loses
                    // its alpha, and its three bytes give a single color for the whole mesh.
                    GraphicsColorSet colorSet = null;
                    if (plotDataSet.UniformColor.HasValue)
                    {
                        Color color = Color.FromArgb(plotDataSet.UniformColor.Value);
                        byte[] rgb = { color.R, color.G, color.B };
                        colorSet = graphicsDataSets.CreateColorSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                        colorSet.PutColors(rgb);
                    }
                    else if (plotData.Data.ContainsKey("RGB") && !isDrawing)
                    {
                        var item = plotData.Data["RGB"];
                        if (item.Count > 0)
                        {
                            colorSet = graphicsDataSets.CreateColorSet(this.ClientGraphicsHandler.GetFreeGraphicsDataSetId);
                            colorSet.PutColors(Array.ConvertAll(plotData.Data["RGB"].ToArray(), Convert.ToByte));
                        }
                    }
                    if (colorSet != null)
                    {
                        graphics = DrawIndexedTriangles(node, coordinates, indices, normalsSet, colorSet);
                    }
                    else
                    {
                        graphics = DrawIndexedTriangles(node, coordinates, indices, normalsSet);

                    }
                }

                #endregion
                // The else belongs to the inner Selectable check. Selectable drawings get depth
                // priority 15 and the document's default appearance. Results get m_resultPriority
                // and store their graphics on the data set as CreatedGraphicsObject.
                if (graphics != null)
                    if (plotData.Selectable)
                    {
                        graphics.DepthPriority = 15;
                        Asset appearanceAsset = GetDefaultAppearanceAsset(document);
                        if (appearanceAsset is Asset)
                        {
                            node.Appearance = appearanceAsset;
                        }
                    }
                    else
                    {
                        graphics.DepthPriority = m_resultPriority;
                        plotDataSet.CreatedGraphicsObject = graphics;
                    }
                    
            }
            catch (Exception ex)
            {

                // The log holds the exception and any inner exception. It also notes a zero
                // element index, since Inventor index sets count from one.
                LogHandler.LogException(ex);
                if (ex.InnerException != null)
                    LogHandler.LogException(ex.InnerException, "InnerException");
                
                if (plotDataSet.PlotData != null)
                {
                    TrianglePlotData plotDataCheck = plotDataSet.PlotData as TrianglePlotData;
                    if (plotDataCheck != null && plotDataCheck.Elements.Contains(0))
                    {
                        LogHandler.Log("Elements index contains a zero value.");
                    }
                }
            }

        }

        /// <summary>
        /// Only part and assembly documents are searched; other document types return null. The
        /// asset is looked up by the name "Default". A failed lookup is logged and also returns
        /// null, which callers guard against with an is-Asset check.
        /// </summary>
        private static Asset GetDefaultAppearanceAsset(Document document)
        {
            try
            {
                DocumentTypeEnum documentType = document.DocumentType;
                AssetsEnumerator appearanceAssets = null;
                switch (documentType)
                {
                    case DocumentTypeEnum.kAssemblyDocumentObject:
                        var assemblyDocument = document as AssemblyDocument;
                        appearanceAssets = assemblyDocument.AppearanceAssets;
                        break;
                    case DocumentTypeEnum.kPartDocumentObject:
                        var partDocument = document as PartDocument;
                        appearanceAssets = partDocument.AppearanceAssets;
                        break;
                }
                if (appearanceAssets is AssetsEnumerator)
                {
                    Asset defaultAssetForAll = appearanceAssets["Default"];
                    return defaultAssetForAll;
                }
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex, "Could not retrieve the default appearance asset");
            }
            return null;
        }
    }
}
