using System;

namespace MineLia.Data
{
    /// <summary>
    /// What the status bar shows, as the server sends it. ServerMemory holds the used and the
    /// total server memory.
    /// </summary>
    [Serializable]
    public class StatusBarData
    {
        public bool ShowConnection { get; set; }
        public bool ShowMemory { get; set; }
        public bool ShowProgress { get; set; }
        public bool ShowProgressViewButton { get; set; }
        public bool ShowMouseInfo { get; set; }
        public string[] ServerMemory { get; set; }
        public string ServerMemoryTooltip { get; set; }
        public bool UpdateClientMemory { get; set; }
        public string ClientString { get; set; }
        public string ServerString { get; set; }
    }
}
