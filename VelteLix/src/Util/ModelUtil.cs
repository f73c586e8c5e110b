namespace VelteLix.Util
{
    using global::Rennetor.Communication;
    using global::Rennetor.Command;
    using global::RallaVik;
    using global::Util;
    using VelteLix;
    using VelteLix.Engine;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The ModelUtil class that contains several static methods needed to manage
    /// models and to change various settings and preferences.
    /// </summary>
    public sealed class ModelUtil
    {
        public static Model create(String tag)
        {
            // Each string argument goes with type code 0; the same code/value pairing is used
            // throughout this class.
            return (Model)APIEngine.RunUtil("create", 0, tag);
        }

        public static Model createUnique(string prefix)
        {
            return create(uniquetag(prefix));
        }

        public static void remove(String tag)
        {
            APIEngine.RunUtil("remove", 0, tag);
        }

        public static void clear()
        {
            APIEngine.RunUtil("clear");
        }

        public static String[] tags()
        {
            return (String[])APIEngine.RunUtil("tags");
        }

        /// <summary>
        /// Returns prefix plus the smallest number from 1 up that no model uses yet. With tags "m1"
        /// and "m3", prefix "m" gives "m2". The check is done on the client, so another client may
        /// take the same tag before it is created.
        /// </summary>
        public static String uniquetag(string prefix)
        {
            ICollection<String> existingTags = new HashSet<string>();
            foreach (string tag in tags())
            {
                existingTags.Add(tag);
            }
            // This always ends, because only a finite number of tags exist.
            for (int i = 1; ; i++)
            {
                string name = prefix + i;
                if (!existingTags.Contains(name))
                {
                    return name;
                }
            }
        }

        public static String getEntityPath(PrimitiveModelEntity entity, String divider)
        {
            return (String)APIEngine.RunUtil("getEntityPath", PrimitiveDataTypeSerializer.PRIMITIVE_MODEL_ENTITY, entity, 0,
                                              divider);
        }

        public static Model model(String tag)
        {
            return (Model)APIEngine.RunUtil("model", 0, tag);
        }

        public static Model load(String tag, String filename)
        {
            return (Model)APIEngine.RunUtil("load", 0, tag, 0, filename);
        }

        public static Model loadProtected(String tag, String filename, String password)
        {
            return (Model)APIEngine.RunUtil("loadProtected", 0, tag, 0, filename, 0, password);
        }

        public static Model loadCopy(String tag, String filename)
        {
            return (Model)APIEngine.RunUtil("loadCopy", 0, tag, 0, filename);
        }

        public static Model loadRecovery(String tag, String foldername)
        {
            return (Model)APIEngine.RunUtil("loadRecovery", 0, tag, 0, foldername);
        }

        public static void connect()
        {
            ConnectionPreferences preferences = ConnectionPreferences.GetConnectionPreferences();
            int port;
            // The stored port is used when it parses, and 2036 otherwise. The host falls back to
            // localhost when none is stored.
            if (!int.TryParse(preferences.UnEncryptedPort, out port))
            {
                port = int.Parse("2036");
            }
            string host = "localhost";
            if (preferences.HostName != null)
            {
                host = preferences.HostName;
            }
            connect(host, port);
        }

        /// <summary>
        /// Signs in as the first stored user and treats the stored password as already hashed.
        /// Which user comes first depends on the order the dictionary enumerates in.
        /// </summary>
        public static void connect(string host, int port)
        {
            FileUserManager fum = new FileUserManager();
            if (fum.UserToPassword.Count == 0)
            {
                throw new CsException("No_user_name_and_password_could_be_obtained");
            }
            IEnumerator<KeyValuePair<string, string>> enumerator = fum.UserToPassword.GetEnumerator();
            enumerator.MoveNext();
            KeyValuePair<string, string> e = enumerator.Current;
            connect(host, port, false, e.Key, e.Value, true);
        }

        public static void connect(string host, int port, string user, string passWord)
        {
            connect(host, port, false, user, passWord, false);
        }
        public static void connect(string host, int port, string user, string passWord, bool isPwdHashed)
        {
            connect(host, port, false, user, passWord, isPwdHashed);
        }

        /// <summary>
        /// The order matters. The manager is given the credentials before any command runs, a
        /// client of type API first starts a dedicated server and reconnects to it, and then
        /// connect, authenticate and initialize run in sequence. Encryption is always false.
        /// </summary>
        private static void connect(string host, int port, bool encryption, string user, string passWord, bool isPwdHashed)
        {
            // This may rewrite host, taking the base path out of it.
            string basePath = ConnectUtil.extractBasePath(ref host);

            bool conflicts = APIEngine.Connect(host, "" + port, basePath, encryption);
            // The cast assumes the engine manager is a WebSocketBridgeCommandManager; with any
            // other type the next line throws.
            WebSocketBridgeCommandManager commandManager = APIEngine.CommandManager as WebSocketBridgeCommandManager;
            commandManager.Host = host;
            commandManager.Port = "" + port;
            commandManager.BasePath = basePath;
            commandManager.Username = user;
            // The password is sent as its hash. An already hashed password is passed through
            // unchanged.
            commandManager.PasswordHash = isPwdHashed ? passWord : new String(SecurityUtil.Encrypt(passWord.ToCharArray()));

            try
            {
                if (ClientType.SERVICECLIENT.Equals(commandManager.ClientType))
                {
                    commandManager.RunAndWait(new ConnectCommand());
                    commandManager.RunAndWait(
                        new AuthenticateCommand(commandManager.Username, commandManager.PasswordHash,
                                                commandManager.SessionToken));

                    // register new API client
                    if (commandManager != null)
                        commandManager.handleServiceAnswer(commandManager.RunAndWait(new ServiceCommand(null, new int[] { 80 })));

                    // The answer is either "failed" or JSON whose "uris" list holds the addresses
                    // of the new server. The reconnect below switches to those addresses.
                    string answer = commandManager.NewClient(commandManager.Host, commandManager.Port,
                                                     commandManager.BasePath,
                                                     commandManager.Encryption,
                                                     ClientType.SERVICECLIENT, "new=VELTELIX|VELTELIX Client", null);
                    if ("failed".Equals(answer))
                    {
                        throw new Exception("Failed to start Application Server");
                    }

                    Dictionary<string, object> reply = (Dictionary<string, object>)Rennetor.Communication.Util.JSONConverter.fromJSON(answer);
                    List<object> uris = (List<object>)reply["uris"];
                    string[] uriArray = new string[uris.Count];
                    for (int i = 0; i < uris.Count; i++)
                    {
                        uriArray[i] = (string)uris[i];
                    }

                    commandManager.ReInitDesktopServerConnection(uriArray, APIEngine.ClientType, null);
                }

                // Connect and authenticate run again because, for an API client, the connection
                // now goes to the new server.
                commandManager.RunAndWait(new ConnectCommand());
                commandManager.RunAndWait(
                    new AuthenticateCommand(commandManager.Username, commandManager.PasswordHash,
                                            commandManager.SessionToken));
                commandManager.RunAndWait(new InitializeSystemPropertiesCommand());
                commandManager.RunAndWait(new InitializePreferencesCommand());
                commandManager.RunAndWait(new BasicInitializeCommand(BridgeCommand.CommandType.INITIALIZE_BASIC,
                    false, new string[] { }, new string[] { }));
                commandManager.RunAndWait(
                    new BasicPostInitializeCommand(BridgeCommand.CommandType.POSTINITIALIZE_BASIC));
                // Conflicts are reported to the server only when Connect found some.
                if (conflicts)
                {
                    commandManager.RunAndWait(new ConflictNotificationCommand(conflicts));
                }

                commandManager.RunAndWait(new APIConnectFinalizedCommand());
            }
            catch (Exception)
            {
                // On any failure the engine is left with no manager and the connection is closed,
                // so the next call has to connect again.
                APIEngine.CommandManager = null;
                commandManager.Dispose();
                throw;
            }
        }

        public static void disconnect()
        {
            APIEngine.DisConnect();
        }

        /// <summary>
        /// Closes all model windows.
        /// </summary>
        public static void closeWindows()
        {
            APIEngine.RunUtil("closeWindows");
        }

        /// <summary>
        /// Closes the model window for the model with the given tag.
        /// </summary>
        /// <param name="tag">The model tag.</param>
        public static void closeWindow(String tag)
        {
            APIEngine.RunUtil("closeWindow", 0, tag);
        }

        /// <summary>
        /// Turns the progress display on or off.
        /// </summary>
        /// <param name="progress">If false, turn the progress information off.</param>
        /// <returns>true if progress display is supported.</returns>
        public static bool showProgress(bool progress)
        {
            // Type code 3 is used for the boolean. The server answers false when it cannot show
            // progress.
            bool supported = (bool)APIEngine.RunUtil("showProgress", 3, progress);
            if (!supported)
            {
                Console.WriteLine(FlLocale.getString("Progress_bar_display_is_not_supported_on_Mac_OS_X"));
            }
            return supported;
        }

        /// <summary>
        /// Writes messages about what the solver is doing to the given log file.
        /// </summary>
        /// <param name="fileName">Name of the file (.log).</param>
        public static void showProgress(String fileName)
        {
            APIEngine.RunUtil("showProgress", 0, fileName);
        }

        /// <summary>
        /// Specifies the geometry kernel to be used for the opening operation.
        /// </summary>
        /// <param name="openKernel">Geometry kernel.</param>
        public static void setOpenGeometryKernel(String openKernel)
        {
            APIEngine.RunUtil("setOpenGeometryKernel", 0, openKernel);
        }

        /// <summary>
        /// Returns the geometry kernel to be used for the opening operation.
        /// </summary>
        /// <returns>The current geometry kernel.</returns>
        public static String getOpenGeometryKernel()
        {
            return (String)APIEngine.RunUtil("getOpenGeometryKernel");
        }

        /// <summary>
        /// Specifies the default geometry kernel.
        /// </summary>
        /// <param name="defaultKernel">Geometry kernel.</param>
        public static void setDefaultGeometryKernel(String defaultKernel)
        {
            APIEngine.RunUtil("setDefaultGeometryKernel", 0, defaultKernel);
        }

        /// <summary>
        /// Returns the default geometry kernel.
        /// </summary>
        /// <returns>The geometry kernel.</returns>
        public static String getDefaultGeometryKernel()
        {
            return (String)APIEngine.RunUtil("getDefaultGeometryKernel");
        }

        /// <summary>
        /// Sets the {@link ServerBusyHandler} to use when interfacing a {@code RENNETOR Application Server}.
        /// </summary>
        /// <param name="serverBusyHandler"></param>
        public static void setServerBusyHandler(ServerBusyHandler serverBusyHandler)
        {
            APIEngine.ServerBusyHandler = serverBusyHandler;
        }

        /// <summary>
        /// Sets the {@link ModelChangedHandler} to use when interfacing a {@code RENNETOR Application Server} 
        /// or a {@code RENNETOR Desktop}.
        /// </summary>
        /// <param name="modelChangedHandler"></param>
        public static void setModelChangedHandler(ModelChangedHandler modelChangedHandler)
        {
            APIEngine.ModelChangedHandler = modelChangedHandler;
        }

        /// <summary>
        /// Only server mode is supported; both overloads always throw.
        /// </summary>
        public static void initStandalone(bool guiSupport)
        {
            throw new NotSupportedException("Stand-alone C# client is not supported.");
        }

        public static void initStandalone(bool guiSupport, String graphicsToolkit)
        {
            throw new NotSupportedException("Stand-alone C# client is not supported.");
        }

        /// <summary>
        /// Nothing is loaded here.
        /// </summary>
        public static void loadPreferences()
        {
        }

        /// <summary>
        /// Stores preferences permanently on the disk.
        /// </summary>
        public static void savePreferences()
        {
            APIEngine.SavePreferences();
        }

        /// <summary>
        /// Returns the preference setting defined by name.
        /// </summary>
        /// <param name="prefName">Name of preference.</param>
        /// <returns> The requested preference setting.</returns>
        public static String getPreference(String prefName)
        {
            return (String)APIEngine.RunUtil("getPreference", 0, prefName);
        }

        /// <summary>
        /// Sets the named preference to value.
        /// </summary>
        /// <param name="prefName">Name of preference.</param>
        /// <param name="value">New value of preference.</param>
        public static void setPreference(String prefName, String value)
        {
            APIEngine.RunUtil("setPreference", 0, prefName, 0, value);
        }

        /// <summary>
        ///  Returns the preferences and their values.
        /// </summary>
        /// <returns> A String containing all preferences and their corresponding values.</returns>
        public static String listPreferences()
        {
            return (String)APIEngine.RunUtil("listPreferences");
        }

        /// <summary>
        /// Displays message in the RENNETOR Multiphysics Java console.
        ///
        /// It is the corresponding function to display in 
        /// Java, except that the output appears in the RENNETOR Multiphysics Java console instead of the regular 
        /// MATLAB command window.
        /// </summary>
        /// <param name="message"></param>
        public static void serverDisplay(String message)
        {
            APIEngine.RunUtil("serverDisplay", 0, message);
        }

        /// <summary>
        /// Displays a message in the Server Log window.
        /// </summary>
        /// <param name="message">The message to display.</param>
        public static void serverLog(String message)
        {
            APIEngine.RunUtil("serverLog", 0, message);
        }
    }
}
