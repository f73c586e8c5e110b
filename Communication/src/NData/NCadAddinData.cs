/*
 * Plain data holder that pairs a command and its parameter strings with an answer string and a
 * list of integer rows.
 */
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NCadAddinData
    {
        public string Answer { get; set; }

        public string Command { get; set; }

        public string[] Parameters { get; set; }

        public List<int[]> IntMatrix { get; set; }

        public NCadAddinData() { IntMatrix = new List<int[]>(); }
    }
}
