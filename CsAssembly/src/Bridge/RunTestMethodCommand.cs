/*
 * Builds RUNTESTMETHOD requests naming a test class and method, with no argument, one string
 * argument, or an object array. The array form flattens every argument into numbered parameters.
 * ArgumentCount comes first, then for each index ArgumentType_i holds the runtime type's short
 * name. ArgumentValue_i holds the value as a string, a string array, or an array of string arrays.
 */
using System;
using System.Text;
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class RunTestMethodCommand : BridgeCommand {
        #region Constructors
        public RunTestMethodCommand(string testClass, string testMethod)
            : base(CommandType.RUNTESTMETHOD) {
            AddParameter("TestClass", testClass);
            AddParameter("TestMethod", testMethod);
        }

        public RunTestMethodCommand(string testClass, string testMethod, string argument)
            : base(CommandType.RUNTESTMETHOD) {
            AddParameter("TestClass", testClass);
            AddParameter("TestMethod", testMethod);
            AddParameter("Argument", argument);
        }

        public RunTestMethodCommand(string testClass, string testMethod, object[] args)
            : base(CommandType.RUNTESTMETHOD) {
            AddParameter("TestClass", testClass);
            AddParameter("TestMethod", testMethod);
            // A null array counts as zero arguments. A null element throws, because GetType is
            // called on each one.
            int count = 0;
            if (args != null) {
                count = args.Length;
            }
            AddParameter("ArgumentCount", count);
            for (int i = 0; i < count; i++) {
                AddParameter("ArgumentType_" + i, args[i].GetType().Name);
                if (args[i] is string[][]) {
                    AddParameter("ArgumentValue_" + i, (string[][])args[i]);
                } else if (args[i].GetType().IsArray) {
                    Array arr = args[i] as Array;
                    string[] tmp = new string[arr.Length];
                    // Tested before the rank check because a jagged int array is itself
                    // one-dimensional and would otherwise be sent as one ToString per row.
                    if (args[i] is int[][]) {
                        int[][] ints = (int[][])args[i];
                        for (int j = 0; j < ints.Length; j++) {
                            StringBuilder sb = new StringBuilder();
                            // Each row becomes its length followed by its values, separated by
                            // spaces: {3, 5} gives "2 3 5", and an empty row gives "0".
                            sb.Append(ints[j].Length);
                            for (int k = 0; k < ints[j].Length; k++) {
                                sb.Append(' ').Append(ints[j][k]);
                            }
                            tmp[j] = sb.ToString();
                        }
                    } else if (arr.Rank == 1) {
                        for (int j = 0; j < arr.Length; j++) {
                            tmp[j] = arr.GetValue(j).ToString();
                        }
                    } else {
                        // Multi-dimensional arrays such as int[,] have no encoding, so the whole
                        // command fails.
                        throw new ArgumentException("Unsupported argument type in RunTestMethod!");
                    }
                    AddParameter("ArgumentValue_" + i, tmp);
                } else {
                    AddParameter("ArgumentValue_" + i, args[i].ToString());
                }
            }
        }
        #endregion
    }
}
