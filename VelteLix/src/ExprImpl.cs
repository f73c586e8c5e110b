/*
 * Forwards every operation on an expression entity to APIEngine.RunMethod by name. Arguments
 * travel as flat pairs of an integer code and a value, and the code follows the C# type: here 0
 * precedes strings, 21 a char, 3 a bool and 12 a double. loadFile and saveFile come in overloads
 * for delimited text (path, optional delimiter, optional unit-column flag) and for sheet-and-range
 * files. The variable methods read or change named entries.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class ExprImpl : ExpressionEntityImpl, Expr
    {
        internal ExprImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        { }

        public XDLocalSelection selection()
        {
            return (XDLocalSelection) APIEngine.RunMethod(this,"selection",new Object[]{});
        }
        public void loadFile(string path)
        {
            APIEngine.RunMethod(this,"loadFile",new Object[]{0,path});
        }
        public void loadFile(string path,char delim)
        {
            // The delimiter is a char, so it goes after 21, unlike the string arguments.
            APIEngine.RunMethod(this,"loadFile",new Object[]{0,path,21,delim});
        }
        public void loadFile(string path,char delim,bool separateUnitColumns)
        {
            // separateUnitColumns, when given, is appended last, after a 3.
            APIEngine.RunMethod(this,"loadFile",new Object[]{0,path,21,delim,3,separateUnitColumns});
        }
        public void loadFile(string path,string sheet,string range)
        {
            APIEngine.RunMethod(this,"loadFile",new Object[]{0,path,0,sheet,0,range});
        }
        public void loadFile(string path,string sheet,string range,bool separateUnitColumns)
        {
            APIEngine.RunMethod(this,"loadFile",new Object[]{0,path,0,sheet,0,range,3,separateUnitColumns});
        }
        public void saveFile(string path)
        {
            APIEngine.RunMethod(this,"saveFile",new Object[]{0,path});
        }
        public void saveFile(string path,char delim)
        {
            APIEngine.RunMethod(this,"saveFile",new Object[]{0,path,21,delim});
        }
        public void saveFile(string path,char delim,bool separateUnitColumns)
        {
            APIEngine.RunMethod(this,"saveFile",new Object[]{0,path,21,delim,3,separateUnitColumns});
        }
        public void saveFile(string path,string sheet,string range,bool includeHeaders,bool overwrite)
        {
            // The flag order is fixed: includeHeaders comes before overwrite, so swapping the two
            // C# arguments would swap their meaning in the call.
            APIEngine.RunMethod(this,"saveFile",new Object[]{0,path,0,sheet,0,range,3,includeHeaders,3,overwrite});
        }
        public void saveFile(string path,string sheet,string range,bool includeHeaders,bool overwrite,bool separateUnitColumns)
        {
            APIEngine.RunMethod(this,"saveFile",new Object[]{0,path,0,sheet,0,range,3,includeHeaders,3,overwrite,3,separateUnitColumns});
        }
		public string descr(string var) {
			// From here on the pairs are passed to RunMethod directly instead of inside a new
			// Object[] array.
			return (string) APIEngine.RunMethod(this, "descr", 0, var);
    }
		public ExpressionBase descr(string var, string descr) {
			return (ExpressionBase) APIEngine.RunMethod(this, "descr", 0, var, 0, descr);
    }
		public string get(string var) {
			return (string) APIEngine.RunMethod(this, "get", 0, var);
    }
		public ExpressionBase remove(string var) {
			return (ExpressionBase) APIEngine.RunMethod(this, "remove", 0, var);
    }
		public ExpressionBase rename(string oldName, string newName) {
			return (ExpressionBase) APIEngine.RunMethod(this, "rename", 0, oldName, 0, newName);
    }
		public void set(string arg1, string arg2) {
			APIEngine.RunMethod(this, "set", 0, arg1, 0, arg2);
    }
		public void set(string arg1, double arg2) {
			// The double overload differs only in the 12 that precedes the value.
			APIEngine.RunMethod(this, "set", 0, arg1, 12, arg2);
    }
		public void set(string arg1, string arg2, string arg3) {
			APIEngine.RunMethod(this, "set", 0, arg1, 0, arg2, 0, arg3);
    }
		public void set(string arg1, double arg2, string arg3) {
			APIEngine.RunMethod(this, "set", 0, arg1, 12, arg2, 0, arg3);
    }
		public string[] varnames() {
			// The reply is cast to string[], so a reply of any other type would throw
			// InvalidCastException.
			return (string[]) APIEngine.RunMethod(this, "varnames");
    }
    }
}
