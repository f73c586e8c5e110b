/*
 * Forwards CAD callbacks to the single HostDesktopCommunicator passed to the constructor. Every
 * override drops its desktop or desktop tag argument and passes only the remaining arguments on,
 * so one handler serves one host desktop whatever tag the caller names. Repaint is the only
 * callback whose communicator method has a different name: it calls RenderContext.
 */
using System;
using RallaVik;
using MineLia.Controls;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using System.Windows.Controls;
using MineLia.Data;
using MineLia;
using Timer = System.Windows.Forms.Timer;
using System.Runtime.Versioning;

namespace MainWindowInitializer 
{
    public class CadCallbackHandler : CadCallback 
    {
        public static Action<string> HighlightSelectedCallback { get; set; }
        private HostDesktopCommunicator m_desktopCommunicator;

        /// <summary>
        /// The communicator is stored without a null check; every override dereferences it, so a
        /// null passed here only fails, with a NullReferenceException, on the first callback.
        /// </summary>
        public CadCallbackHandler(HostDesktopCommunicator desktopCommunicator) {
            m_desktopCommunicator = desktopCommunicator;
        }

        /// <summary>
        /// Uses plain assignment to the inherited AdditionalRenderHandler, so a second call
        /// replaces the earlier handler instead of adding to it.
        /// </summary>
        public void AttachAdditionalRenderHandler(Action<object> handler) {
            AdditionalRenderHandler = handler;        
        }

        public override void ChangeMouseListener(string desktop, string mouseListenerType) {
            m_desktopCommunicator.ChangeMouseListener(mouseListenerType);         
        }

        /// <summary>
        /// desktopTag is ignored, and clearAll is false unless the caller passes it.
        /// </summary>
        public override void HighlightSelected(string desktopTag, int type, int[] partIds, bool flag, int changedDomain, bool clearAll = false) {
            m_desktopCommunicator.HighlightSelected(type, partIds, flag, changedDomain, clearAll);
        }

        /// <summary>
        /// The desktop name is discarded, so a repaint request for any desktop re-renders the
        /// communicator's context.
        /// </summary>
        public override void Repaint(string desktop) {
            m_desktopCommunicator.RenderContext();
        }

        public override void ChangeSelectionFilter(string desktop, int selectionDimension) {
            m_desktopCommunicator.ChangeSelectionFilter(selectionDimension);
        }

        public override void SetRenderMode(string desktop, int renderMode)
        {
            m_desktopCommunicator.SetRenderMode(renderMode);
        }

        public override void SetSymbolsRenderMode(string desktop, bool renderSymbols)
        {
            m_desktopCommunicator.SetSymbolsRenderMode(renderSymbols);
        }
    }
}
