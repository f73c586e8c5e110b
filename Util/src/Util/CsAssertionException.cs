using System;
using System.Runtime.Serialization;

namespace Util
{
	/// <summary>
	/// Exception for an internal error corresponding to failed assertions in C# code.
	/// </summary>
	[Serializable]
    public class CsAssertionException : Exception
	{
        public CsAssertionException()
            : base("")
        {
        }

        public CsAssertionException(string message)
            : base(message)
        {
        }

        public CsAssertionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected CsAssertionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /** Gets the assertion exception message.
         *  
         *  <p>To be used by CRuby, where there appears to be a subtle
         *  difference in how the exception message is recorded when language is
         *  set to Japanese.
         */
        public string GetMessage()
        {
            // This returns the same text as the Message property.
            return Message;
        }

    }
}
