/*
 * Variable table contract. set takes a variable name with a string or double expression and
 * optionally a description. varnames, get and descr read entries back, and every mutator here,
 * including set, descr, remove, rename and clear, returns ExpressionBase, so edits can be chained.
 */
namespace VelteLix
{
    public interface ExpressionBase : ModelEntity, PrimitiveModelEntity
    {
        ExpressionBase set(System.String  var,  System.String  expr);
        ExpressionBase set(System.String  var,  double  expr);
        ExpressionBase set(System.String  var,  System.String  expr,  System.String  descr);
        ExpressionBase set(System.String  var,  double  expr,  System.String  descr);
        System.String [] varnames();
        System.String  get(System.String  var);
        System.String  descr(System.String  var);
        ExpressionBase remove(System.String  var);
        ExpressionBase descr(System.String  var,  System.String  descr);
        ExpressionBase rename(System.String  oldName,  System.String  newName);
    		 ExpressionBase clear();
    }
}
