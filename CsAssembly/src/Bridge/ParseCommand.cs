/*
 * Asks the server to parse data into one of the listed return types. The data may be one string, a
 * string array or an array of string arrays.
 */
namespace IxteTia.Bridge
{
    using Rennetor.Command;

    public class ParseCommand : BridgeCommand
    {
        /// <summary>
        /// Each member is sent under its name through ToString, so renaming a member changes what
        /// goes out.
        /// </summary>
        public enum ReturnType
        {
            COMPLEX,
            COMPLEXMATRIX,
            DOUBLE,
            DOUBLEMATRIX,
            INT
        }

        /// <summary>
        /// The three constructors differ only in the key the data goes under: Data, DataArray or
        /// Data2DArray. Property is added only when it is given.
        /// </summary>
        public ParseCommand(ReturnType type, string data, string property = null) : base(CommandType.PARSE)
        {
            AddParameter("ReturnType", type.ToString());
            AddParameter("Data", data);
            if (property != null)
            {
                AddParameter("Property", property);
            }
        }

        public ParseCommand(ReturnType type, string[] data, string property = null) : base(CommandType.PARSE)
        {
            AddParameter("ReturnType", type.ToString());
            AddParameter("DataArray", data);
            if (property != null)
            {
                AddParameter("Property", property);
            }
        }

        public ParseCommand(ReturnType type, string[][] data, string property = null) : base(CommandType.PARSE)
        {
            AddParameter("ReturnType", type.ToString());
            AddParameter("Data2DArray", data);
            if (property != null)
            {
                AddParameter("Property", property);
            }
        }
    }
}
