/*
 * Gives a selection entity the same variable operations ExpressionBaseImpl has: set, get, descr,
 * remove, rename, varnames and clear, each forwarded to APIEngine.RunMethod under its own name.
 * The mutators return the reply cast to ExpressionBase, not ExpressionEntity, so a chained call
 * continues on the ExpressionBase interface.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class ExpressionEntityImpl : SelectionEntityImpl, ExpressionEntity
    {
        internal ExpressionEntityImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        { }

        public VelteLix.ExpressionBase set(string var,string expr)
        {
            // Both values are strings, so each is preceded by 0.
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"set",new Object[]{0,var,0,expr});
        }
        public VelteLix.ExpressionBase set(string var,string expr,string descr)
        {
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"set",new Object[]{0,var,0,expr,0,descr});
        }
        public VelteLix.ExpressionBase remove(string var)
        {
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"remove",new Object[]{0,var});
        }
        public VelteLix.ExpressionBase descr(string var,string descr)
        {
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"descr",new Object[]{0,var,0,descr});
        }
        public VelteLix.ExpressionBase set(string var,double expr)
        {
            // The double overloads differ only in sending 12 ahead of the value.
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"set",new Object[]{0,var,12,expr});
        }
        public VelteLix.ExpressionBase set(string var,double expr,string descr)
        {
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"set",new Object[]{0,var,12,expr,0,descr});
        }
        public string[] varnames()
        {
            // A null reply comes back as null; a reply of another type would throw
            // InvalidCastException.
            return (string[]) APIEngine.RunMethod(this,"varnames",new Object[]{});
        }
        public string get(string var)
        {
            return (string) APIEngine.RunMethod(this,"get",new Object[]{0,var});
        }
        public string descr(string var)
        {
            return (string) APIEngine.RunMethod(this,"descr",new Object[]{0,var});
        }
        public VelteLix.ExpressionBase rename(string oldName,string newName)
        {
            // rename sends the old name first; both names are plain 0-prefixed strings.
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"rename",new Object[]{0,oldName,0,newName});
        }
		public ExpressionBase clear() {
			return (ExpressionBase) APIEngine.RunMethod(this, "clear");
    }
    }
}
