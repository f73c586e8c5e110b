// Stand-in for the solver server (not to be had here): the API client's commands (APIMETHOD,
// APIUTILMETHOD, LISTITERATORCSHARP) over the ModelStore, the commands of an API client's
// connect, its preferences, the lock and the notices of changed models.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaVik;
using Rennetor.CommunicationUtil;
using Rennetor.NData;

namespace RennetorServer
{
    public class ApiCommands
    {
        private readonly Server server;
        private readonly ModelStore store = new ModelStore();
        private readonly Dictionary<string, string> preferences = new Dictionary<string, string>();
        private readonly ConcurrentDictionary<Connection, bool> notified = new ConcurrentDictionary<Connection, bool>();
        private readonly string preferencesFile = SystemUtil.getSettingsDirName() + "/serverprefs.properties";

        private ApiCommands(Server server)
        {
            this.server = server;
            if (File.Exists(preferencesFile))
            {
                foreach (string line in File.ReadAllLines(preferencesFile).Where(l => l.Contains("=")))
                    preferences[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
        }

        public static void Register(Server server)
        {
            var api = new ApiCommands(server);
            CommandDispatcher dispatcher = server.Dispatcher;
            dispatcher.Register("APIMETHOD", command => api.Locked(command) ?? api.Method(command));
            dispatcher.Register("APIUTILMETHOD", command => api.Locked(command) ?? api.Util(command));
            dispatcher.Register("LISTITERATORCSHARP", command => api.Locked(command) ?? api.ListItem(command));
            dispatcher.Register("SERVICE", api.Service);
            dispatcher.Register("CONFLICTNOTREQUEST", command =>
            {
                if (command.GetBool("Requesting"))
                    api.notified[command.Connection] = true;
                return null;
            });
            dispatcher.Register("SAVEPREFERENCES", command =>
            {
                lock (api.preferences)
                    File.WriteAllLines(api.preferencesFile, api.preferences.Select(p => p.Key + "=" + p.Value));
                return null;
            });
            foreach (string type in new[] { "INITIALIZE_BASIC", "POSTINITIALIZE_BASIC", "CONNECTFINALIZED", "CLEARCONFLICTS" })
                dispatcher.Register(type, command => null);
        }

        /// <summary>
        /// A client of another user that is logged in locks the server: the answer says LOCKED and
        /// who holds the lock.
        /// </summary>
        private CommandAnswer Locked(ClientCommand command)
        {
            Session holder = server.LockingSession(command.Connection);
            if (holder == null)
                return null;
            return new CommandAnswer
            {
                Answer = ServerAnswerType.LOCKED.ToString(),
                ServerLockedInfo = new NServerLockedInfo { HostName = holder.HostName, UserName = holder.UserName, Session = holder.Token }
            };
        }

        private CommandAnswer Method(ClientCommand command)
        {
            object[] args = ApiArguments.Read(command, store);
            lock (store)
            {
                store.User = command.Session.UserName;
                ModelNode node = store.Node(int.Parse(command.Get("ModelID")), int.Parse(command.Get("ObjectID")));
                bool changed;
                object result = store.Call(node, command.Get("Method"), args, out changed);
                if (changed)
                    Notify(command.Connection, node.Model.Tag);
                return Answer(command, result);
            }
        }

        private CommandAnswer ListItem(ClientCommand command)
        {
            lock (store)
            {
                ModelNode list = store.Node(int.Parse(command.Get("ModelID")), int.Parse(command.Get("ObjectID")));
                if (list.Members.Count != int.Parse(command.Get("OrigSize")))
                    throw new CommandException("The list changed while it was iterated");
                return Answer(command, list.Members[int.Parse(command.Get("Item"))]);
            }
        }

        /// <summary>The calls of ModelUtil on the server.</summary>
        private CommandAnswer Util(ClientCommand command)
        {
            object[] args = ApiArguments.Read(command, store);
            string method = command.Get("Method");
            Func<int, string> arg = i => (string)args[i];
            lock (store)
            {
                store.User = command.Session.UserName;
                switch (method)
                {
                    case "create":
                        if (store.Tags().Contains(arg(0)))
                            store.Remove(arg(0)); // A new model replaces one of the same tag.
                        ModelNode created = store.Create(arg(0));
                        Notify(command.Connection, created.Tag);
                        return Answer(command, created);
                    case "model":
                        return Answer(command, store.Model(arg(0)));
                    case "tags":
                        return Answer(command, store.Tags());
                    case "remove":
                        store.Remove(arg(0));
                        Notify(command.Connection, arg(0));
                        return null;
                    case "clear":
                        string[] tags = store.Tags();
                        store.Clear();
                        Notify(command.Connection, tags);
                        return null;
                    case "load":
                    case "loadCopy":
                        ModelNode loaded = store.Load(arg(0), arg(1));
                        Notify(command.Connection, loaded.Tag);
                        return Answer(command, loaded);
                    case "getEntityPath":
                        ModelNode node = (ModelNode)args[0];
                        var path = new List<string>();
                        for (ModelNode n = node; n != null; n = n.Parent)
                            path.Insert(0, n.Tag);
                        return Answer(command, string.Join(arg(1), path));
                    case "getPreference":
                        lock (preferences)
                        {
                            string value;
                            if (!preferences.TryGetValue(arg(0), out value))
                                throw new CommandException("No preference with the name " + arg(0));
                            return Answer(command, value);
                        }
                    case "setPreference":
                        lock (preferences)
                            preferences[arg(0)] = arg(1);
                        return null;
                    case "listPreferences":
                        lock (preferences)
                            return Answer(command, string.Join("\n", preferences.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value)));
                    case "serverLog":
                    case "serverDisplay":
                        Console.WriteLine(arg(0));
                        return null;
                    case "showProgress":
                        return args.Length > 0 && args[0] is bool ? Answer(command, true) : null;
                    case "closeWindows":
                    case "closeWindow":
                        return null;
                    default:
                        throw new CommandException("Unknown utility method " + method);
                }
            }
        }

        /// <summary>
        /// Tells the other clients that asked for it (CONFLICTNOTREQUEST) that these models changed.
        /// </summary>
        private void Notify(Connection from, params string[] tags)
        {
            foreach (Connection connection in notified.Keys.Where(c => c != from))
            {
                if (!server.IsOpen(connection))
                {
                    bool ignored;
                    notified.TryRemove(connection, out ignored);
                    continue;
                }
                connection.SendServerCommand(new CommandAnswer { RefreshDueToConflicts = tags });
            }
        }

        /// <summary>
        /// An entity is answered by its interface's name and ids, a value in the client's encoding.
        /// </summary>
        private static CommandAnswer Answer(ClientCommand command, object result)
        {
            ModelNode node = result as ModelNode;
            var value = new NAPIReturnValue { BinaryID = -1, ModelID = -1, ObjectID = -1 };
            if (node != null)
            {
                value.ClassName = node.Interface.Name;
                value.ModelID = node.ModelID;
                value.ObjectID = node.ObjectID;
            }
            else
            {
                value.BinaryID = 1;
                command.AnswerAttachments.Add(new KeyValuePair<int, byte[]>(1, ValueEncoder.Encode(result)));
            }
            return new CommandAnswer { APIReturnValue = value };
        }

        /// <summary>
        /// Session info (80) says which servers there are; a new application server (40) for an
        /// API client is this server itself, at the address the client reconnects to.
        /// </summary>
        private CommandAnswer Service(ClientCommand command)
        {
            string self = "ws://127.0.0.1:" + server.Port + Server.WebSocketPath;
            switch (command.Get("operationid"))
            {
                case "80":
                    return new CommandAnswer
                    {
                        Jsonmap = "{\"operationid\":\"80\",\"canredirect\":\"FALSE\",\"cantunnel\":\"FALSE\",\"availableservers\":[\"" + self
                            + "\"],\"availableserverdescriptions\":[\"Server\"],\"currentserveruri\":\"" + self + "\"}"
                    };
                case "40":
                    return new CommandAnswer
                    {
                        Jsonmap = "{\"operationid\":\"40\",\"uri\":\"{\\\"uris\\\":[\\\"" + self + "\\\"]}\",\"description\":\""
                            + command.Get("description") + "\"}"
                    };
                default:
                    throw new CommandException("Unknown service operation " + command.Get("operationid"));
            }
        }
    }

    /// <summary>
    /// Reads the arguments an API call sends (041's PrimitiveDataTypeSerializer.Serialize): the
    /// array marker and count, then for each a marker, its type code, a void or non-void marker
    /// and the value. An entity argument (code 1000) is the store's node.
    /// </summary>
    public class ApiArguments : DataTypeSerializer
    {
        private const int PRIMITIVE_MODEL_ENTITY = 1000;

        public static object[] Read(ClientCommand command, ModelStore store)
        {
            MemoryStream stream;
            if (!command.Attachments.TryGetValue("Arguments", out stream))
                return new object[0];
            stream.Position = 0;
            if (stream.ReadByte() != DATA_TYPE_PRIMARY_ARRAY)
                throw new CommandException("Malformed arguments");
            var args = new object[readInt(stream)];
            for (int i = 0; i < args.Length; i++)
            {
                stream.ReadByte();
                int type = readInt(stream);
                if (stream.ReadByte() == DATA_TYPE_VOID)
                    continue;
                if (type == PRIMITIVE_MODEL_ENTITY)
                {
                    int modelID = readInt(stream);
                    stream.ReadByte();
                    int objectID = readInt(stream);
                    readIntArray(stream);
                    args[i] = store.Node(modelID, objectID);
                    continue;
                }
                args[i] = ReadValue(stream, type);
            }
            return args;
        }

        private static object ReadValue(MemoryStream stream, int type)
        {
            switch (type)
            {
                case STRING: return readString(stream);
                case STRINGARRAY: return readStringArray(stream);
                case STRINGMATRIX: return readStringMatrix(stream);
                case BOOLEAN: return stream.ReadByte() == DATA_TYPE_BOOLEAN_TRUE;
                case BOOLEANARRAY: return readBooleanArray(stream);
                case BOOLEANMATRIX: return readBooleanMatrix(stream);
                case INT: return readInt(stream);
                case INTARRAY: return readIntArray(stream);
                case INTMATRIX: return readIntMatrix(stream);
                case LONG: return readLong(stream);
                case DOUBLE: return readDouble(stream);
                case DOUBLEARRAY: return readDoubleArray(stream);
                case DOUBLEMATRIX: return readDoubleMatrix(stream);
                case CHAR: return readChar(stream);
                default: throw new CommandException("Unsupported argument type " + type);
            }
        }
    }
}
