using System.Collections.Generic;
using Rennetor.NData;

namespace IxteTia
{
    /// <summary>
    /// The latest time the server reported for each task (for example "runaction"), read by the
    /// test scripts.
    /// </summary>
    public static class TaskTimeManager
    {
        private static readonly Dictionary<string, double> taskTimes = new Dictionary<string, double>();

        public static void addTaskTimes(NTimeInfo timeInfo)
        {
            lock (taskTimes)
            {
                for (int i = 0; i < timeInfo.TaskNames.Length; i++)
                {
                    taskTimes[timeInfo.TaskNames[i]] = timeInfo.TaskTimes[i];
                }
            }
        }

        /// <summary>
        /// A task the server has reported no time for gives 0.
        /// </summary>
        public static double getTaskTime(string taskName)
        {
            lock (taskTimes)
            {
                double time;
                return taskTimes.TryGetValue(taskName, out time) ? time : 0;
            }
        }
    }
}
