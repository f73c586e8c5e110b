/*
 * Operates on an engine-side table of named variables, forwarding every call through
 * APIEngine.RunMethod. The mutators (set, remove, two-argument descr, rename and clear) return the
 * reply as ExpressionBase, so calls can be chained. varnames, get and one-argument descr read
 * values back.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class ExpressionBaseImpl : ModelEntityImpl, ExpressionBase
    {
        internal ExpressionBaseImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        { }

        public VelteLix.ExpressionBase set(string var,string expr)
        {
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"set",new Object[]{0,var,0,expr});
        }
        public VelteLix.ExpressionBase set(string var,double expr)
        {
            // A double value is sent after 12 instead of 0; the three-argument forms below append
            // the description as one more string.
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"set",new Object[]{0,var,12,expr});
        }
        public VelteLix.ExpressionBase set(string var,string expr,string descr)
        {
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"set",new Object[]{0,var,0,expr,0,descr});
        }
        public VelteLix.ExpressionBase set(string var,double expr,string descr)
        {
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"set",new Object[]{0,var,12,expr,0,descr});
        }
        public string[] varnames()
        {
            return (string[]) APIEngine.RunMethod(this,"varnames",new Object[]{});
        }
        public string get(string var)
        {
            return (string) APIEngine.RunMethod(this,"get",new Object[]{0,var});
        }
        public string descr(string var)
        {
            // descr with one argument reads a variable's description; the two-argument form below
            // writes it and returns the entity.
            return (string) APIEngine.RunMethod(this,"descr",new Object[]{0,var});
        }
        public VelteLix.ExpressionBase remove(string var)
        {
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"remove",new Object[]{0,var});
        }
        public VelteLix.ExpressionBase descr(string var,string descr)
        {
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"descr",new Object[]{0,var,0,descr});
        }
        public VelteLix.ExpressionBase rename(string oldName,string newName)
        {
            return (VelteLix.ExpressionBase) APIEngine.RunMethod(this,"rename",new Object[]{0,oldName,0,newName});
        }
		public ExpressionBase clear() {
			// clear passes no arguments at all, not even an empty array.
			return (ExpressionBase) APIEngine.RunMethod(this, "clear");
    }
    }
}
