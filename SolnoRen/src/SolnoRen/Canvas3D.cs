/*
 * Hosts a native 3D renderer inside a WPF control. The static Init picks the renderer library,
 * reads the display scale and starts the native context. CreateGraphicsContext then binds a
 * CanvasContext3D to a target axis and registers the control with a message handler. Renderer
 * messages set a changed flag and bump the Trigger property, which makes WPF call OnRender, where
 * the latest frame is copied into an IndirectRenderTarget bitmap. Mouse input is converted to
 * device pixels with a flipped y axis and forwarded to the context, while cursor and focus
 * requests are passed to the UI thread.
 */
using RallaVik;
using cscontext3d;
using Microsoft.Win32;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;

namespace SolnoRen
{
    /// <summary>
    /// Init sets one of the first three values from its renderer string; NoLibrary stays when the
    /// string matches none, and then DoCreateGraphicsContext builds no context.
    /// </summary>
    public enum RenderLibrary
    {
        RenderLibraryOpenGl = 0,
        RenderLibraryDx9 = 1,
        RenderLibrarySW = 2,
        NoLibrary = 3
    };

    [TemplatePart(Name = ElementImage, Type = typeof(Image))]
    public class Canvas3D : MouseEventControl, ICanvas3D, IDisposable, ICanvasContext3DListener
    {
        private const string ElementImage = "PART_Image";

        /// <summary>
        /// Lockable bitmap wrapping the template's image brush; it is created only once a context
        /// attaches, and it is released in Dispose.
        /// </summary>
        private IndirectRenderTarget m_indirectTarget;

        private CanvasContext3D context3d;
        /// <summary>
        /// Gates rendering, mouse input and message handling: it is true only from a successful
        /// context creation until Dispose.
        /// </summary>
        private volatile bool m_isContext3dAttached;
        /// <summary>
        /// Set by a ContextChanged message and cleared only after a frame is fetched successfully,
        /// so after a failed fetch the next render tries again.
        /// </summary>
        private volatile bool m_isContextChanged;
        private ILocalRendererMessageHandler context3dMessageHandler;

        // internal flags
        private bool disposed;
        /// <summary>
        /// Incremented before every SetValue so the Trigger value always differs; setting an equal
        /// value would not invalidate rendering.
        /// </summary>
        private int m_triggerValue;

        public static RenderLibrary RendererType = RenderLibrary.NoLibrary;
        /// <summary>
        /// Device pixels per WPF unit, read once in Init; it is 0 until Init runs, so every pixel
        /// conversion gives 0 before then.
        /// </summary>
        private static double ScreenToPixelScale;

        public static readonly DependencyProperty TargetAxisProperty = DependencyProperty.Register("TargetAxis",
                                                                                                    typeof(string),
                                                                                                    typeof(Canvas3D),
                                                                                                    new UIPropertyMetadata(null));

        /// <summary>
        /// AffectsRender makes each change of this value invalidate the visual, which is how
        /// renderer updates reach OnRender.
        /// </summary>
        public static readonly DependencyProperty TriggerProperty = DependencyProperty.Register("Trigger",
                                                                                                 typeof(int),
                                                                                                 typeof(Canvas3D),
                                                                                                new FrameworkPropertyMetadata(0,
                                                                                                FrameworkPropertyMetadataOptions.AffectsRender));

        public static long LastRenderTimeMs
        {
            get;
            protected set;
        }

        public static ManagedRendererInitStatus RendererInitStatus
        {
            get;
            private set;
        }

        public string TargetAxis
        {
            get { return (string)GetValue(TargetAxisProperty); }
            set { SetValue(TargetAxisProperty, value); } 
        }

        /// <summary>
        /// Lets a resize in FetchRenderBuffer wait briefly for a new frame; SetCanvasChanged
        /// signals it.
        /// </summary>
        private EventWaitHandle waitRendering = new ManualResetEvent(false);
        /// <summary>
        /// Cursor ids, with -1 meaning none; rendererCursor holds the renderer's cursor while the
        /// application overrides it.
        /// </summary>
        private int currentCursor = -1;
        private int rendererCursor = -1;

        public Canvas3D(ILocalRendererMessageHandler context3dMessageHandler)
        {
            this.context3dMessageHandler = context3dMessageHandler;            
            context3d = new CanvasContext3D();
        }

        public void CreateGraphicsContext()
        {            
            // The template is applied when the part is not found, so that DoCreateGraphicsContext
            // can fetch the image brush.
            if (!(GetTemplateChild(ElementImage) is ImageBrush))
            {
                // Forcing the application of styles
                ApplyTemplate();
            }

            DoCreateGraphicsContext();
        }

        static Canvas3D()
        {
            // Points the default style key at this type, so its default style supplies the
            // template holding PART_Image.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Canvas3D), new FrameworkPropertyMetadata(typeof(Canvas3D)));
        }

        public void TriggerRepaint()
        {
            SetValue(TriggerProperty, ++m_triggerValue);
        }

        /// <summary>
        /// Must run before any control creates its context, since it sets RendererType and the
        /// pixel scale that all later conversions use.
        /// </summary>
        public static void Init(string renderer, string setupFile, bool useDepthPeeling)
        {
            if (renderer.Equals("ogl"))
            {
                RendererType = RenderLibrary.RenderLibraryOpenGl;
            }
            else if (renderer.Equals("dx9"))
            {
                RendererType = RenderLibrary.RenderLibraryDx9;
            }
            else if (renderer.Equals("sw"))
            {
                RendererType = RenderLibrary.RenderLibrarySW;
            }

            // A temporary HwndSource exposes the device transform; M11 is the horizontal scale,
            // such as 1.5 at 144 DPI, and the source is disposed right after reading it.
            HwndSource tmp = new HwndSource(new HwndSourceParameters());
            try
            {
                Matrix matrix = tmp.CompositionTarget.TransformToDevice;
                ScreenToPixelScale = matrix.M11;
            }
            finally
            {
                if (tmp != null)
                {
                    ((IDisposable)tmp).Dispose();
                }                
            }

            int screenDpi = GetScreenDPI();
            Rennetor.Logging.Logger.Log("InitNativeRenderDevice with screenDpi:" + screenDpi);
            // The native init result is kept in RendererInitStatus; image plugins are then loaded
            // from an architecture-specific folder under the root.
            RendererInitStatus = ManagedContext.init(renderer, screenDpi, setupFile, useDepthPeeling);
            string pluginsDir = SystemUtil.GetCsRoot() + @"\ext\graphicsmagick\" + SystemUtil.GetArch() + @"\";
            ManagedContext.initImageLib(pluginsDir);
        }

        public static int GetScreenDPI()
        {
            // Scales the logical 96 DPI: with a scale of 1.25, 96 × 1.25 + 0.5 = 120.5, truncated
            // to 120.
            return DoubleToPixelUnit(96.0);
        }

        private static int DoubleToPixelUnit(double length)
        {
            // Adding 0.5 before truncating rounds half up for non-negative lengths: 10.4 gives 10,
            // 10.5 gives 11.
            return (int)(length * ScreenToPixelScale + 0.5);
        }

        private void DoCreateGraphicsContext()
        {                                       
            ImageBrush img;

            // A context is created only when a renderer was chosen, an axis is set and it differs
            // from the axis already bound, so repeat calls for the same axis do nothing.
            if (RendererType != RenderLibrary.NoLibrary && TargetAxis != null &&
                !TargetAxis.Equals(context3d.GetTargetAxis()))
            {
                // If we're called before OnApplyTemplate, then we can't set up the
                // renderer yet. Asked by rendering thread.
                img = GetTemplateChild(ElementImage) as System.Windows.Media.ImageBrush;
                if (context3d.CreateContext3D(TargetAxis))
                {
                    // Registering routes this axis's renderer messages back to
                    // HandleContext3DMessage; Dispose deregisters it.
                    context3dMessageHandler.RegisterContext3D(TargetAxis, this);
                    m_isContext3dAttached = true;

                    m_indirectTarget = new IndirectRenderTarget(GetScreenDPI(), img);

                    // Suspend and resume notifications are forwarded to the native context through
                    // ChagePowerModeHandler.
                    SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(ChagePowerModeHandler);
                }
            }
        }

        /// <summary>
        /// Class destructor calls Dispose method to free up system resources.
        /// </summary>
        ~Canvas3D()
        {
            Dispose(false);
        }

        /// <summary>
        /// Implementation of IDisposible Dispose method.
        /// </summary>
        public void Dispose()
        {
            // call Dispose method to free up managed and unmanaged resources.
            Dispose(true);
            // tell GC that it's OK not to call destructor.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // make sure object is not being disposed twice
            if (!disposed)
            {
                // The static event handler is removed even on the finalizer path; managed members
                // are cleaned up only when disposing is true.
                SystemEvents.PowerModeChanged -= new PowerModeChangedEventHandler(ChagePowerModeHandler);

                if (disposing)
                {                    
                    if (m_indirectTarget != null)
                    {
                        m_indirectTarget.Dispose();
                        m_indirectTarget = null;
                    }

                    // The native context is released and the axis deregistered only if attached;
                    // clearing the flag stops later renders, input and messages.
                    if (m_isContext3dAttached)
                    {
                        context3d.DisposeContext3D();
                        context3dMessageHandler.DeregisterContext3D(TargetAxis);
                        m_isContext3dAttached = false;
                    }                    
                }
                disposed = true;
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Draws nothing itself; the frame reaches the screen through the image brush that the
            // indirect target updates.
            FetchRenderBuffer();
        }

        private void FetchRenderBuffer()
        {
            if (!m_isContext3dAttached)
                return;

            // scale canvas size to pixel unit
            int osScaleX = DoubleToPixelUnit(ActualWidth);
            int osScaleY = DoubleToPixelUnit(ActualHeight);

            // Zero size, as before Init or before layout, leaves nothing to fetch.
            if ((osScaleX == 0) || (osScaleY == 0))
                return;

            // SetSize reports whether the pixel size differs from the last one.
            bool changedSize = context3d.SetSize(osScaleX, osScaleY);
            bool isWaiting = false;

            if (changedSize)
            {
                if (!m_isContextChanged)
                    {
                        // Reset comes first so an earlier signal cannot end the wait; if no
                        // ContextChanged arrives within 100 ms the previous image is kept.
                        waitRendering.Reset();
                        waitRendering.WaitOne(100);
                        
                        if (!m_isContextChanged) return;
                    }
            }
            else
            {
                // Same size and no new frame means nothing to copy.
                if (!m_isContextChanged)
                    return;
            }

            // The target is resized before locking, so the buffer, stride and dimensions passed to
            // the fetch match the new size.
            m_indirectTarget.UpdateTargetSize(osScaleX, osScaleY, ActualHeight);

            try
            {
                m_indirectTarget.LockTarget();

                if (isWaiting)
                {
                    m_indirectTarget.DrawLoadingGraphics();
                }
                else if (context3d.FetchRenderBuffer(m_indirectTarget.TargetBuffer, m_indirectTarget.TargetStride, m_indirectTarget.ImageWidth, m_indirectTarget.ImageHeight))
                {
                    // Only a successful copy clears the flag; a failed one draws the loading
                    // graphics and leaves the flag set.
                    m_isContextChanged = false;
                }
                else
                {
                    m_indirectTarget.DrawLoadingGraphics();
                }
            }
            catch (ManagedException exception)
            {
                // Native exceptions are rewrapped, and the finally block still unlocks the target.
                throw new GraphicsExceptionImpl(exception);
            }
            finally
            {
                m_indirectTarget.UnlockTarget();
            }
        }

        // Inspired by CefSharp
        private void SafeInvoke(Action action, System.Windows.Threading.DispatcherPriority priority)
        {
            // On the dispatcher thread the action runs at once; from any other thread it is queued
            // without waiting.
            if (Dispatcher.CheckAccess())
            {
                action.Invoke();
                return;
            }

            // Could do this out side the if statement if we wanted to always invoke on the
            // UI Thread, for this scenario we don't care.
            Dispatcher.BeginInvoke(action, priority);
        }

        public void RequestKeyboardFocus()
        {
            SetCanvasKeyboardFocus();            
        }

        public void HandleContext3DMessage(IContext3DMessage context3DMessage)
        {
            // Messages before attachment or after disposal are ignored.
            if (!m_isContext3dAttached)
                return;

            if (context3DMessage.GetMessageType() == MessageTypeContext3D.ContextChanged)
            {
                SetCanvasChanged();
            }
            else if (context3DMessage.GetMessageType() == MessageTypeContext3D.SetKeyboardFocus)
            {
                SetCanvasKeyboardFocus();                
            }
            else if (context3DMessage.GetMessageType() == MessageTypeContext3D.SetCursor)
            {
                int cursorId = Convert.ToInt32(context3DMessage.GetParameter("CursorId"));
                SetCanvasCursor(cursorId, true);
            }            
        }

        void SetCanvasChanged()
        {
            // The flag is set before the event is signalled, so a waiting FetchRenderBuffer sees
            // it when it wakes.
            m_isContextChanged = true;

            // If we're calling with in a rendering signal activated by the size-change,
            // escape by release. Otherwise RenderEvent will wait until timeout.
            waitRendering.Set();

            // but we should send Refresh sometime because data is updated.
            SafeInvoke(() => TriggerRepaint(), System.Windows.Threading.DispatcherPriority.Input);
        }

        void SetCanvasKeyboardFocus()
        {                        
            SafeInvoke(() => DoSetKeyboardFocus(), System.Windows.Threading.DispatcherPriority.Input);
        }

        public void SetCanvasCursor(int cursorId, bool fromRenderer)
        {
            // While the application's override is active, a renderer cursor is only stored for
            // later. Example: current is 3 and the app sets 7, so rendererCursor becomes 3. The
            // renderer sends 5, so rendererCursor becomes 5 and nothing is shown. The app sends
            // -1, so 5 is shown and rendererCursor returns to -1.
            if (fromRenderer && rendererCursor >= 0)
            {
                rendererCursor = cursorId;      // app can not change cursor during renderer modifes cursor.
                return;
            }

            if (!fromRenderer)
            {
                if (cursorId >= 0)
                {
                    // The first application override saves the cursor shown so it can be restored.
                    if (rendererCursor == -1)
                    {
                        rendererCursor = currentCursor;
                    }
                }
                else
                {
                    // A negative id ends the override; if none is active, nothing changes.
                    if (rendererCursor == -1)
                    {
                        return;
                    }
                    cursorId = rendererCursor;
                    rendererCursor = -1;
                }
            }

            // Every path that reaches here shows the chosen id and remembers it as current.
            currentCursor = cursorId;
            SafeInvoke(() => DoSetCursor(cursorId), System.Windows.Threading.DispatcherPriority.Normal);
        }

        private void ChagePowerModeHandler(object s, PowerModeChangedEventArgs e)
        {
            // Other power modes are ignored.
            switch (e.Mode)
            {
                case PowerModes.Suspend:
                    context3d.ChangePowerMode(ManagedPowerMode.Suspend);
                    break;
                case PowerModes.Resume:
                    context3d.ChangePowerMode(ManagedPowerMode.Resume);
                    break;
            }
        }

        protected override void HandleMouseEvent(ManagedMouseEventType type_, Point point_, int button_, int scrollWheelsDelta_)
        {
            if (!m_isContext3dAttached)
                return;

            // OpenGl default y axis is bottom-up , but point_ is based on top-down coordinate,
            // we need revert it.
            int osScaleHeight = DoubleToPixelUnit(ActualHeight);
            int x_ = DoubleToPixelUnit(point_.X);
            // The y axis is flipped with a minus one, so for a height of 100 px, y 0 maps to 99
            // and y 99 maps to 0.
            int y_ = osScaleHeight - DoubleToPixelUnit(point_.Y) - 1;

            context3d.HandleMouseEvent(type_, x_, y_, button_, scrollWheelsDelta_);
        }
    }
}
