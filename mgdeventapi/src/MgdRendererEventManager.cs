using System;
using System.Linq;

namespace mgdeventapi
{
    /// <summary>
    /// This class manages the Event Listeners and distributes events. It is sufficiend to
    /// register only a single listener within runtime using the C# event
    /// interface, which distributes the event to all registered receivers.
    /// </summary>
    public partial class MgdRendererEventManager : IDisposable
    {
        private static MgdRendererEventManager instance;
        private MgdRendererEventFactory factory;
        private MgdRendererEventHandler mgdEventHadlers;
        // Type of the object is: UnmanagedBaseRenderer::EventReceiverFunction<MgdRendererEvent>*
        internal unsafe flboost.dx* m_nativeEventListener;

        /// <summary>
        /// Whether there are any EventListeners registered with this manager.
        /// Before freeing native parts of the graphics library, it is possible to assert, that
        /// there no referenes from the mgddll to native parts that should be edited.
        /// </summary>
        /// <returns>whether there are any eventlisteners at all</returns>
        public bool HasRegisteredEvents()
        {
            // Could check for all existing listeners, but with usual usage of the library
            // one listener is registered for all types separated later on.
            return mgdEventHadlers != null;
        }

        /// <summary>
        /// Adds or removes a handler that receives the events from this .NET graphics
        /// library implementation. All added handlers receive every event.
        /// </summary>
        public event MgdRendererEventHandler OnMgdRendererEvent
        {
            // Adding the same handler twice makes it run twice per event. Removing the last
            // handler sets the field back to null, which HasRegisteredEvents relies on.
            add { mgdEventHadlers += value; }
            remove { mgdEventHadlers -= value; }
        }

        /// <summary>
        /// Distributes the given event to all registered handlers.
        /// If no listener is linked, no nothing happens.
        /// </summary>
        public void raise_OnMgdRendererEvent(MgdRendererEvent evt)
        {
            // Copied to a local first so a handler removed on another thread between the null
            // check and the call cannot leave a null delegate to invoke.
            MgdRendererEventHandler handler = this.mgdEventHadlers;
            if (handler != null)
            {
                handler(evt);
            } 
        }

        /// <summary>
        /// Singleton factory method to get the event manager instance.
        /// The event manager is used to distribute MgdRendererEvents.
        /// </summary>
        /// <returns>returns an and only a single instance of the event manager</returns>
        public static MgdRendererEventManager GetInstance()
        {
            // Created on the first call, and the same object is returned from then on.
            if (instance == null)
            {
                instance = new MgdRendererEventManager();
            } 
            return instance;
        }

        internal unsafe void HandleNativeEvent(flboost.bq* event_)
        {
            // Checked before createEvent so no managed event object is built when nobody is
            // subscribed.
            if (this.mgdEventHadlers != null)
            {
                MgdRendererEvent mgdevent = factory.createEvent(event_);
                // Read again into a local for the same reason as in raise_OnMgdRendererEvent.
                MgdRendererEventHandler handler = mgdEventHadlers;
                if (handler != null) {
                    handler(mgdevent);
                }
            }
        }


        // Implementation of IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // With disposing false, nothing is released.
            if (disposing)
            {
                ReleaseNativeResources();
            }
        }
        #region IDisposable Members

        public void Dispose()
        {
            //For Dispose() - So we can call it explicitly
            Dispose(true);
            //Tell the garbage collector not to call the finalizer
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
