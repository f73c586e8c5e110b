// Stand-in for the native half of the renderer's event manager (mgdeventapi): the native event
// listener and event structs are opaque here, and no native renderer calls HandleNativeEvent.
// Events reach the subscribers through raise_OnMgdRendererEvent.
namespace flboost
{
    internal struct dx { }
    internal struct bq { }
}

namespace mgdeventapi
{
    public partial class MgdRendererEventManager
    {
        private unsafe void ReleaseNativeResources()
        {
            m_nativeEventListener = null;
        }
    }

    internal class MgdRendererEventFactory
    {
        internal unsafe MgdRendererEvent createEvent(flboost.bq* nativeEvent)
        {
            throw new System.NotSupportedException("No native renderer: events are raised as managed objects.");
        }
    }
}
