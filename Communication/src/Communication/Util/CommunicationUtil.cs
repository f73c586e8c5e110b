/*
 * Flattens an argument list into named parameters on a BridgeCommand. It writes a count, then for
 * each position the runtime type name and a value. The value is sent as a typed jagged array, a
 * string array or a single string.
 */
using System;
using Rennetor.Command;

namespace Communication.Util
{
    public class CommunicationUtil
    {
        /// <summary>
        /// Adds arguments to clientCommand.
        /// </summary>
        /// <param name="clientCommand"></param>
        /// <param name="args"></param>
        public static void AddObjectArguments(BridgeCommand clientCommand, params object[] args)
        {
            int n = 0;
            // Passing null directly as the params array gives zero arguments.
            if (args != null)
                n = args.Length;

            clientCommand.AddParameter("ArgumentCount", n);

            for (int i = 0; i < n; i++)
            {
                // A null element fails here because GetType is called on it. The name is the short
                // runtime name, such as Int32[] for an int array.
                clientCommand.AddParameter("ArgumentType_" + i, args[i].GetType().Name);
                if (args[i] is string[][])
                    clientCommand.AddParameter("ArgumentValue_" + i, args[i] as string[][]);
                else if (args[i] is int[][])
                    clientCommand.AddParameter("ArgumentValue_" + i, args[i] as int[][]);
                else if (args[i] is double[][])
                    clientCommand.AddParameter("ArgumentValue_" + i, args[i] as double[][]);
                else if(args[i].GetType().IsArray)
                {
                    // Any other rank-one array is sent as the ToString of each element, so int[]
                    // {1, 2} becomes {"1", "2"}. This includes jagged arrays of other element
                    // types.
                    var innerArray = args[i] as System.Array;
                    var stringArray = new string[innerArray.Length];
                    if (innerArray.Rank != 1)
                        throw new ArgumentException("Unsupported argument type in CommunicationUtil.AddObjectArguments: " + args[i].GetType().Name);
                    for (int j = 0; j < innerArray.Length; j++)
                        stringArray[j] = innerArray.GetValue(j).ToString();
                    clientCommand.AddParameter(
                        "ArgumentValue_" + i, stringArray);
                }
                else
                    clientCommand.AddParameter(
                        "ArgumentValue_" + i, args[i].ToString());
            }
        }
    }
}
