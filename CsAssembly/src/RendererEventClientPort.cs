/*
 * Routes renderer traffic in two directions: server renderer events are converted and raised on
 * the renderer's event manager, while local renderer messages are queued first-in first-out and
 * later dispatched by type. Context3D messages go to the canvas listener registered under their
 * tag, and status-bar and exception messages go to the communicator. The canvas registry is shared
 * across threads and guarded by a lock on the dictionary.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using mgdeventapi;
using RallaVik;
using Rennetor.NData;
using SolnoRen;

namespace IxteTia
{
    /// <summary>
    /// The desktop's end of the renderer: it hands the server's renderer events to the renderer
    /// (MgdRendererEventManager), and the renderer's local messages to the 3D canvases registered
    /// for their target axis, to the status bar, or to the exception handler.
    /// </summary>
    public class RendererEventClientPort : ILocalRendererMessageHandler
    {
        private readonly IRendererApplicationCommunicator communicator;
        /// <summary>
        /// A concurrent queue, so posting and draining can happen on different threads without
        /// extra locking.
        /// </summary>
        private readonly ConcurrentQueue<ILocalRendererMessage> messages = new ConcurrentQueue<ILocalRendererMessage>();
        /// <summary>
        /// Keyed by target axis, which must match the tag that Context3D messages carry. Every
        /// access locks this dictionary itself.
        /// </summary>
        private readonly Dictionary<string, ICanvasContext3DListener> contexts = new Dictionary<string, ICanvasContext3DListener>();

        public RendererEventClientPort(IRendererApplicationCommunicator communicator)
        {
            this.communicator = communicator;
        }

        public void HandleEvent(NRendererEvent evt)
        {
            // Only events built by RendererEventFactory are RendererEvent instances; any other
            // event type is silently dropped.
            RendererEvent rendererEvent = evt.Event as RendererEvent;
            if (rendererEvent != null)
            {
                MgdRendererEventManager.GetInstance().raise_OnMgdRendererEvent(rendererEvent.ToMgdEvent());
            }
        }

        /// <summary>
        /// Queues a message of the renderer for GetNextLocalRendererMessage.
        /// </summary>
        public void PostLocalRendererMessage(ILocalRendererMessage message) => messages.Enqueue(message);

        public ILocalRendererMessage GetNextLocalRendererMessage()
        {
            ILocalRendererMessage message;
            // Returns null once the queue is empty, so a caller can drain it by looping until
            // null.
            return messages.TryDequeue(out message) ? message : null;
        }

        public void HandleLocalRendererMessage(ILocalRendererMessage message)
        {
            ICanvasContext3DListener listener;
            if (message is Context3DMessage context3DMessage)
            {
                lock (contexts)
                {
                    // Only the lookup is locked; the listener runs outside the lock, so a slow
                    // handler never blocks registration.
                    contexts.TryGetValue(context3DMessage.GetTag(), out listener);
                }
                // A message whose tag has no registered listener is discarded.
                listener?.HandleContext3DMessage(context3DMessage);
            }
            else if (message is StatusBarDataMessage statusBarMessage)
            {
                communicator.HandleStatusBarDataUpdate(statusBarMessage);
            }
            else if (message is ExceptionMessage exceptionMessage)
            {
                communicator.handleException(exceptionMessage.GetException());
            }
        }

        public void RegisterContext3D(string targetAxis, ICanvasContext3DListener context3dListener)
        {
            lock (contexts)
            {
                // The indexer replaces any earlier listener for the same axis, so the last
                // registration wins.
                contexts[targetAxis] = context3dListener;
            }
        }

        public void DeregisterContext3D(string targetAxis)
        {
            lock (contexts)
            {
                // Removing an axis that was never registered does nothing.
                contexts.Remove(targetAxis);
            }
        }
    }
}
