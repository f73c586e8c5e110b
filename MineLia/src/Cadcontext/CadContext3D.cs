/*
 * Wraps one native CAD rendering context for a canvas. The static initContext prepares the native
 * layer. Each instance creates the managed context, registers itself with the CadServiceProvider
 * singleton under its canvas tag, and attaches a CadRenderEventListener that relays renderer
 * events to the shared CadCallback. Context-changed messages and disposal both end in a repaint
 * request, which is skipped whenever the callback has an AdditionalRenderHandler.
 */
using System;
using System.Linq;

using mgdeventapi;
using MineLia;
using RallaVik;

namespace Cadcontext
{
  //----------------------------------------------------------------------
  //
  // class CadContext3D

  public class CadContext3D : ICanvasContext3DListener, IDisposable
  {
    private bool disposed = false;

    private String                   m_contextTag;
    private String                   m_desktopTag;
    private CadCallback              m_callbackFunctions;

    private CadRenderEventListener   m_renderEventListener;

    private telmevik.ManagedCadContext m_context;

    //------------------------------------------------------------------
    //
    // Init the Context  

    public static bool initContext(string errorLogString)
    {
      // An empty string leaves the native error log target as it is; only a non-empty string is
      // passed on before init runs.
      if( errorLogString.Length > 0 )
      {
        telmevik.ManagedCadContext.setErrorLogTarget(errorLogString);
      }

      return telmevik.ManagedCadContext.init();
    }


    //------------------------------------------------------------------
    //
    // Ctor

    public CadContext3D( string desktopTag_, String canvasTag_, CadCallback handler_)
    {
      try
      {
        m_desktopTag = desktopTag_;
        m_context    = new telmevik.ManagedCadContext(
          desktopTag_, canvasTag_, 72);
        m_contextTag = canvasTag_;
        // CadServiceProvider.CreateInstance must have run first, because GetInstance returns null
        // until then and that failure is not caught below.
        CadServiceProvider.GetInstance().RegisterContext3D( canvasTag_, this);

        m_callbackFunctions = handler_;

        m_renderEventListener =
          new CadRenderEventListener(desktopTag_ , canvasTag_ , handler_ );
      }
      catch (cscontext3d.ManagedException e)
      {
        m_context = null;
        // Only the native ManagedException is turned into a plain Exception carrying its message,
        // and the partly built object is left without a context.
        throw new Exception(e.Message);
      }
    }



    //------------------------------------------------------------------
    //
    // Dtors 

    // Public implementation of Dispose pattern callable by consumers.
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize( this );
    }

    // Finalizer
    ~CadContext3D()
    {
      Dispose(false);
    }

    // Protected implementation of Dispose pattern.
    protected virtual void Dispose(bool disposing)
    {
      if (!this.disposed)
      {
        // Teardown runs only on an explicit Dispose of a live context; the finalizer path just
        // marks the object disposed. The registration and the event subscription are removed
        // before the native context is disposed, and a repaint is requested last.
        if (disposing && m_context != null)
        {
          CadServiceProvider.GetInstance().DeregisterContext3D( m_contextTag );
          m_renderEventListener.Detach();
          m_context.Dispose();
          m_context = null;
          repaint();
        }
        disposed = true;
      }
    }

    //------------------------------------------------------------------
    //
    //  from ICanvasContext3DListener

    public void HandleContext3DMessage(IContext3DMessage context3DMessage)
    {
      if( context3DMessage.GetMessageType() == MessageTypeContext3D.ContextChanged )
      {
        repaint();
      }
    }
    //------------------

    private void repaint()
    {
      if( m_callbackFunctions != null ) 
      {
        // With an AdditionalRenderHandler set, repainting is left to the listener's batched path,
        // so only plain callbacks get a direct repaint here.
        if( m_callbackFunctions.AdditionalRenderHandler == null )
        {
          m_callbackFunctions.Repaint( m_desktopTag );
        }
      }
    }
  }
}
