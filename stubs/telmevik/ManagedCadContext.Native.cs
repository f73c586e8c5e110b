// Stand-in for the native half of the CAD context (telmevik.ManagedCadContext): the constructor
// and the static set-up that MineLia's CadContext3D calls. It keeps the tags and resolution it is
// given; the native context is opaque and nothing is drawn.
namespace flboost
{
    internal struct q { }
}

namespace telmevik
{
    public delegate void ContextChangedHandler();

    public partial class ManagedCadContext
    {
        public static string ErrorLogTarget { get; private set; }

        public string CanvasTag { get; private set; }
        public int Dpi { get; private set; }

        public ManagedCadContext(string desktopTag, string canvasTag, int dpi)
        {
            m_desktopTag = desktopTag;
            CanvasTag = canvasTag;
            Dpi = dpi;
        }

        public static bool init()
        {
            m_initialized = true;
            return m_initialized;
        }

        public static void setErrorLogTarget(string target)
        {
            ErrorLogTarget = target;
        }

        private unsafe void ss()
        {
            m_context = null;
            m_disposed = true;
        }

        private void st()
        {
            m_disposed = true;
        }
    }
}
