/*
 * Declares a solver feature with nested solver and problem features, error, problem and warning
 * flags, xmesh info, and named matrices and vectors. Sparse matrices are read as separate value,
 * column and row arrays, with optional imaginary values. createSparseMatrix takes sizes and an
 * isReal flag, and addSparseMatrixVal takes row, col and val arrays. Vectors are created with
 * createVector and written with setVector.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface SolverFeature : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 SolverFeatureList feature();
		 SolverFeature feature(string tag);
		 bool hasError();
		 bool hasProblem();
		 bool hasWarning();
		 SolverProblemFeatureList problem();
		 SolverProblemFeature problem(string fname);
		 bool isReal(string mName);
		 int getM(string mName);
		 int getN(string mName);
		 int getNnz(string mName);
		 double[] getSparseMatrixVal(string mName);
		 int[] getSparseMatrixCol(string mName);
		 int[] getSparseMatrixRow(string mName);
		 double[] getVector(string mName);
		 double[] getSparseMatrixValImag(string mName);
		 double[] getVectorImag(string mName);
		 /// <summary>
		 /// The Block readers take start and stop indices. setVectorBlock and setVectorImagBlock
		 /// take only a start.
		 /// </summary>
		 double[] getSparseMatrixValBlock(string mName, int start, int stop);
		 int[] getSparseMatrixColBlock(string mName, int start, int stop);
		 int[] getSparseMatrixRowBlock(string mName, int start, int stop);
		 double[] getVectorBlock(string mName, int start, int stop);
		 double[] getSparseMatrixValImagBlock(string mName, int start, int stop);
		 double[] getVectorImagBlock(string mName, int start, int stop);
		 XmeshInfo xmeshInfo();
		 XmeshInfo xmeshInfo(string meshCase);
		 SolverFeature clearXmesh();
		 void createSparseMatrix(string mName, int M, int N, int Nnz, bool isReal);
		 void createVector(string mName, int M, bool isReal);
		 void addSparseMatrixVal(string mName, int[] row, int[] col, double[] val);
		 void addSparseMatrixValImag(string mName, int[] row, int[] col, double[] val);
		 void setVector(string mName, double[] val);
		 void setVectorImag(string mName, double[] val);
		 void setVectorBlock(string mName, double[] val, int start);
		 void setVectorImagBlock(string mName, double[] val, int start);
		 SolverFeature create(string tag, string oper);
	}
}
