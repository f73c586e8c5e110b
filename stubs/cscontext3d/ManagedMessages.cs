/*
 * ManagedException keeps only its one message and returns one empty parameter list and empty
 * detail, file and line lists; the context and status-bar messages each hide getMessageType with
 * their own type, while the base one still gives the kind set by their constructors; log formats
 * info with args and appends it only after setTargetToFile has named a file.
 */
using System;
using System.Collections.Generic;
using System.IO;

// Stand-in for the native renderer's messages, exceptions and error log (cscontext3d): the
// members SolnoRen and MineLia read. Messages hold what they are created with; the error log
// writes its lines to the file it is given.
namespace cscontext3d
{
    public class ManagedException : Exception
    {
        private readonly List<string> messages;

        public ManagedException(string message) : base(message)
        {
            messages = new List<string> { message };
        }

        public List<string> getMessages() { return messages; }
        public List<List<Tuple<string, string>>> getParams() { return new List<List<Tuple<string, string>>> { new List<Tuple<string, string>>() }; }
        public List<string> getDetails() { return new List<string>(); }
        public List<string> getFiles() { return new List<string>(); }
        public List<string> getLines() { return new List<string>(); }
    }

    public class ManagedRendererMessage : IDisposable
    {
        public void Dispose() { }
    }

    public enum ManagedLocalRendererMessageType { CONTEXT3D_MESSAGE_TYPE, EXCEPTION_MESSAGE_TYPE, STATUS_BAR_MESSAGE_TYPE }

    public abstract class ManagedLocalRendererMessage : ManagedRendererMessage
    {
        private readonly ManagedLocalRendererMessageType type;

        protected ManagedLocalRendererMessage(ManagedLocalRendererMessageType type) { this.type = type; }

        public ManagedLocalRendererMessageType getMessageType() { return type; }
    }

    public enum Context3DMessageType { REQUEST_SAVE, SET_PROPERTY, CALL_METHOD }

    public class ManagedContext3dMessage : ManagedLocalRendererMessage
    {
        private readonly Context3DMessageType type;
        private readonly string context;
        private readonly Dictionary<string, string> parameters;

        public ManagedContext3dMessage(Context3DMessageType type, string context, Dictionary<string, string> parameters)
            : base(ManagedLocalRendererMessageType.CONTEXT3D_MESSAGE_TYPE)
        {
            this.type = type;
            this.context = context;
            this.parameters = parameters;
        }

        public new Context3DMessageType getMessageType() { return type; }
        public string getContext() { return context; }
        public string getParameter(string name) { return parameters[name]; }
    }

    public class ManagedExceptionMessage : ManagedLocalRendererMessage
    {
        private readonly ManagedException exception;

        public ManagedExceptionMessage(ManagedException exception)
            : base(ManagedLocalRendererMessageType.EXCEPTION_MESSAGE_TYPE)
        {
            this.exception = exception;
        }

        public ManagedException getException() { return exception; }
    }

    public enum StatusBarDataMessageType { INFO, PROGRESS }

    public class ManagedStatusBarDataMessage : ManagedLocalRendererMessage
    {
        private readonly StatusBarDataMessageType type;
        private readonly string message;

        public ManagedStatusBarDataMessage(StatusBarDataMessageType type, string message)
            : base(ManagedLocalRendererMessageType.STATUS_BAR_MESSAGE_TYPE)
        {
            this.type = type;
            this.message = message;
        }

        public new StatusBarDataMessageType getMessageType() { return type; }
        public string getMessage() { return message; }
    }

    public static class ManagedErrorLog
    {
        private static string target;

        public static bool setTargetToFile(string file)
        {
            target = file;
            return true;
        }

        /// <summary>
        /// Every message is written, and each is flushed as it is written.
        /// </summary>
        public static void setReportLevel(string reportLevel) { }

        public static void flushAfterEachMessage(bool flushEach) { }

        public static void log(int level, string info, object[] args)
        {
            if (target != null)
            {
                File.AppendAllText(target, level + " " + string.Format(info, args) + Environment.NewLine);
            }
        }
    }
}
