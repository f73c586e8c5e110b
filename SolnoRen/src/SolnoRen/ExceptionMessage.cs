/*
 * Wraps a native-side exception message as a local renderer message tagged Exception, passing its
 * exception through on request and releasing the wrapped message when Dispose is called.
 */
namespace SolnoRen {
  using RallaVik;
  using System;

  public class ExceptionMessage : LocalRendererMessage
  {
    private cscontext3d.ManagedExceptionMessage managedMessage;
    private bool isDisposed = false;

    public ExceptionMessage(cscontext3d.ManagedExceptionMessage mgdMessage)
      : base(LocalRendererMessageType.Exception)
    {
      managedMessage = mgdMessage;
    }

    public cscontext3d.ManagedException GetException()
    {
      return managedMessage.getException();
    }

    ~ExceptionMessage()
    {
      Dispose(false);
    }

    /// <summary>
    /// Disposes the wrapped message only when called from Dispose; the finalizer path just sets the
    /// flag.
    /// </summary>
    protected void Dispose(bool disposing)
    {
      if (!isDisposed)
      {
        if (disposing)
        {
          managedMessage.Dispose();
        }
      }
      isDisposed = true;
    }

    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
  }
}
