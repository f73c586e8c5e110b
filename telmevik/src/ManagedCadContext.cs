/*
 * Holds a native context pointer and exposes a ContextChanged event, with the standard dispose
 * pattern choosing one cleanup call or the other by its flag.
 */
namespace telmevik {
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;

  public partial class ManagedCadContext : System.IDisposable {
    private ContextChangedHandler m_handler;
    public event ContextChangedHandler ContextChanged { add { m_handler += value; } remove { m_handler -= value; } }
    private string m_desktopTag;
    private unsafe flboost.q* m_context;
    private static bool m_initialized;
    private bool m_disposed;

    /// <summary>
    /// Subscribers run synchronously on the calling thread, and nothing happens when none are
    /// attached.
    /// </summary>
    public void raise_ContextChanged() {
      if(m_handler != null) {
        m_handler();
      }
    }

    #region IDisposable Members

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p) {
      // The public Dispose() passes true, so it takes this branch.
      if(p) {
        ss();
      } else {
        st();
      }
    }

    public void Dispose() {
      Dispose(true);
      System.GC.SuppressFinalize(this); /// don't need to finalize as we have already disposed. 
    }
    #endregion
  }
}
