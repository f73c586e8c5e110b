/*
 * Holds one process-wide forwarder that passes renderer messages and 3D context registrations to
 * the handler supplied at creation; CadContext3D registers and deregisters through it.
 */
using RallaVik;

namespace MineLia
{
  public class CadServiceProvider : ILocalRendererMessageHandler
  {
    private static CadServiceProvider instance = null;

    private ILocalRendererMessageHandler handler;

    public static void CreateInstance(ILocalRendererMessageHandler handler)
    {
      // Only the first call creates the instance, and later calls with another handler are
      // ignored; GetInstance returns null until the first call.
      if (instance == null)
      {
        instance = new CadServiceProvider(handler);
      }
    }

    public static CadServiceProvider GetInstance()
    {
      return instance;
    }


    private CadServiceProvider(ILocalRendererMessageHandler handler)
    {
      this.handler = handler;
    }

    public ILocalRendererMessage GetNextLocalRendererMessage()
    {
      return handler.GetNextLocalRendererMessage();
    }

    public void HandleLocalRendererMessage(ILocalRendererMessage message)
    {
      handler.HandleLocalRendererMessage(message);
    }

    public void RegisterContext3D(string targetAxis, ICanvasContext3DListener context3dListener)
    {
      handler.RegisterContext3D(targetAxis, context3dListener);
    }

    public void DeregisterContext3D(string targetAxis)
    {
      handler.DeregisterContext3D(targetAxis);
    }

  }
}
