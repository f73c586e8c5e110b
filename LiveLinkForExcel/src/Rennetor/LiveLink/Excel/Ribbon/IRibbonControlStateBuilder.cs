using System.Collections.Generic;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface for constructing control state.
    /// </summary>
    interface IRibbonControlStateBuilder
    {
        /// <summary>
        /// Method for setting the enable state of the ribbon controls based on
        /// current state. The 4 parameters can be understood as triggers for which 
        /// the ribbons controls enable state should be updated.
        /// </summary>
        /// <param name="enable">enable if added to RENNETOR® </param>
        /// <param name="protectAlwaysOnControls">some controls are always enabled regardless of if a model is loaded</param>
        /// <param name="modelIsLoaded">model is loaded</param>
        /// <param name="isConnected">connected to RENNETOR®</param>
        void SetEnableState(bool enable, bool modelIsLoaded, bool isConnected,
            bool protectAlwaysOnControls = true);

        /// <summary>
        /// Container for the mapping between control id and enable state (true or false)
        /// </summary>
        IDictionary<string, bool> ControlEnableState { get; }

        /// <summary>
        /// Container for the mapping between control id and visible state (true or false)
        /// </summary>
        IDictionary<string, bool> ControlVisibleState { get; }
    }
}
