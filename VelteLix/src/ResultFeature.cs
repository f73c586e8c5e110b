using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// Interface for the objects created by a user to create figures for plotting results data. 
	/// For example a user may create a 1D Plot Group to make a figure. This group may contain
	/// surface(s) or line(s) that are plotted with the group. This interface represents an
	/// element in the 1D Plot Group or such figure.
	public interface ResultFeature : ResultBaseFeature, ViewBase, ViewFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 void run();
		 ResultFeatureList feature();
		 ResultFeature feature(string tag);
		 ResultFeature getPlotGroup();
		 bool isPlotGroup();
		 LocalSelection selection(string name);
		 /// <summary>
		 /// renderIndex ranges over getRenderGroups(); groupIndex ranges over
		 /// getGroups(renderIndex).
		 /// </summary>
		 int[] getVertexElements(int renderIndex, int groupIndex);
		 /// <summary>
		 /// Rendering geometry uses float arrays, unlike the double arrays in NumericalFeature.
		 /// </summary>
		 float[][] getVertices(int renderIndex, int groupIndex);
		 int[][] getBoundaryElements(int renderIndex, int groupIndex);
		 int[][] getElements(int renderIndex, int groupIndex);
		 /// <summary>
		 /// dataType should be one of the strings getDataTypes(renderIndex) returns.
		 /// </summary>
		 float[] getData(int renderIndex, int groupIndex, string dataType);
		 float[] getDataMinMax(int renderIndex, int groupIndex, string dataType);
		 string[] getDataTypes(int renderIndex);
		 int getRenderGroups();
		 int getGroups(int renderIndex);
		 int getSDim();
		 ResultFeature create(string tag, string type);
		 float[][] getNormals(int renderIndex, int groupIndex);
		 string[] getAxisUnits();
		 ViewFeature prepareView(bool create);
	}
}
