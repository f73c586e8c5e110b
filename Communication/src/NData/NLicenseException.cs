/*
 * NException subclass that adds a list of detail strings, empty by default.
 */
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NLicenseException : NException
    {
        public List<string> Details { get; set; }

        public NLicenseException()
        {
            Details = new List<string>();
        }
    }
}
