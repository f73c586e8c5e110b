/*
 * A selection entity that holds named variables, each with an expression and an optional
 * description. The set, remove, descr and rename members return ExpressionBase, so calls to them
 * can be chained.
 */
namespace VelteLix
{
	public interface ExpressionEntity : SelectionEntity, ExpressionBase
	{
		 VelteLix.ExpressionBase set(string var,string expr);
		 VelteLix.ExpressionBase set(string var,string expr,string descr);
		 VelteLix.ExpressionBase remove(string var);
		 VelteLix.ExpressionBase descr(string var,string descr);
		 VelteLix.ExpressionBase set(string var,double expr);
		 VelteLix.ExpressionBase set(string var,double expr,string descr);
		 string[] varnames();
		 string get(string var);
		 string descr(string var);
		 VelteLix.ExpressionBase rename(string oldName,string newName);
	}
}

