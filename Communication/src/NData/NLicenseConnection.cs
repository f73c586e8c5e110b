/*
 * License connection event with recovery and running flags; Event holds the name of an EventType
 * value.
 */
using System;

namespace Rennetor.NData {

    public class NLicenseConnection {
        public enum EventType {
            LOST, EXPIRED, REESTABLISHED, SAVEABORTED, SAVEDONE
        }

        public string Event { get; set; }

        public bool HasRecovery { get; set; }
        public bool RunningSelf { get; set; }
        public bool RunningOther { get; set; }

        /// <summary>
        /// Parsing ignores case, so "lost" gives LOST; an unknown or null Event makes Enum.Parse
        /// throw.
        /// </summary>
        public EventType GetEventType() {
            return (EventType) Enum.Parse(typeof (EventType), Event, true);
        }
    }
}
