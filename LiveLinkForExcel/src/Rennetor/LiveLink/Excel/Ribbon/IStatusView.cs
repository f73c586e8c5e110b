using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface to be implemented by a StatusView class.
    /// The StatusView has labels and controls which need to be passed to the 
    /// StatusController and other classes from outside it.
    /// </summary>
    public interface IStatusView
    {
        string Title { get; set; }
        Icon FormIcon { get; set; }

        Bitmap Image { get; set; }
        string Description { get; set; }
        /// <summary>
        /// Key and value rows shown as a two-column table in the status dialog.
        /// </summary>
        List<Core.KeyValue> TableData { get; set; }
        string OkButton { get; set; }

        string Label { get; set; }
        /// <summary>
        /// ServerLabel and PortLabel show the endpoint of the current connection.
        /// </summary>
        string ServerLabel { get; set; }
        string PortLabel { get; set; }
    }
}
