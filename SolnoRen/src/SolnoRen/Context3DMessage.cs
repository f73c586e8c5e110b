/*
 * Wraps a native-side 3D context message as a local renderer message tagged Context3D. The
 * constructor converts the message type once and reads the context tag, so later getters return
 * cached values; only parameter lookups go back to the wrapped message. Dispose releases the
 * wrapped message, and the finalizer only marks this object disposed.
 */
namespace SolnoRen {
  using RallaVik;
  using System;

  public class Context3DMessage : LocalRendererMessage, IContext3DMessage, IDisposable
  {
    private bool isDisposed = false;
    private cscontext3d.ManagedContext3dMessage managedMessage;
    private MessageTypeContext3D messageType;
    public string Tag { get; private set; }
    public MessageTypeContext3D GetMessageType() {
      return messageType;
    }
    public string GetTag() {
      return Tag;
    }
    public Context3DMessage(cscontext3d.ManagedContext3dMessage mgdMessage)
      : base(LocalRendererMessageType.Context3D)
    {
      this.managedMessage = mgdMessage;
      // Any native type outside the three known cases maps to Unknown, so the check below rejects
      // it with ArgumentException before the object is returned.
      this.messageType = toMessageType(mgdMessage.getMessageType());
      this.Tag = mgdMessage.getContext();
      if (messageType == MessageTypeContext3D.Unknown) {
        throw new System.ArgumentException("Unknown ManagedContext3DMessage type.");
      }
    }

    public string GetParameter(string param)
    {
      return managedMessage.getParameter(param);
    }

    ~Context3DMessage()
    {
      Dispose(false);
    }

    /// <summary>
    /// The wrapped message is released only on an explicit Dispose; a call from the finalizer skips
    /// it. Repeat calls do nothing more because isDisposed is checked first.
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

    /// <summary>
    /// Maps the native message type to the local enum one case per value, so adding a native value
    /// needs a matching case here.
    /// </summary>
    private MessageTypeContext3D toMessageType(cscontext3d.Context3DMessageType msgType) {
      switch(msgType) {
      case cscontext3d.Context3DMessageType.REQUEST_SAVE:
        return MessageTypeContext3D.REQUEST_SAVE;
      case cscontext3d.Context3DMessageType.SET_PROPERTY:
        return MessageTypeContext3D.SET_PROPERTY;
      case cscontext3d.Context3DMessageType.CALL_METHOD:
        return MessageTypeContext3D.CALL_METHOD;
      default:
        return MessageTypeContext3D.Unknown;
      }
    }
  }
}
