using System;
using System.Runtime.Serialization;
using RallaVik;

namespace Rennetor.LiveLink.Excel.Core
{
    /// <summary>
    /// MessageResource is set only by the two-argument constructor, and only for the two server
    /// exception types below.
    /// </summary>
    [Serializable]    
    public class LiveLinkException : Exception
    {
        public String MessageResource { get; private set; }
        /// <summary>
        /// Constructor
        /// </summary>
        public LiveLinkException(): base()
        {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">A message describing the exception</param>
        public LiveLinkException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">A message describing the exception</param>
        /// <param name="innerException">An inner exception</param>
        public LiveLinkException(string message, Exception innerException) : base(message, innerException)
        {
            // The exact type is compared, so subclasses of these exceptions leave MessageResource
            // null. A null innerException throws NullReferenceException here.
            if (innerException.GetType() == typeof(CsServerException))
            {
                MessageResource = ((CsException)((CsServerException)innerException)).MessageResource;
            }

            if (innerException.GetType() == typeof(UnexpectedServerException))
            {
                MessageResource = ((Exception)((UnexpectedServerException)innerException)).Message;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">Info</param>
        /// <param name="context">Context</param>
        protected LiveLinkException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
