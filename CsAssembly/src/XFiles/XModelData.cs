using IxteTia.Bridge;
using Rennetor.NData;
using System;

namespace IxteTia.XFiles {

    /// <summary>
    /// Queries and updates model data by running named model-data commands through the main
    /// window's command manager on the player.
    /// </summary>
    public class XModelData {
        X x;

        public XModelData(X x) {
            this.x = x;
        }

        /// <summary>
        /// Set a given command therein including its data.
        /// </summary>
        /// <param name="command">Model data command to execute.</param>
        protected void setModelData(ModelDataCommand command) {
            // The command is run through the player's Execute so it goes through the same path as
            // the UI actions; the answer is not used.
            x.Player.Execute(delegate() {
                x.MainWindow.CommandManager.RunAndWait(command);
            });
        }

        /// <summary>
        /// Execute a given command and return the model data of its answer.
        /// </summary>
        /// <param name="command">Model data command to execute.</param>
        /// <returns>Result of command execution.</returns>
        protected NModelData getModelData(ModelDataCommand command) {
            // The answer is captured by the delegate; this relies on Execute finishing the
            // delegate before it returns, otherwise answer would still be null below.
            CommandAnswer answer = null;
            x.Player.Execute(delegate() {
                answer = x.MainWindow.CommandManager.RunAndWait(command);
            });
            // Every getter below unpacks one typed field of this model data, so the command's
            // result type must match the field that is read.
            return answer.TestData.ModelData;
        }
        
        /// <summary>
        /// Returns the number of degrees of freedom held at a solution info section.
        /// </summary>
        /// <param name="solTag">The tag of the solution info section.</param>
        /// <returns>The number of degrees of freedom held by the solution info section with the specified tag. If no section with the specified tag exists, this method returns zero.</returns>
        public int getSolutionVectorLength(string solTag) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getSolutionVectorLength");
            cmd.AddParameter("Solution", solTag);
            // Per the summary, an unknown tag gives zero rather than an error.
            return getModelData(cmd).IntegerValue;
        }

        /// <summary>
        /// Return a value indicating whether a given solution tag references a stored solution.
        /// </summary>
        /// <param name="solTag">The tag of the solution info section.</param>
        /// <returns>value indicating whether a given solution tag references a stored solution.</returns>
        public string getSolutionSavePoint(string solTag) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getSolutionSavePoint");
            cmd.AddParameter("Solution", solTag);
            // The value is returned as a string, not a boolean.
            return getModelData(cmd).StringValue;
        }

        /// <summary>
        /// Returns the number of geometric entities of different dimensions in a given geometry.
        /// </summary>
        /// <param name="geomTag">The tag of the geometry.</param>
        /// <returns>The number of geometric entities of different dimensions, where index 0 corresponds to vertice, 1 point, 2 edges, 3 boundaries, and 4 domains.</returns>
        public int[] getGeomEntityCount(string geomTag) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getGeomEntityCount");
            cmd.AddParameter("Geometry", geomTag);
            // Index layout as in the summary, from vertices at 0 to domains at 4.
            return getModelData(cmd).IntegerArray;
        }

        /// <summary>
        /// Returns the view size in pixels.
        /// </summary>
        /// <returns>The view size in pixels.</returns>
        public int getViewSize() {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getViewSize");
            return getModelData(cmd).IntegerValue;
        }

        /// <summary>
        /// Passes the geometry, feature and input tags unchanged and returns the resulting
        /// selection as strings.
        /// </summary>
        public string[] getGeomSelection(string geom, string feature, string input) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getGeomSelection");
            cmd.AddParameter("Geometry", geom).AddParameter("Feature", feature).AddParameter("Input", input);
            return getModelData(cmd).StringArray;
        }

        /// <summary>
        /// The answer is read as a single boolean for the given selection tag.
        /// </summary>
        public bool isAllgeomSelection(string selection) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "isAllgeomSelection");
            cmd.AddParameter("Selection", selection);
            return getModelData(cmd).BooleanValue;
        }

        /// <summary>
        /// The nested result is converted to a jagged array, one inner array of coordinates per
        /// vertex.
        /// </summary>
        public double[][] getGeomVertexCoordOfMesh(string mesh) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getGeomVertexCoordOfMesh");
            cmd.AddParameter("Mesh", mesh);
            return getModelData(cmd).DoubleDoubleArray.ToArray();
        }

        /// <summary>
        /// Returns the list size of "cape_open_unit".
        /// </summary>
        /// <returns>The list size of "cape_open_unit".</returns>
        public int getActiveListSizeOfCapeOpenFeature() {
            // Same command as the overload below but without a 'Feature' parameter.
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getActiveListSizeOfCapeOpenFeature");
            return getModelData(cmd).IntegerValue;
        }

        /// <summary>
        /// Returns the list size of "cape_open_unit".
        /// </summary>
        /// <param name="featureTag">The tag of CapeOpenFeature.</param>
        /// <returns>The list size of "cape_open_unit".</returns>
        public int getActiveListSizeOfCapeOpenFeature(String featureTag) {
            // Adds a 'Feature' parameter to the same command name to pick one feature.
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getActiveListSizeOfCapeOpenFeature");
            cmd.AddParameter("Feature", featureTag);
            return getModelData(cmd).IntegerValue;
        }

        /// <summary>
        /// Returns the operation id of the dataset feature.
        /// </summary>
        /// <returns>The operation id of the dataset feature.</returns>
        public string getDatasetOperationID(string dataSet) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getDatasetOperationID");
            cmd.AddParameter("Dataset", dataSet);
            return getModelData(cmd).StringValue;
        }

        /// <summary>
        /// Returns the the operation id of the post feature.
        /// </summary>
        /// <returns>The the operation id of the post feature.</returns>
        public object getPostOperationID(string resultTag, string featureTag) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getPostOperationID");
            cmd.AddParameter("Result", resultTag).AddParameter("Feature", featureTag);
            // The return type is object, but the value is always the answer's string value.
            return getModelData(cmd).StringValue;
        }

        /// <summary>
        /// Returns a string array specifying the description of the property under which numerical features are listed in the feature "prop" node.
        /// </summary>
        /// <returns>A string array.</returns>
        public string[] getNumericalFeatureOperationDescription(string numerical) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getNumericalFeatureOperationDescription");
            cmd.AddParameter("Numerical", numerical);
            return getModelData(cmd).StringArray;
        }

        /// <summary>
        /// Returns the generated key result feature based on the legend name.
        /// </summary>
        /// <returns>The key result feature derived from a legend name string.</returns>
        public string generateKeyResultFeature(string tag) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "generateKeyResultFeature");
            cmd.AddParameter("Result", tag);
            return getModelData(cmd).StringValue;
        }

        /// <summary>
        /// Returns the generated key result feature based on the legend name.
        /// </summary>
        /// <returns>The key result feature derived from a legend name string.</returns>
        public string generateKeyResultFeature(string tagResult, string tagFeature) {
            // Same command as the one-argument overload, with an extra 'Feature' parameter.
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "generateKeyResultFeature");
            cmd.AddParameter("Result", tagResult);
            cmd.AddParameter("Feature", tagFeature);
            return getModelData(cmd).StringValue;
        }

        /// <summary>
        /// Returns all times in the stored solution for a "staitonary + parametric sweep".
        /// </summary>
        /// <param name="dataSet">Tag of the dataset.</param>
        /// <param name="outersolnum">Number of the solution of the dataset.</param>
        /// <returns>A double array.</returns>
        public double[] getDatasetSolTListReal(string dataSet, int outersolnum) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getDatasetSolTListReal");
            cmd.AddParameter("Dataset", dataSet);
            // The solution number is passed as an int parameter, not as a string.
            cmd.AddParameter("SolutionNumber", outersolnum);
            return getModelData(cmd).DoubleArray;
        }

        /// <summary>
        /// Returns the renderer data length.
        /// </summary>
        /// <param name="pgTag">Tag of the post plot group.</param>
        /// <param name="plotTag">Tag of the post plot.</param>
        /// <returns>The renderer data length.</returns>
        public int getPostRenderDataLength(string pgTag, string plotTag) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getPostRenderDataLength");
            cmd.AddParameter("PlotGroup", pgTag);
            cmd.AddParameter("Plot", plotTag);
            return getModelData(cmd).IntegerValue;
        }

        /// <summary>
        /// Returns a renderer group data.
        /// </summary>
        /// <param name="pgTag">Tag of the post plot group.</param>
        /// <param name="plotTag">Tag of the post plot.</param>
        /// <param name="i">Index of the selected renderer.</param>
        /// <param name="infoType">Renderer group data info type.</param>
        /// <param name="groupIndex">Index of the selected renderer group.</param>
        /// <returns>A renderer group data.</returns>
        public float[] getPostRenderData(string pgTag, string plotTag, int i, string infoType, int groupIndex) {
            // The plot group, plot, renderer index, info type and group index together pick one
            // block of float data.
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getPostRenderData");
            cmd.AddParameter("PlotGroup", pgTag);
            cmd.AddParameter("Plot", plotTag);
            cmd.AddParameter("Index", i);
            cmd.AddParameter("InfoType", infoType);
            cmd.AddParameter("GroupIndex", groupIndex);
            return getModelData(cmd).FloatArray;
        }

        /// <summary>
        /// Returns the bounding box of the renderer data.
        /// </summary>
        /// <param name="pgTag">Tag of the post plot group.</param>
        /// <param name="plotTag">Tag of the post plot.</param>
        /// <param name="i">Index of the selected renderer data.</param>
        /// <returns>The bounding box of the renderer data ({xmin, xmax, ymin, ymax, zmin, zmax}).</returns>
        public float[] getPostRenderDataBoundingBox(string pgTag, string plotTag, int i) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getPostRenderDataBoundingBox");
            cmd.AddParameter("PlotGroup", pgTag);
            cmd.AddParameter("Plot", plotTag);
            cmd.AddParameter("Index", i);
            // Per the summary, the six floats are ordered xmin, xmax, ymin, ymax, zmin, zmax.
            return getModelData(cmd).FloatArray;
        }

        /// <summary>
        /// Returns the number of group of the renderer data
        /// </summary>
        /// <param name="pgTag">Tag of the post plot group.</param>
        /// <param name="plotTag">Tag of the post plot.</param>
        /// <param name="i">Index of the selected renderer plots.</param>
        /// <returns>The number of group of the renderer data.</returns>
        public int getPostRenderDataNGroups(string pgTag, string plotTag, int i) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getPostRenderDataNGroups");
            cmd.AddParameter("PlotGroup", pgTag);
            cmd.AddParameter("Plot", plotTag);
            cmd.AddParameter("Index", i);
            return getModelData(cmd).IntegerValue;
        }

        /// <summary>
        /// Returns the post render data range min &lt;= v &lt;= max.
        /// </summary>
        /// <param name="pgTag">Tag of the post plot group.</param>
        /// <param name="plotTag">Tag of the post plot.</param>
        /// <param name="i">Index of the selected renderers.</param>
        /// <param name="infoType">Type of the renderer data info.</param>
        /// <param name="groupIndex">Index of the selcted group.</param>
        /// <returns>The post render data range.</returns>
        public float[] getPostRenderDataMinMax(string pgTag, string plotTag, int i, string infoType, int groupIndex) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getPostRenderDataMinMax");
            cmd.AddParameter("PlotGroup", pgTag);
            cmd.AddParameter("Plot", plotTag);
            cmd.AddParameter("Index", i);
            cmd.AddParameter("InfoType", infoType);
            cmd.AddParameter("GroupIndex", groupIndex);
            // Returns the range for the same renderer, info type and group as getPostRenderData.
            return getModelData(cmd).FloatArray;
        }

        /// <summary>
        /// Returns the valueerror of geometry feature.
        /// </summary>
        /// <param name="geomTag">Tag of the geomgtry.</param>
        /// <param name="featureTag">Tag of the geometry feature.</param>
        /// <param name="tableTag">Tag of the geomgtry feature table.</param>
        /// <returns>The valueerror of geometry feature.</returns>
        public string[][] getMatrixErrorValueOfGeomFeature(string geomTag, string featureTag, string tableTag) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getMatrixErrorValueOfGeomFeature");
            cmd.AddParameter("Geom", geomTag);
            cmd.AddParameter("Feature", featureTag);
            cmd.AddParameter("Table", tableTag);
            // Values come back as strings in rows, converted to a jagged array.
            return getModelData(cmd).DoubleStringArray.ToArray();
        }

        /// <summary>
        /// Returns the value of geometry feature.
        /// </summary>
        /// <param name="geomTag">Tag of the geometry.</param>
        /// <param name="featureTag">Tag of the geometry feature.</param>
        /// <param name="tableTag">Tag of the geomtry feature table.</param>
        /// <returns>The value of geometry feature.</returns>
        public string[][] getValueArrayOfGeomFeature(string geomTag, string featureTag, string tableTag) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getValueArrayOfGeomFeature");
            cmd.AddParameter("Geom", geomTag);
            cmd.AddParameter("Feature", featureTag);
            cmd.AddParameter("Table", tableTag);
            return getModelData(cmd).DoubleStringArray.ToArray();
        }

        /// <summary>
        /// Returns the unit of geometry feature.
        /// </summary>
        /// <param name="geomTag">Tag of the geomgtry.</param>
        /// <param name="featureTag">Tag of the geometry feature.</param>
        /// <param name="tableTag">Tag of the geomtry feature table.</param>
        /// <returns>The unit of geometry feature.</returns>
        public string[][] getUnitErrorValueOfGeomFeature(string geomTag, string featureTag, string tableTag) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getUnitErrorValueOfGeomFeature");
            cmd.AddParameter("Geom", geomTag);
            cmd.AddParameter("Feature", featureTag);
            cmd.AddParameter("Table", tableTag);
            return getModelData(cmd).DoubleStringArray.ToArray();
        }

        /// <summary>
        /// Returns the initial auto title string.
        /// </summary>
        /// <param name="pgTag">Tag of the post plot group.</param>
        /// <returns>The initial auto title string.</returns>
        public string getPlotGroupAutoTitle(string pgTag) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getPlotGroupAutoTitle");
            cmd.AddParameter("PlotGroup", pgTag);
            return getModelData(cmd).StringValue;
        }

        /// <summary>
        /// Returns the physics tag of StudyFeature.
        /// </summary>
        /// <param name="study">Tag of the "&lt;study /&gt;" node.</param>
        /// <param name="analysis">Option of transient analyis type.</param>
        /// <returns>The physics tag of StudyFeature.</returns>
        public string[] getPhysicsTagsOfStudyFeature(string study, string analysis) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getPhysicsTagsOfStudyFeature");
            cmd.AddParameter("Study", study);
            cmd.AddParameter("Analysis", analysis);
            return getModelData(cmd).StringArray;
        }

        /// <summary>
        /// Returns the multiphysics tag of StudyFeature.
        /// </summary>
        /// <param name="study">Tag of the "&lt;study /&gt;" node.</param>
        /// <param name="analysis">Option of transient analyis type.</param>
        /// <returns>The multiphysics tag of StudyFeature..</returns>
        public string[] getMultiphysicsTagsOfStudyFeature(string study, string analysis) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getMultiphysicsTagsOfStudyFeature");
            cmd.AddParameter("Study", study);
            cmd.AddParameter("Analysis", analysis);
            return getModelData(cmd).StringArray;
        }

        /// <summary>
        /// Returns the physics tag of multigrid level StudyFeature.
        /// </summary>
        /// <param name="study">Tag of the "&lt;study /&gt;" node.</param>
        /// <param name="analysis">Option of transient analyis type.</param>
        /// <param name="level">Value of level.</param>
        /// <returns>The physics tag of multigrid level StudyFeature.</returns>
        public string[] getPhysicsTagsOfMultigridLevelFeature(string study, string analysis, string level) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getPhysicsTagsOfMultigridLevelFeature");
            cmd.AddParameter("Study", study);
            cmd.AddParameter("Analysis", analysis);
            cmd.AddParameter("Level", level);
            return getModelData(cmd).StringArray;
        }

        /// <summary>
        /// Returns the geom tag of StudyFeature.
        /// </summary>
        /// <param name="study">Tag of the "&lt;study /&gt;" node.</param>
        /// <param name="analysis">Option of transient analyis type.</param>
        /// <returns>The geom tag of StudyFeature.</returns>
        public string[] getGeomTagsOfStudyFeature(string study, string analysis) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getGeomTagsOfStudyFeature");
            cmd.AddParameter("Study", study);
            cmd.AddParameter("Analysis", analysis);
            return getModelData(cmd).StringArray;
        }

        /// <summary>
        /// Returns the geom tag of multigrid level StudyFeature.
        /// </summary>
        /// <param name="study">Tag of the "&lt;study /&gt;" node.</param>
        /// <param name="analysis">Option of transient analyis type.</param>
        /// <param name="level">Value of level.</param>
        /// <returns>The geom tag of multigrid level StudyFeature.</returns>
        public string[] getGeomTagsOfMultigridLevelFeature(string study, string analysis, string level) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getGeomTagsOfMultigridLevelFeature");
            cmd.AddParameter("Study", study);
            cmd.AddParameter("Analysis", analysis);
            cmd.AddParameter("Level", level);
            return getModelData(cmd).StringArray;
        }

        /// <summary>
        /// Sets the warning value to true if it includes warnings, else sets it to false.
        /// </summary>
        /// <param name="tag">Tag of the table.</param>
        /// <param name="inputWarnings">2D array containing all warnings, warnings[rowIndex][columnIndex].</param>
        /// <returns>An arrayitem of the type boolean.</returns>
        public bool setTableWarnings(string tag, bool[][] inputWarnings) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "setTableWarnings");
            cmd.AddParameter("Table", tag);
            // The whole grid is indexed warnings[row][column].
            cmd.AddParameter("Warnings", inputWarnings);
            return getModelData(cmd).BooleanValue;
        }

        /// <summary>
        /// Sets the warning value to true if it includes warnings, else sets it to false.
        /// </summary>
        /// <param name="tag">Tag of the table.</param>
        /// <param name="rowIndex">The row to set the warning value to.</param>
        /// <param name="newRow">The warning value for the specific row (is including warnings or not).</param>
        /// <returns>An item of the type boolean.</returns>
        public bool setTableWarningRow(string tag, int rowIndex, bool[] newRow) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "setTableWarningRow");
            cmd.AddParameter("Table", tag);
            cmd.AddParameter("RowIndex", rowIndex);
            // Replaces the warnings of only the row at rowIndex.
            cmd.AddParameter("NewRow", newRow);
            return getModelData(cmd).BooleanValue;
        }

        /// <summary>
        /// Gets the warning value to true if it includes warnings, else sets it to false.
        /// </summary>
        /// <param name="tag">Tag of the table.</param>
        /// <returns>2D array containing warnings as boolean, warnings[rowIndex][columnIndex].</returns>
        public bool[][] getTableWarnings(string tag) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "getTableWarnings");
            cmd.AddParameter("Table", tag);
            // Converted to a jagged array indexed [row][column], the same layout setTableWarnings
            // takes.
            return getModelData(cmd).DoubleBooleanArray.ToArray();
        }

        /// <summary>
        /// Returns true if the pg is edited.
        /// </summary>
        /// <param name="pg">The pg's name.</param>
        /// <returns>A boolean.</returns>
        public bool isResultFeatureEdited(string pg) {
            // The three overloads share one command name; how specific the check is depends on
            // which parameters are added.
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "isResultFeatureEdited");
            cmd.AddParameter("pg", pg);
            return getModelData(cmd).BooleanValue;
        }

        /// <summary>
        /// Returns true if the plot is edited.
        /// </summary>
        /// <param name="pg">The pg's name.</param>
        /// <param name="plot">The plot's name.</param>
        /// <returns>A boolean.</returns>
        public bool isResultFeatureEdited(string pg, string plot) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "isResultFeatureEdited");
            // Adds 'plot' to check one plot inside the group.
            cmd.AddParameter("pg", pg);
            cmd.AddParameter("plot", plot);
            return getModelData(cmd).BooleanValue;
        }

        /// <summary>
        /// Returns true if the plot attr("attr") is edited.
        /// </summary>
        /// <param name="pg">The pg's name.</param>
        /// <param name="plot">The plot's name.</param>
        /// <param name="attr">Atr's name.</param>
        /// <returns>A boolean.</returns>
        public bool isResultFeatureEdited(string pg, string plot, string attr) {
            ModelDataCommand cmd = new ModelDataCommand(x.MainWindow, "isResultFeatureEdited");
            // Adds 'attr' to check one attribute of the plot.
            cmd.AddParameter("pg", pg);
            cmd.AddParameter("plot", plot);
            cmd.AddParameter("attr", attr);
            return getModelData(cmd).BooleanValue;
        }
    }
}
