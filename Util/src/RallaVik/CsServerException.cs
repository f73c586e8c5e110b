using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.IO;

namespace RallaVik {
        /// <summary>
        /// Exception from server.
        /// </summary>
    [Serializable]
    public class CsServerException : CsException {

        private string serverStackTrace = null;

        public string ServerFlExceptionClass { get; private set; }

        public CsServerException() {
        }

        public CsServerException(string message)
            : base(message) {
        }

        public CsServerException(string message, Exception inner)
            : base(message, inner) {
        }

        public CsServerException(string message, string serverFlExceptionClass, string messageResource,
		    string serverStackTrace) : base(message, messageResource)
		{
            this.serverStackTrace = serverStackTrace;
            ServerFlExceptionClass = serverFlExceptionClass;
        }

        // Serialization/deserialization constructors
        protected CsServerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}


        /// <summary>
        /// Append a detail message.
        /// <br/>Description: Sub class the method that comes from the super class in order to
        /// add "messages" on the server as messages marked with #, because
        /// C-Ruby will take care of such localization.
        /// <br/> Localization on the client is applied for ordinary messages.
        /// </summary>
        /// <param name="errorMessage">error message to append</param>
        /// <param name="parameterPairs">parameter pairs to append</param>
        public override void AppendMessage(String errorMessage, string[][] parameterPairs) {
            // Mark all messages as messages from the server.
            string[][] serverParameterPairs = null;
            if (parameterPairs != null) {
                // The pairs are copied so that adding "#" does not change the caller's arrays; a
                // null pair stays null.
                serverParameterPairs = new string[parameterPairs.Length][];
                for (int i = 0; i < parameterPairs.Length; ++i) {
                    string[] pair = parameterPairs[i];
                    if (pair != null) {
                        serverParameterPairs[i] = new string[pair.Length];
                        Array.Copy(pair, serverParameterPairs[i], pair.Length);
                        if (pair != null && pair[0] != null) {
                            serverParameterPairs[i][0] = "#" + pair[0];
                        }
                    }
                }
            }

            // The "#" prefix marks server text, so the base call's localization treats it as a
            // server message.
            base.AppendMessage("#" + errorMessage, serverParameterPairs);
        }


        // NOTE: serverStackTrace on Java is stored in CsServerException.
        // This method may be more compatible with Java, which may use
        // getStackTraceString to get string representation of stacktrace.
        public override string StackTrace {
            get {
                // This returns the server's trace, not the local one, and is null unless the
                // four-argument constructor was used.
                return serverStackTrace;
            }
        }
    }


/// <summary>
/// Exception for a method exception on the server.
/// Contains the server stacktrace and an info about the error node in
/// the node tables.
/// </summary>
[Serializable]
public class CsServerMethodException : CsServerException
{

    public List<string> Titles { get; private set; }
    public List<string> EntityPaths { get; private set; }
    public List<string> Nodes { get; private set; }
    public List<string> Tooltips { get; private set; }
    public List<string> ClassNames { get; private set; }
    public List<string> Methods { get; private set; }
    public List<string> Lines { get; private set; }

    /// <summary>
    /// Only the four-argument constructor creates the lists; with any other constructor AddInfo
    /// throws.
    /// </summary>
    public CsServerMethodException() : base("") { }
        
    public CsServerMethodException(string message)
        : base(message) {
    }

    public CsServerMethodException(string message, Exception inner)
        : base(message, inner) {
    }

    public CsServerMethodException(string message,
        string serverFlExceptionClass, string messageResource,
        string serverStackTrace) : base(message, serverFlExceptionClass, messageResource, serverStackTrace) {
            Titles = new List<string>();
            EntityPaths = new List<string>();
            Nodes = new List<string>();
            Tooltips = new List<string>();
            ClassNames = new List<string>();
            Methods = new List<string>();
            Lines = new List<string>();
    }

    // Serialization/deserialization constructors
    protected CsServerMethodException(SerializationInfo info, StreamingContext context)
        : base(info, context) {
    }

    /// <summary>
    /// The seven lists grow together, so one index reads one complete entry.
    /// </summary>
    public void AddInfo(string title, string entityPath, string node, string tooltip,
            string className, string method, string line) {
        Titles.Add(title);
        EntityPaths.Add(entityPath);
        Nodes.Add(node);
        Tooltips.Add(tooltip);
        ClassNames.Add(className);
        Methods.Add(method);
        Lines.Add(line);
    }
}


/// <summary>
/// Exception for a license problem on the server.
/// Contains the server stacktrace and license server details.
/// </summary>
[Serializable]
public class CsServerLicenseException : CsServerException
{
    public string[] Details { get; private set; }

    public CsServerLicenseException() : base("") { }
        
    public CsServerLicenseException(string message)
        : base(message) {
    }

    public CsServerLicenseException(string message, Exception inner)
        : base(message, inner) {
    }

    public CsServerLicenseException(string message,
        string serverFlExceptionClass, string messageResource,
        string serverStackTrace, string[] details) : base(message, serverFlExceptionClass, messageResource, serverStackTrace) {
             Details = details;
    }

    // Serialization/deserialization constructors
    protected CsServerLicenseException(SerializationInfo info, StreamingContext context)
        : base(info, context) {
    }


    /// <summary>
    /// After a blank line, each non-null detail is written on its own line.
    /// </summary>
    protected override void AppendDetailMessage(StringWriter w) {
        if (Details != null && Details.Length > 0) {
            w.WriteLine();
            foreach(string detail in Details) {
                if (detail != null) {
                    w.WriteLine(detail);
                }
            }
        }
    }
}

/// <summary>
/// Exception from server because of some unexpected exception.
/// </summary>
[Serializable]
public class UnexpectedServerException : Exception
{
    private string serverStackTrace = null;

    public bool HasLogFile { get; set; }
    public bool OutOfMemory { get; set; }

    public UnexpectedServerException() : base("") { }

    public UnexpectedServerException(string message)
        : base(message) {
    }

    public UnexpectedServerException(string message, Exception inner)
        : base(message, inner) {
    }

    public UnexpectedServerException(string message, string serverStackTrace) : base(message) {
        this.serverStackTrace = serverStackTrace;
    }

    // Serialization/deserialization constructors
    protected UnexpectedServerException(SerializationInfo info, StreamingContext context)
        : base(info, context) {
    }


    // NOTE: serverStackTrace on Java is stored in CsServerException.
    // This method may be more compatible with Java, which may use
    // getStackTraceString to get string representation of stacktrace.
    public override string StackTrace {
        get {
            // This returns the server trace, which is null unless the two-argument constructor was
            // used.
            return serverStackTrace;
        }
    }

}
}
