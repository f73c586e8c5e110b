/*
 * Wraps a native-side status bar message as a local renderer message tagged StatusBarData. The
 * type is converted once in the constructor and cached, while the info text is read from the
 * wrapped message on each call. Dispose releases the wrapped message; the finalizer only sets the
 * disposed flag.
 */
namespace SolnoRen {
  using RallaVik;
  using System;

  public class StatusBarDataMessage : LocalRendererMessage, IStatusBarDataMessage, IDisposable
  {
    private cscontext3d.ManagedStatusBarDataMessage managedMessage;
    private bool isDisposed                          = false;
    private MessageTypeStatusBarData messageType;
    public StatusBarDataMessage(cscontext3d.ManagedStatusBarDataMessage mgdMessage)
      : base(LocalRendererMessageType.StatusBarData)
    {
      this.messageType = toMessageType(mgdMessage.getMessageType());
      managedMessage = mgdMessage;
    }
    ~StatusBarDataMessage()
    {
      Dispose(false);
    }
    public string getInfoMessage()
    {
      return managedMessage.getMessage();
    }
    public MessageTypeStatusBarData GetMessageType()
    {
      return messageType;
    }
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

    /// <summary>
    /// Only INFO becomes MouseInfo; every other native value becomes PROGRESS, so unlike the 3D
    /// context message no type is rejected.
    /// </summary>
    private MessageTypeStatusBarData toMessageType(cscontext3d.StatusBarDataMessageType msgType) {
      if (msgType == cscontext3d.StatusBarDataMessageType.INFO) {
        return MessageTypeStatusBarData.MouseInfo;
      }
      return MessageTypeStatusBarData.PROGRESS;
    }
  }
}
