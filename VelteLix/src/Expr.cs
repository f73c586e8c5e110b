/*
 * Expression entity that loads and saves its variables through files and redeclares the
 * ExpressionBase editing members next to an XDLocalSelection.
 */
using System;
namespace VelteLix
{
    public interface Expr : ExpressionEntity, SelectionEntity, SelectionContainer, StudyContainer, ExpressionBase, ModelEntity, PrimitiveModelEntity
    {
        XDLocalSelection selection();
        /// <summary>
        /// Each file overload chooses either a delimiter char or a sheet and range pair;
        /// separateUnitColumns adds a flag, and the sheet form of saveFile also takes
        /// includeHeaders and overwrite.
        /// </summary>
        void loadFile( System.String  path);
        void loadFile(  System.String  path,  char   delim);
        void loadFile(  System.String  path,  char   delim,  bool  separateUnitColumns);
        void loadFile(  System.String  path,  System.String  sheet,  System.String  range);
        void loadFile(  System.String  path,  System.String  sheet,  System.String  range,  bool  separateUnitColumns);
        void saveFile( System.String  path);
        void saveFile(  System.String  path,  char   delim);
        void saveFile(  System.String  path,  char   delim,  bool  separateUnitColumns);
        void saveFile(  System.String  path,  System.String  sheet,  System.String  range,  bool  includeHeaders,  bool  overwrite);
        void saveFile(  System.String  path,  System.String  sheet,  System.String  range,  bool  includeHeaders,  bool  overwrite,  bool  separateUnitColumns);

    		 /// <summary>
    		 /// descr, get, remove, rename and varnames repeat ExpressionBase signatures with the
    		 /// same return types, so one public implementation serves both declarations.
    		 /// </summary>
    		 string descr(string var);
		 ExpressionBase descr(string var, string descr);
		 string get(string var);
		 ExpressionBase remove(string var);
		 ExpressionBase rename(string oldName, string newName);
		 /// <summary>
		 /// set returns void here but ExpressionBase on ExpressionBase. Through an Expr reference
		 /// these void versions bind and cannot be chained, and an implementing class needs an
		 /// explicit implementation for one of the two.
		 /// </summary>
		 void set(string arg1, string arg2);
		 void set(string arg1, double arg2);
		 void set(string arg1, string arg2, string arg3);
		 void set(string arg1, double arg2, string arg3);
		 string[] varnames();
};
};
