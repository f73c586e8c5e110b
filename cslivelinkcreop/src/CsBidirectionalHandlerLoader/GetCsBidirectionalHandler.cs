using System;
using System.ServiceModel;
using CsBidirectionalHandler;

namespace CsBidirectionalHandlerLoader
{
   /// <summary>
   /// Provides the interface to retrieve the instance of BidirectionalHandler class.
   /// </summary>
   public class GetCsBidirectionalHandler : IDisposable
   {
      /// <summary>
      /// Instance of C# Bidirectional handler class.
      /// </summary>
      public static BidirectionalHandler m_bidirectionalHandler;

      #region IDisposable Members

      /// <summary>
      /// Implementation of Dispose(bool disposing) method of the IDisposable interface
      /// to release the unmanaged and the managed resources.
      /// </summary>
      /// <param name="disposing"> method which releases all the resources</param>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing && m_bidirectionalHandler != null)//Managed resource
         {
            // The service host is closed before the handler is disposed so the communication
            // channel shuts down first.
            m_bidirectionalHandler.CloseServiceHost();

            // Manually release the Managed resources.
            ((IDisposable)m_bidirectionalHandler).Dispose();
            // The handler field is static, so clearing it affects every instance of this class,
            // not only this one.
            m_bidirectionalHandler = null;
         }
      }

      /// <summary>
      /// Releases the bidirectional handler.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      #endregion
   }
}
