/*
 * Holds five string settings: constraint, lower bound, upper bound, component name and scale. Each
 * is written by a void overload and read by a no-argument overload.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// The interface for the Optimization Sequence PropertyList nodes.
	public interface OptFeature : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 void constr(string constrExpr);
		 void lbound(string boundExpr);
		 void ubound(string boundExpr);
		 void comp(string compName);
		 void scale(string scaleExpr);
		 string constr();
		 string lbound();
		 string ubound();
		 string comp();
		 string scale();
	}
}
