/*
 * Describes a progress display: its target, cancel and stop controls, message, work amount and
 * detail levels. The constructor creates only DetailLevels; StopVisible, DetailHeaders and
 * DetailLevelEnabled start null.
 */
using System;
using System.Collections.Generic;

namespace Rennetor.NData {
    public class NProgressInfo {
        public String Target { get; set; }
        public bool CancelVisible { get; set; }
        public bool CancelEnabled { get; set; }
        public String CancelIcon { get; set; }
        public String CancelTooltip { get; set; }
        public String ProgressTooltip { get; set; }
        public bool AttachVisible { get; set; }
        public bool ResetAttachState { get; set; }
        public String StopText { get; set; }
        public bool[] StopVisible { get; set; }
        public String WindowTitle { get; set; }
        public String Message { get; set; }
        public int Work { get; set; }
        public bool FakeModal { get; set; }
        public String[] DetailHeaders { get; set; }
        public List<String[]> DetailLevels { get; set; }
        public bool[] DetailLevelEnabled { get; set; }
        public string PWViewContainer { get; set; }
        public string PWPathTag { get; set; }
        public bool FullCloseUserProgress { get; set; }

        public NProgressInfo() {
            DetailLevels = new List<string[]>();
        }

        /// <summary>
        /// Parses Target into the ProgressTarget enum, ignoring case. Target has no default, so a
        /// null Target throws ArgumentNullException and an unmatched name throws ArgumentException.
        /// </summary>
        public ProgressTarget ProgressTarget() {
            return (ProgressTarget) Enum.Parse(typeof(ProgressTarget), this.Target, true);
        }
    }
}
