using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using Rennetor.Excel.Table;
using Rennetor.LiveLink.Excel.Core;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// The globals (memory) used by this add-in.
    /// </summary>
    public interface IExcelAddinGlobals
    {
        /// <summary>
        /// The ribbon which is being built.
        /// </summary>
        Microsoft.Office.Tools.Ribbon.RibbonTabCollection LiveLinkRibbons { get; set; }

        /// <summary>
        /// The add-in allows multiple connections which may or may not have models
        /// loaded. The actual connection depends on which ribbon is currently active.
        /// </summary>
        RennetorConnection ActiveConnection { get; set; }

        /// <summary>
        /// Any filter currently being applied to the active connection
        /// </summary>
        ModelTreeFilter ActiveConnectionFilter { get; set; }

        /// <summary>
        /// List of MOLs currently in Excel.
        /// </summary>
        IList<RennetorConnection> Connections { get; }

        /// <summary>
        /// List of filters currently being applied to the connection.
        /// </summary>
        IList<ModelTreeFilter> ConnectionFilters { get; }

        /// <summary>
        /// Filter shared by all connections.
        /// </summary>
        ModelTreeFilter ConfigFilter { get; }

        /// <summary>
        /// Provides access to information on equation display state.
        /// </summary>
        EquationSettings EquationSettings { get; }

        /// <summary>
        /// Provides access to the export table positions.
        /// </summary>
        DepositTable ExportTable { get; }

        /// <summary>
        /// ClearConnection resets only the active connection state, while ClearAll resets every
        /// connection and filter list.
        /// </summary>
        void ClearConnection();

        /// <summary>
        /// Call this when the add-in shuts down or resets everything, so no connection stays
        /// referenced.
        /// </summary>
        void ClearAll();
    }
}
