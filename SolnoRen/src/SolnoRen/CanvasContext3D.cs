/*
 * Owns one native ManagedContext created for an axis string and forwards sizing, buffer reads,
 * power mode and mouse input to it, turning ManagedException into GraphicsExceptionImpl.
 * CreateContext3D must succeed before SetSize or ChangePowerMode, because they use the context
 * without a null check. FetchRenderBuffer and HandleMouseEvent return quietly when there is no
 * context. DisposeContext3D clears the field, so calling it again does nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RallaVik;
using cscontext3d;

namespace SolnoRen
{
    class CanvasContext3D
    {
        private int width;
        private int height;
        private ManagedContext m_context;
        private string targetAxis;

        internal CanvasContext3D()
        {
        }

        public string GetTargetAxis()
        {
            return targetAxis;
        }

        public bool CreateContext3D(string targetAxis)
        {
            // With RendererType NoLibrary or a null axis, nothing is created, and the result
            // reports whether a context exists afterwards. If the constructor fails, the field is
            // cleared before the wrapped exception is thrown.
            if (Canvas3D.RendererType != RenderLibrary.NoLibrary && targetAxis != null)
            {
                try
                {
                    m_context = new ManagedContext(targetAxis);
                    this.targetAxis = targetAxis;
                }
                catch (ManagedException e)
                {
                    m_context = null;
                    throw new GraphicsExceptionImpl(e);
                }
            }
            return m_context != null;
        }

        public void DisposeContext3D()
        {
            if (m_context != null)
            {
                m_context.Dispose();
                m_context = null;
            }
        }


        public bool SetSize(int width, int height)
        {
            // The cached size starts at 0 by 0, so SetSize(0, 0) on a new instance returns false
            // without calling the context; true means the new size was forwarded.
            if (this.width != width || this.height != height)
            {
                this.width = width;
                this.height = height;
                m_context.setSize(width, height);
                return true;
            }
            return false;
        }

        public bool FetchRenderBuffer(IntPtr intPtr, int bufferStride, int bufferwidth, int bufferheight)
        {
            if (Canvas3D.RendererType == RenderLibrary.NoLibrary || m_context == null) return false;
            return m_context.fetchRenderBuffer(intPtr, bufferStride, bufferwidth, bufferheight);
        }

        public void ChangePowerMode(cscontext3d.ManagedPowerMode powerMode)
        {
            m_context.changePowerMode(powerMode);
        }
        public void HandleMouseEvent(ManagedMouseEventType type_, int ptX, int ptY, int button_, int scrollWheelsDelta_)
        {
            if (m_context == null) return;
            // Key modifiers are read when the event is built, and the using block disposes the
            // native event even if handling throws.
            using (ManagedMouseEvent me = new ManagedMouseEvent(
                type_,
                ptX,
                ptY,
                MouseEventTranslator.getKeyModifiers(),
                button_,
                scrollWheelsDelta_
                ))
            {
                try
                {
                    m_context.handleMouseEvent(me);
                }
                catch (ManagedException e)
                {
                    throw new GraphicsExceptionImpl(e);
                }
            }
        }
    }
}
