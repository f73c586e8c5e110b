/*
 * Measures elapsed time for a named group and for any number of named categories inside it, then
 * formats a sorted text report. A TimerGroup runs its overall stopwatch from construction, and
 * category stopwatches are created on first Start and reused afterwards. TimerUtil appends a
 * group's report to the file named by the cs.clienttimelog property and serializes writers with a
 * lock.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace RallaVik
{
    public class TimerGroup
    {
        public string Name { get; set; }
        public string Description { get; set; }
        private Stopwatch sw = new Stopwatch();
        private IDictionary<string, Stopwatch> categoryMap = new Dictionary<string, Stopwatch>();
        private string lastCategory;
        private static int PAD_TOP = 30;
        private static int PAD_CATEGORY = 20;

        public TimerGroup(string name)
        {
            sw.Start();
            this.Name = name;
            this.Description = "";
        }

        public void Stop()
        {
            sw.Stop();
        }

        /// <summary>
        /// Starting an existing category resumes its stopwatch, so repeated Start/Stop pairs add up
        /// to one total; the category also becomes the one StopLast stops.
        /// </summary>
        public void Start(string category)
        {
            if (!categoryMap.ContainsKey(category))
            {
                categoryMap.Add(category, new Stopwatch());
            }
            categoryMap[category].Start();
            lastCategory = category;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a category never started.
        /// </summary>
        public void Stop(string category)
        {
            categoryMap[category].Stop();
        }

        /// <summary>
        /// Needs an earlier Start call; without one, lastCategory is null and the dictionary lookup
        /// throws.
        /// </summary>
        public void StopLast()
        {
            Stop(lastCategory);
        }

        public long ElapsedMillisecond()
        {
            return sw.ElapsedMilliseconds;
        }

        // It might be worth putting some synchronization here if this class is going to be used in a multi-threaded environment.
        public String PrintAll()
        {
            // The header is the name padded to 30 characters plus total ms. Categories under 1 ms
            // are left out, and the rest are sorted as whole lines that start with the key, so
            // "db" comes before "load".
            StringBuilder retval = new StringBuilder();
            string formattedElapsedTime = sw.ElapsedMilliseconds.ToString().PadLeft(4);
            retval.AppendLine(this.Name.PadRight(PAD_TOP) + "  " + formattedElapsedTime + " ms  " + this.Description);
            List<string> startupList = new List<string>();
            foreach (KeyValuePair<string, Stopwatch> entry in categoryMap)
            {
                if (entry.Value.ElapsedMilliseconds > 0)
                {
                    formattedElapsedTime = entry.Value.ElapsedMilliseconds.ToString().PadLeft(4);
                    startupList.Add("  " + entry.Key.PadRight(PAD_CATEGORY) + "  " + formattedElapsedTime + " ms");
                }
            }
            startupList.Sort();
            foreach (String me in startupList)
            {
                retval.AppendLine(me);
            }
            return retval.ToString();
        }
    }

    public class TimerUtil
    {
        private static TimerUtil instance;
        private readonly Object SyncLock = new Object();

        /// <summary>
        /// Creates the shared instance when none exists yet and returns it on later calls.
        /// </summary>
        public static TimerUtil GetInstance()
        {
            if (instance == null)
            {
                instance = new TimerUtil();
            }
            return instance;
        }

        public void UpdateLog(TimerGroup timer)
        {
            UpdateLog(timer, "");
        }

        public void UpdateLog(TimerGroup timer, string msg)
        {
            lock (this.SyncLock)
            {
                string logFile = SystemUtil.GetProperty("cs.clienttimelog");
                // Nothing is written when the property is unset or the group has run under 1 ms;
                // msg follows the report's final line break.
                if (logFile != null)
                {
                    if (timer.ElapsedMillisecond() > 0)
                    {
                        File.AppendAllText(logFile, timer.PrintAll() + msg);
                    }
                }
            }
        }
    }
}
