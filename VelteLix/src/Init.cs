/*
 * Expression entity with an XDLocalSelection that redeclares the ExpressionBase members. Here set
 * returns void instead of ExpressionBase, so set calls through an Init reference cannot be
 * chained; the other redeclared members keep their base return types.
 */
namespace VelteLix
{
    public interface Init : ExpressionEntity, SelectionEntity, SelectionContainer, StudyContainer, ExpressionBase, ModelEntity, PrimitiveModelEntity
    {
        XDLocalSelection selection();

    		 string descr(string var);
		 ExpressionBase descr(string var, string descr);
		 string get(string var);
		 ExpressionBase remove(string var);
		 ExpressionBase rename(string oldName, string newName);
		 void set(string arg1, string arg2);
		 void set(string arg1, double arg2);
		 void set(string arg1, string arg2, string arg3);
		 void set(string arg1, double arg2, string arg3);
		 string[] varnames();
};
};
