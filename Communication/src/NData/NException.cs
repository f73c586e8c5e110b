using System;
using System.Collections.Generic;

namespace Rennetor.NData
{
    /// <summary>
    /// Data container for an Exception.
    /// </summary>
    public class NException
    {
        /// <summary>
        /// The message embedded in the exception.
        /// </summary>
        public string Message { get; set; }

        public string MessageResource { get; set; }

        public string MessageUrl { get; set; }

        public string MessageUrlText { get; set; }
        /// <summary>
        /// Message pairs (from getMessage(i).getParameter(m)).
        /// </summary>
        public List<NExceptionMessage> MessageList { get; set; }

        /// <summary>
        /// True if RennetorError.class.
        /// </summary>
        public bool RennetorError { get; set; }

        /// <summary>
        /// True if the exception is an out of memory exception.
        /// </summary>
        public bool OutOfMemory { get; set; }

        /// <summary>
        /// True if the exception has a log file, false otherwise.
        /// </summary>
        public bool HasLogFile { get; set; }

        /// <summary>
        /// When this is true we probably need to close the program in
        /// order to get 'clean'.
        /// </summary>
        public bool ForceClose { get; set; }

        /// <summary>
        /// If this is true an error dialog should be launched in the client.
        /// If it is false no error dialog should be launched, but the status
        /// bar shall signal that an exception has been thrown.
        /// </summary>
        public bool HiddenUnderArrow { get; set; }

        /// <summary>
        /// If the exception is an instanceof FlException -
        /// the exception class is stored here.
        /// 
        /// If the exception is not instanceof FlException, then null.
        /// </summary>
        public string ServerFlExceptionClass { get; set; }

        /// <summary>
        /// Not documented here; sent as a plain flag.
        /// </summary>
        public bool LowPriorityError { get; set; }

        /// <summary>
        /// Stack trace
        /// </summary>
        public List<NStackTraceElement> StackTrace { get; set; }

        public List<NApplicationMethodError> ApplicationMethodErrors { get; set; }

        /// <summary>
        /// All three lists start empty, so an exception with no trace still serializes as empty
        /// lists.
        /// </summary>
        public NException()
        {
            StackTrace = new List<NStackTraceElement>();
            MessageList = new List<NExceptionMessage>();
            ApplicationMethodErrors = new List<NApplicationMethodError>();
        }
    }
}
