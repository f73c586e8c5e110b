using System;
using System.Text;

namespace Rennetor.NData
{
    /// <summary>
    /// Sent from the server to the client, containing status info.
    /// Instructs the client if it shall turn on/off the different
    /// components of the status bar, and set the data for the
    /// different components.
    /// </summary>
    public class NStatusBar
    {
        /// <summary>
        /// The ID of the binary data of this status bar.
        /// </summary>
        public int BinaryID { get; set; }

        /// <summary>
        /// True if the connection display should be enabled.
        /// </summary>
        public bool ShowConnection { get; set; }

        /// <summary>
        /// True if the memory bar should be enabled.
        /// </summary>
        public bool ShowMemory { get; set; }

        /// <summary>
        /// True if the progress bar should be enabled.
        /// </summary>
        public bool ShowProgress { get; set; }

        /// <summary>
        /// True if the mouse coordinate panel should be enabled.
        /// </summary>
        public bool ShowMouseCoordinates { get; set; }

        /// <summary>
        /// True if the progress view button should be enabled.
        /// </summary>
        public bool ShowProgressViewButton { get; set; }

        /// <summary>
        /// Values of the server memory as [maxmemory, freememory].
        /// </summary>
        public string[] ServerMemory { get; set; }

        /// <summary>
        /// Tooltip for the server memory bar.
        /// </summary>
        public string ServerMemoryTooltip { get; set; }

        /// <summary>
        /// Indicates if client memory values should be updated.
        /// </summary>
        public bool UpdateClientMemory { get; set; }

        /// <summary>
        /// Text for client connection.
        /// </summary>
        public string ClientString { get; set; }

        /// <summary>
        /// Text for server connection.
        /// </summary>
        public string ServerString { get; set; }

        /// <summary>
        /// The payload is four fields split on '\0': max memory, free memory, tooltip and a bool.
        /// For example, "8\04\0tip\0True" gives ServerMemory ["8","4"], the tooltip "tip" and true.
        /// Fewer than four fields throws IndexOutOfRangeException, and a last field other than
        /// "True" or "False" throws FormatException.
        /// </summary>
        public void StoreBinaryData(int ID, byte[] binaryData) {
            // Chunks for other IDs and empty chunks leave the fields as they were.
            if(BinaryID == ID && binaryData.Length > 0) {
                char[] delimiters = { '\0' };
                // Uses the platform default code page, so both sides have to agree on it.
                string strBinaryData = System.Text.Encoding.Default.GetString(binaryData);
                string[] bData = strBinaryData.Split(delimiters);
                ServerMemory = new string[] { bData[0], bData[1] };
                ServerMemoryTooltip = bData[2];
                UpdateClientMemory = Boolean.Parse(bData[3]);
            }
        }

        /// <summary>
        /// Clears the memory data so the copy does not show stale values; the show flags and text
        /// strings are kept.
        /// </summary>
        public NStatusBar GetCopy() {
            NStatusBar c = (NStatusBar)this.MemberwiseClone();
            c.ServerMemory = null;
            c.ServerMemoryTooltip = null;
            c.UpdateClientMemory = false;
            return c;
        }
    }
}
