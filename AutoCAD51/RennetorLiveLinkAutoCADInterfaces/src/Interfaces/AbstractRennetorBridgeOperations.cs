using System;

using Rennetor.Bidirectional.Base;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Carries the name of a document that is being destroyed, so handlers can tell which drawing
    /// is going away.
    /// </summary>
    public class DestroyingDocumentEventArgs : EventArgs
    {
        public DestroyingDocumentEventArgs(string documentname)
        {
            DocumentName = documentname;
        }

        /// <summary>
        /// The setter is private, so the name is fixed once the event arguments are built.
        /// </summary>
        public string DocumentName { get; private set; }
    }

    /// <summary>
    /// Extends BidirectionalBase to add functionality that is specific
    /// to the RENNETOR LiveLink for CAD application.
    /// </summary>
    public abstract class AbstractRennetorBridgeOperations : BidirectionalBase
    {
        public string AngularUnit { get; set; }

        public string LengthUnit { get; set; }

        /// <summary>
        /// Subclasses supply the handler that runs when the external CAD program closes. Its
        /// signature fits a plain EventHandler subscription.
        /// </summary>
        public abstract void OnExternalCadProgramClose(object sender, EventArgs e);
    }
}
