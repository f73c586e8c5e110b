/*
 * Abstract bridge base extending BidirectionalBase that stores angular and length unit strings for
 * subclasses.
 */
using System;
using System.Windows;
using Rennetor.Bidirectional.Base;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Service abstractions for accessing RENNETOR Multiphysics bridge operations.
    /// </summary>
    public abstract class AbstractRennetorBridgeOperations : BidirectionalBase
    {
        public string AngularUnit { get; set; }
        public string LengthUnit { get; set; }
        
        protected AbstractRennetorBridgeOperations()
        {            
        }

        /// <summary>
        /// Matches the EventHandler signature, so it can subscribe directly to
        /// IStateManager.ExternalModelProgramClose.
        /// </summary>
        public abstract void OnExternalCadProgramClose(object sender, EventArgs e);
    }
}
