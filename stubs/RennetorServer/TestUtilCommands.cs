// Stand-in for the solver server (not to be had here): TESTUTIL, the test hooks that let a
// client's test drive the server's side of a job.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rennetor.NData;

namespace RennetorServer
{
    /// <summary>
    /// TESTUTIL with Operation=FileService asks the client for the file service named by Request
    /// (an NFileTransfer class, its properties given as further parameters) and answers with the
    /// client's final reply as a JSON map (Jsonmap). Operation=CadOperation sends the CAD operation
    /// named by Request in the same way (CadOperationCommands). Operation=Echo reads the arguments that
    /// CommunicationUtil.AddObjectArguments packs and sends each value back encoded for
    /// DataTypeSerializer, as widget binary data i with binary ID i + 1.
    /// </summary>
    public static class TestUtilCommands
    {
        public static void Register(Server server)
        {
            server.Dispatcher.Register("TESTUTIL", command =>
            {
                switch (command.Get("Operation"))
                {
                    case "FileService": return FileService(command);
                    case "CadOperation": return CadOperationCommands.Send(command);
                    case "Echo": return Echo(command);
                    default: throw new CommandException("Unknown test operation " + command.Get("Operation"));
                }
            });
        }

        private static CommandAnswer FileService(ClientCommand command)
        {
            var request = (NFileTransfer)CreateRequest(command, typeof(NFileTransfer));
            return new CommandAnswer { Jsonmap = Jsonmap(ClientFileTransfer.Run(command.Connection, request)) };
        }

        /// <summary>
        /// The subclass of baseType named by the Request parameter, its properties set from the
        /// parameters of the same names.
        /// </summary>
        public static object CreateRequest(ClientCommand command, Type baseType)
        {
            Type type = baseType.Assembly.GetTypes().FirstOrDefault(t => t.Name == command.Get("Request"));
            if (type == null || type.IsAbstract || !baseType.IsAssignableFrom(type))
                throw new CommandException("Not a " + baseType.Name + ": " + command.Get("Request"));
            object request = Activator.CreateInstance(type);
            foreach (KeyValuePair<string, string[]> parameter in command.Parameters)
            {
                var property = type.GetProperty(parameter.Key);
                if (property == null)
                    continue;
                Type propertyType = property.PropertyType;
                property.SetValue(request, propertyType == typeof(string[]) ? parameter.Value
                    : propertyType == typeof(List<string>) ? new List<string>(parameter.Value)
                    : Convert.ChangeType(parameter.Value[0], propertyType, CultureInfo.InvariantCulture));
            }
            return request;
        }

        public static string Jsonmap(Dictionary<string, string[]> map)
        {
            return "{" + string.Join(",", map.Select(p => Quote(p.Key) + ":"
                + (p.Value.Length == 1 ? Quote(p.Value[0]) : "[" + string.Join(",", p.Value.Select(Quote)) + "]"))) + "}";
        }

        private static string Quote(string text)
        {
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t") + "\"";
        }

        private static CommandAnswer Echo(ClientCommand command)
        {
            var window = new NMainWindow();
            int count = int.Parse(command.Get("ArgumentCount"));
            for (int i = 0; i < count; i++)
            {
                object value = ReadArgument(command.Get("ArgumentType_" + i), command.Parameters["ArgumentValue_" + i]);
                window.WidgetBinaryData.Add(new NWidgetBinaryData { WidgetBinaryID = i, BinaryID = i + 1 });
                command.AnswerAttachments.Add(new KeyValuePair<int, byte[]>(i + 1, ValueEncoder.Encode(value)));
            }
            var answer = new CommandAnswer();
            answer.MainWindows.Add(window);
            return answer;
        }

        /// <summary>
        /// Scalars and arrays come as strings; a jagged array as its row count, each row's length
        /// (-1 for a null row), then the items.
        /// </summary>
        private static object ReadArgument(string type, string[] values)
        {
            bool jagged = type.EndsWith("[][]");
            string itemTypeName = type.Replace("[]", "");
            Type itemType = new[] { typeof(string), typeof(int), typeof(double), typeof(bool), typeof(long) }
                .FirstOrDefault(t => t.Name == itemTypeName);
            if (itemType == null)
                throw new CommandException("Unsupported argument type " + type);
            Func<string, object> item = v => Convert.ChangeType(v, itemType, CultureInfo.InvariantCulture);
            Func<IEnumerable<string>, Array> row = items =>
            {
                object[] read = items.Select(item).ToArray();
                Array array = Array.CreateInstance(itemType, read.Length);
                Array.Copy(read, array, read.Length);
                return array;
            };
            if (!type.EndsWith("[]"))
                return item(values[0]);
            if (!jagged)
                return row(values);
            int rows = int.Parse(values[0]);
            Array matrix = Array.CreateInstance(itemType.MakeArrayType(), rows);
            int next = 1 + rows;
            for (int r = 0; r < rows; r++)
            {
                int length = int.Parse(values[1 + r]);
                if (length >= 0)
                {
                    matrix.SetValue(row(values.Skip(next).Take(length)), r);
                    next += length;
                }
            }
            return matrix;
        }
    }
}
