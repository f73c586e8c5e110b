/*
 * Declares a pair with a type, name, source and destination frames, mapping, search method,
 * distance and tolerance. Each of these is read with no argument and set through an overload that
 * returns a Pair. Operator and gap names take a src2dst flag that selects the direction.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface Pair : ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 Pair type(string type);
		 string type();
		 Pair pairName(string name);
		 string pairName();
		 Pair srcFrame(string frame);
		 string srcFrame();
		 Pair dstFrame(string frame);
		 string dstFrame();
		 Pair mapping(string method);
		 string mapping();
		 Pair searchMethod(string method);
		 string searchMethod();
		 Pair manualDist(bool manual);
		 bool manualDist();
		 Pair searchDist(string dist);
		 string searchDist();
		 Pair searchTol(string tol);
		 string searchTol();
		 Pair swap();
		 string opName(bool src2dst);
		 string mphOpName(bool src2dst);
		 string gapName(bool src2dst);
		 string initGapName(bool src2dst);
		 bool hasAutoSelection();
		 Pair manualSelection(bool manualSelection);
		 bool manualSelection();
		 string inContactName();
		 LocalSelection source();
		 LocalSelection destination();
	}
}
