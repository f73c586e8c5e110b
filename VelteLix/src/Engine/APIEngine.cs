namespace VelteLix.Engine
{
    using global::Rennetor.Communication;
    using global::Rennetor.Command;
    using global::Rennetor.NData;
    using global::RallaVik;
    using VelteLix.Util;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// The API client's link to the server: ModelUtil connects it, and every proxy's member runs
    /// through RunMethod. A call is sent as a command, waited for, and its return value becomes a
    /// plain value or a proxy of the class the answer names.
    /// </summary>
    public static class APIEngine
    {
        private static APICommandAnswerHandler answerHandler;
        private static ServerBusyHandler serverBusyHandler;
        private static ModelChangedHandler modelChangedHandler;

        /// <summary>
        /// The proxy classes by the name the server gives (the interface name: "Model" is served
        /// by ModelImpl).
        /// </summary>
        private static readonly Dictionary<string, Type> proxyTypes = typeof(APIEngine).Assembly.GetTypes()
            .Where(t => t.Name.EndsWith("Impl") && !t.IsAbstract && !t.IsGenericTypeDefinition && t.Namespace != null && t.Namespace.StartsWith("VelteLix"))
            .GroupBy(t => t.Name.Substring(0, t.Name.Length - 4))
            .ToDictionary(g => g.Key, g => g.First());

        public static IBridgeCommandManager CommandManager { get; set; }

        /// <summary>
        /// The client type the connection announces; an API client is a service client, which
        /// asks the server for an application server of its own.
        /// </summary>
        public static ClientType ClientType { get; set; } = ClientType.SERVICECLIENT;

        public static ServerBusyHandler ServerBusyHandler
        {
            get { return serverBusyHandler; }
            set
            {
                serverBusyHandler = value;
                if (answerHandler != null)
                {
                    answerHandler.BusyHandler = value;
                }
            }
        }

        public static ModelChangedHandler ModelChangedHandler
        {
            get { return modelChangedHandler; }
            set
            {
                modelChangedHandler = value;
                if (answerHandler != null)
                {
                    answerHandler.ChangedHandler = value;
                }
            }
        }

        public static string Host()
        {
            BridgeCommandManager manager = CommandManager as BridgeCommandManager;
            return manager != null ? manager.Host : null;
        }

        public static string Port()
        {
            BridgeCommandManager manager = CommandManager as BridgeCommandManager;
            return manager != null ? manager.Port : null;
        }

        public static bool IsGraphicsServer()
        {
            BridgeCommandManager manager = CommandManager as BridgeCommandManager;
            return manager != null && manager.IsGraphicsServer;
        }

        /// <summary>
        /// Opens the connection with the API's answer handler, blocker and error handler. Returns
        /// whether the client asks the server for notices of models that change on the server
        /// (it does when a ModelChangedHandler is set).
        /// </summary>
        public static bool Connect(string host, string port, string basePath, bool encryption)
        {
            DisConnect();
            answerHandler = new APICommandAnswerHandler { BusyHandler = serverBusyHandler, ChangedHandler = modelChangedHandler };
            WebSocketBridgeCommandManager manager = new WebSocketBridgeCommandManager(
                new ICommandAnswerHandler[] { answerHandler }, new APIClientBlocker(), new APICommunicationErrorHandler());
            answerHandler.CommandManager = manager;
            CommandManager = manager;
            manager.Encryption = encryption;
            try
            {
                manager.NewClient(host, port, basePath, encryption, ClientType, null, null);
            }
            catch (Exception)
            {
                CommandManager = null;
                manager.Dispose();
                throw;
            }
            return modelChangedHandler != null;
        }

        /// <summary>
        /// Closes the connection, if there is one; the models stay on the server.
        /// </summary>
        public static void DisConnect()
        {
            IBridgeCommandManager manager = CommandManager;
            CommandManager = null;
            if (manager != null)
            {
                WebSocketBridgeCommandManager webSocketManager = manager as WebSocketBridgeCommandManager;
                if (webSocketManager != null && webSocketManager.IsConnected)
                {
                    webSocketManager.CloseConnection();
                }
                else
                {
                    manager.Dispose();
                }
            }
        }

        /// <summary>
        /// Calls method on the entity; args are pairs of a type code and a value
        /// (PrimitiveDataTypeSerializer).
        /// </summary>
        public static object RunMethod(object entity, string method, params object[] args)
        {
            PrimitiveModelEntityImpl target = entity as PrimitiveModelEntityImpl ?? AsEntity(entity);
            return Run(() => new ApiMethodCommand(target, method, args));
        }

        /// <summary>
        /// Calls a method of the utility layer (ModelUtil) on the server.
        /// </summary>
        public static object RunUtil(string method, params object[] args)
        {
            return Run(() => new ApiUtilCommand(method, args));
        }

        internal static T RunListIterator<T>(ModelEntityListImpl<T> list, int origSize, int item)
        {
            return (T)Run(() => new ListIteratorCommand<T>(list, origSize, item));
        }

        public static void SavePreferences()
        {
            Manager().RunAndWait(new SavePreferencesCommand());
        }

        /// <summary>
        /// The server refreshed the models of these conflicts from its own state: the client
        /// takes that state and the conflicts are cleared.
        /// </summary>
        internal static void ClearConflicts(List<NConflict> conflicts)
        {
            foreach (int modelID in conflicts.Select(c => c.ModelID).Distinct())
            {
                Manager().RunAndWait(new ClearConflictsCommand(modelID));
            }
        }

        /// <summary>
        /// Runs the command and waits for its answer. An exception answer is thrown by the error
        /// handler; a locked server is waited for (the busy handler decides how long) and the
        /// command is then sent again.
        /// </summary>
        private static object Run(Func<BridgeCommand> newCommand)
        {
            while (true)
            {
                CommandAnswer answer = Manager().RunAndWait(newCommand());
                if (answer == null)
                {
                    throw new CsException("Lost_connection_to_server");
                }
                if (answer.ServerAnswer() == ServerAnswerType.LOCKED)
                {
                    answerHandler.WaitForServer(answer.ServerLockedInfo);
                    continue;
                }
                return ToObject(answer.APIReturnValue);
            }
        }

        private static IBridgeCommandManager Manager()
        {
            IBridgeCommandManager manager = CommandManager;
            if (manager == null)
            {
                throw new CsException("Lost_connection_to_server");
            }
            return manager;
        }

        /// <summary>
        /// A value with no class name is a primitive value (or null); otherwise the answer names
        /// the interface and the ids of the server's object, and a proxy of that class is made.
        /// </summary>
        private static object ToObject(NAPIReturnValue value)
        {
            if (value == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(value.ClassName))
            {
                return value.Value == null ? null : PrimitiveDataTypeSerializer.Deserialize(value.Value);
            }
            Type type;
            if (!proxyTypes.TryGetValue(value.ClassName.Substring(value.ClassName.LastIndexOf('.') + 1), out type))
            {
                throw new CsException("Unknown_class_" + value.ClassName);
            }
            ConstructorInfo constructor = type.GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)[0];
            object[] ids = { value.ModelID, value.ObjectID, value.ObjectLocation };
            return constructor.Invoke(ids.Take(constructor.GetParameters().Length).ToArray());
        }

        /// <summary>
        /// The proxies that do not derive from PrimitiveModelEntityImpl (IListMoveImpl, the
        /// containers) carry the same ids.
        /// </summary>
        private static PrimitiveModelEntityImpl AsEntity(object entity)
        {
            Type type = entity.GetType();
            PropertyInfo location = type.GetProperty("ObjectLocation");
            return new PrimitiveModelEntityImpl((int)type.GetProperty("ModelID").GetValue(entity),
                (int)type.GetProperty("ObjectID").GetValue(entity),
                location != null ? (int[])location.GetValue(entity) : null);
        }
    }
}
