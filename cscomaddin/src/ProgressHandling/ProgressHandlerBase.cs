using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Rennetor.ComAddIn.AddIn.ProgressHandling
{
    /// <summary>
    /// A class that handles client-server progress methods and events
    /// Any server type must register with these events, OR POLL for changes to enable a progress bar on AddIn!
    /// </summary>
    public class ProgressHandlerBase
    {
        /// <summary>
        /// Event that is handled when progress is started
        /// </summary>
        public delegate void ProgressStartedHandler(string desktopTag, int i, int i1, string title);
        /// <summary>
        /// Event that is handled when progress bar is updated
        /// </summary>
        public delegate void ProgressUpdatedHandler(string desktopTag, int progress);
        /// <summary>
        /// Event that is handled when progress description messages are updated
        /// </summary>
        public delegate void ProgressDescriptionUpdatedHandler(string desktopTag, string text);
        /// <summary>
        /// Event that is handled when progress log messages are updated
        /// </summary>
        public delegate void ProgressLogUpdatedHandler(string desktopTag, string text);
        /// <summary>
        /// Event that is handled when progress is finished
        /// </summary>
        public delegate void ProgressFinishedHandler(string desktopTag);
        /// <summary>
        /// Event that is handled when progress is canceled
        /// </summary>
        public delegate void ProgressCanceledHandler(string desktopTag);
        /// <summary>
        /// Event that is handled when progress label is updated
        /// </summary>
        public delegate void ProgressLabelUpdatedHandler (string desktopTag, int row, int column, string label);
        /// <summary>
        /// Event that is handled when the stop button is updated
        /// </summary>
        public delegate void ProgressStopButtonVisibilityUpdatedHandler (string desktopTag, int row, bool visible);
        /// <summary>
        /// Event that is handled when the cancel button is visible or not
        /// </summary>
        public delegate void ProgressCancelButtonVisibilityUpdatedHandler (string desktopTag, bool visible);
        /// <summary>
        /// Event that is handled when Java is started
        /// </summary>
        public delegate void JavaIsStartedHandler (string desktop);

        /// <summary>
        /// Pending stop requests, keyed by desktop tag, each holding the row given to AddStopCall.
        /// A tag has one entry at most, so a later call replaces the earlier row. The entry stays
        /// until the server sends finished, cancel or progressStopped for that tag.
        /// </summary>
        private static Dictionary<string, int> _stopDictionary = new Dictionary<string, int>();

        /// <summary>
        /// Progress Started Event
        /// </summary>
        public static event ProgressStartedHandler ProgressStarted;
        /// <summary>
        /// Progress Updated Event
        /// </summary>
        public static event ProgressUpdatedHandler ProgressUpdated;
        /// <summary>
        /// Progress Description Updated Event
        /// </summary>
        public static event ProgressDescriptionUpdatedHandler ProgressDescriptionUpdated;
        /// <summary>
        /// Progress Log Updated Event
        /// </summary>
        public static event ProgressLogUpdatedHandler ProgressLogUpdated;
        /// <summary>
        /// Progress Finished Event
        /// </summary>
        public static event ProgressFinishedHandler ProgressFinished;
        /// <summary>
        /// Progress Canceled Event
        /// </summary>
        public static event ProgressCanceledHandler ProgressCanceled;
        /// <summary>
        /// Progress Label Updated Event
        /// </summary>
        public static event ProgressLabelUpdatedHandler ProgressLabelUpdated;
        /// <summary>
        /// Progress Stop Button Visibility Updated Event
        /// </summary>
        public static event ProgressStopButtonVisibilityUpdatedHandler ProgressStopButtonVisibilityUpdated;
        /// <summary>
        /// Progress Cancel Button Visibility Updated Event
        /// </summary>
        public static event ProgressCancelButtonVisibilityUpdatedHandler ProgressCancelButtonVisibilityUpdated;
        /// <summary>
        /// Progress Java Is Started Event
        /// </summary>
        public static event JavaIsStartedHandler JavaIsStarted;

        #region Progress Methods for Server

        /// <summary>
        /// Server calls this when the progress has changed.
        /// </summary>
        public static string ProgressChange(string[] args)
        {
            // The reply is "True" or "False" (bool.ToString) unless a stop request is pending.
            // "False" covers an unknown action, a malformed message, and any exception caught
            // below.
            var handled = false;
            try
            {
                // args[0] is the desktop tag and args[1] the action. With fewer than two args the
                // reply is "False" and pending stops are not reported.
                if (args.Length > 1)
                {
                    var desktopTag = args[0];
                    var action = args[1];

                    // A fixed en-US culture makes "0.5" parse with a dot as the decimal separator
                    // whatever the user's locale.
                    var culture = new CultureInfo("en-US");

                    switch (action)
                    {
                        case "progressUpdated":
                            if (args.Length != 3)
                            {
                                throw new ArgumentException("Wrong number of arguments provided with progressUpdated.");
                            }
                            double progress;
                            if (double.TryParse(args[2], NumberStyles.Float, culture, out progress))
                            {
                                if (ProgressUpdated != null)
                                {
                                    // The server sends a fraction, which becomes a percentage.
                                    // 0.457 gives 45, since the cast truncates. Values outside
                                    // 0..1 are not clamped, so 1.2 gives 120.
                                    ProgressUpdated(desktopTag, (int)(progress * 100));
                                }
                                handled = true;
                            }
                            else
                            {
                                throw new ArgumentException("The progress value provided with progressUpdated can't be parsed to double. Value=" + args[2]);
                            }
                            break;
                        case "progressDescriptionUpdated":
                            if (args.Length < 3)
                            {
                                throw new ArgumentException("Wrong number of arguments provided with progressDescriptionUpdated.");
                            }
                            // Text containing commas arrives split over several args. They are
                            // joined back with commas, so "a" and "b" give "a,b".
                            var description = new StringBuilder();
                            description.Append(args[2]);
                            for (var i = 3; i < args.Length; i++)
                            {
                                description.Append(",");
                                description.Append(args[i]);
                            }

                            if (ProgressDescriptionUpdated != null)
                            {
                                ProgressDescriptionUpdated(desktopTag, description.ToString());
                            }
                            handled = true;
                            break;
                        case "progressLogUpdated":
                            if (args.Length < 3)
                            {
                                throw new ArgumentException("Wrong number of arguments provided with progressLogUpdated.");
                            }
                            // Same rejoining as for descriptions, so commas in log text survive.
                            var logBuilder = new StringBuilder();
                            logBuilder.Append(args[2]);
                            for (var i = 3; i < args.Length; i++)
                            {
                                logBuilder.Append(",");
                                logBuilder.Append(args[i]);
                            }

                            if (ProgressLogUpdated != null)
                            {
                                ProgressLogUpdated(desktopTag, logBuilder.ToString());
                            }
                            handled = true;
                            break;
                        case "started":
                            if (ProgressStarted != null)
                            {
                                // The 0 to 100 range matches the percentages sent by
                                // progressUpdated.
                                ProgressStarted(desktopTag, 0, 100, "");
                            }
                            handled = true;
                            break;
                        case "finished":
                            // The pending stop is cleared first, so the check below never answers
                            // a finished message with "stop;".
                            RemoveStopCall(desktopTag);
                            if (ProgressFinished != null)
                            {
                                ProgressFinished(desktopTag);
                            }
                            handled = true;
                            break;
                        case "progressLabelUpdated":
                            if (args.Length < 5)
                            {
                                throw new ArgumentException("Wrong number of arguments provided with progressLabelUpdated.");
                            }
                            // args[2] is the row, args[3] the column, and the label starts at
                            // args[4], rejoined on commas as above.
                            var labelBuilder = new StringBuilder();
                            labelBuilder.Append(args[4]);
                            for (var i = 5; i < args.Length; i++)
                            {
                                labelBuilder.Append(",");
                                labelBuilder.Append(args[i]);
                            }

                            if (ProgressLabelUpdated != null)
                            {
                                // Row and column are parsed only when a handler is subscribed. A
                                // non-numeric value throws, and the catch turns that into "False".
                                ProgressLabelUpdated(desktopTag, int.Parse(args[2]), int.Parse(args[3]), labelBuilder.ToString());
                            }
                            handled = true;
                            break;
                        case "stopButtonVisibilityUpdated":
                            if (args.Length != 4)
                            {
                                throw new ArgumentException("Wrong number of arguments provided with stopButtonVisibilityUpdated.");
                            }

                            if (ProgressStopButtonVisibilityUpdated != null)
                            {
                                // As with labels, the values are parsed only when someone listens.
                                // A bad value ends in the catch and "False".
                                ProgressStopButtonVisibilityUpdated(desktopTag, int.Parse(args[2]), bool.Parse(args[3]));
                            }
                            handled = true;
                            break;
                        case "cancelButtonVisibilityUpdated":
                            if (args.Length != 3)
                            {
                                throw new ArgumentException("Wrong number of arguments provided with cancelButtonVisibilityUpdated.");
                            }

                            bool cancelVis;
                            if (!bool.TryParse(args[2].ToLower(culture), out cancelVis))
                            {
                                throw new ArgumentException("Arguments provided with cancelButtonVisibilityUpdated could not be parsed as boolean.");
                            }
                            if (ProgressCancelButtonVisibilityUpdated != null)
                            {
                                ProgressCancelButtonVisibilityUpdated(desktopTag, cancelVis);
                            }
                            handled = true;
                            break;
                        case "cancel":
                            // Cancelling clears the pending stop for the same reason as finished.
                            RemoveStopCall(desktopTag);
                            if (ProgressCanceled != null)
                            {
                                ProgressCanceled(desktopTag);
                            }
                            handled = true;
                            break;
                        case "javaIsStarted":
                            if (JavaIsStarted != null)
                            {
                                JavaIsStarted(desktopTag);
                            }
                            handled = true;
                            break;
                        case "progressStopped":
                            // Only the stop request is cleared; no event is raised. The entry is
                            // gone before the check below, so the reply is "True".
                            RemoveStopCall(desktopTag);
                            handled = true;
                            break;
                    }

                    // This check runs after every action, unknown ones included. A pending request
                    // replaces the True/False reply with "stop;<row>", for example "stop;3". The
                    // server therefore learns of a stop only when it sends its next message for
                    // that tag.
                    if (_stopDictionary.ContainsKey(desktopTag))
                    {
                        return "stop;" + _stopDictionary[desktopTag];
                    }
                }
            }
            catch (Exception)
            {
            }
            // If an event handler throws, its case never sets handled and the stop check is
            // skipped. The reply is then "False".
            return handled.ToString();
        }

        /// <summary>
        /// Client (or any DLL) can call this whenever
        /// </summary>
        public static bool AddStopCall(string desktopTag, int row)
        {
            try
            {
                // The indexer adds or overwrites. A null tag throws, which is reported as false.
                _stopDictionary[desktopTag] = row;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// called by server method (Progress Changed, or Cancel)  to remove any waiting "stop" calls from client
        /// </summary>
        public static void RemoveStopCall(string desktopTag)
        {
            if (_stopDictionary.ContainsKey(desktopTag))
                _stopDictionary.Remove(desktopTag);
        }
        #endregion
    }
}
