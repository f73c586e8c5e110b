using System;
using System.Linq;
using RallaVik;
using Rennetor.NData;

namespace Communication.Communication
{
    /// <summary>
    /// Turns the exception data of a server answer into the exception the client reports.
    /// </summary>
    public class CommandUtil
    {
        /// <summary>
        /// An error the server knows (RennetorError, or one of its own exception classes) becomes
        /// a CsServerException, or its method or license subclass, holding the server's messages;
        /// any other becomes an UnexpectedServerException.
        /// </summary>
        public static Exception createException(NException data)
        {
            string stackTrace = string.Join("\n", data.StackTrace.Select(e => e.ToString()));
            if (!data.RennetorError && data.ServerFlExceptionClass == null)
            {
                return new UnexpectedServerException(data.Message, stackTrace)
                {
                    HasLogFile = data.HasLogFile,
                    OutOfMemory = data.OutOfMemory
                };
            }

            CsServerException exception;
            if (data is NLicenseException)
            {
                exception = new CsServerLicenseException(data.Message, data.ServerFlExceptionClass, data.MessageResource,
                    stackTrace, ((NLicenseException)data).Details.ToArray());
            }
            else if (data.ApplicationMethodErrors.Count > 0)
            {
                var methodException = new CsServerMethodException(data.Message, data.ServerFlExceptionClass,
                    data.MessageResource, stackTrace);
                foreach (NApplicationMethodError error in data.ApplicationMethodErrors)
                {
                    methodException.AddInfo(error.Title, error.EntityPath, error.Node, error.Tooltip,
                        error.ClassName, error.Method, error.Line);
                }
                exception = methodException;
            }
            else
            {
                exception = new CsServerException(data.Message, data.ServerFlExceptionClass, data.MessageResource, stackTrace);
            }

            // A server that sends no message list still has its message shown first.
            if (data.MessageList.Count == 0)
            {
                exception.AppendMessage(data.Message ?? "");
            }
            foreach (NExceptionMessage message in data.MessageList)
            {
                exception.AppendMessage(message.Message, message.ParameterPairs.ToArray());
            }
            exception.HiddenUnderArrow = data.HiddenUnderArrow;
            exception.ExitOnClose = data.ForceClose;
            exception.MessageUrl = data.MessageUrl;
            exception.MessageUrlText = data.MessageUrlText;
            return exception;
        }
    }
}
