/*
 * Declares a numerical result feature that runs an evaluation and returns its values as real,
 * imaginary or complex arrays, together with coordinates and element indices. Most readers have an
 * overload taking an outersolnum int, and several take a columnwise flag.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface NumericalFeature : ResultBaseFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 /// <summary>
		 /// The new modifier hides the feature() inherited through ResultBaseFeature and narrows
		 /// its return type to NumericalFeatureList.
		 /// </summary>
		 new NumericalFeatureList feature();
		 void setInterpolationCoordinates(double[][] value);
		 void run();
		 double[][] getReal();
		 double[][] getReal(bool columnwise);
		 double[][] getReal(int outersolnum);
		 double[][] getReal(bool columnwise, int outersolnum);
		 double[][] getImag();
		 double[][] getImag(int outersolnum);
		 double[][] getImag(bool allocate, bool columnwise);
		 double[][] getImag(bool allocate, bool columnwise, int outersolnum);
		 int getNData();
		 int getNData(int outersolnum);
		 bool isComplex();
		 bool isComplex(int outersolnum);
		 double[][] getCoordinates();
		 int[][] getElements();
		 int[] getVertexElements();
		 double[][][] getData();
		 double[][] getData(int expressionIndex);
		 double[][][] getImagData();
		 double[][] getImagData(int expressionIndex);
		 void setResult();
		 void appendResult();
		 double[][][] computeResult();
		 double[][][] getComplex();
		 double[][][] getComplex(bool columnwise);
		 double[][][] getComplex(int outersolnum);
		 double[][][] getComplex(bool columnwise, int outersolnum);
	}
}
