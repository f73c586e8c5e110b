using System.Collections.Generic;

namespace Rennetor.NData
{
    /// <summary>
    /// This class represents system properties as specified by
    /// System.getProperties(), that is, an array of setting names
    /// and their values.
    /// </summary>
    public class NSystemProperties
    {
        /// <summary>
        /// The system properties as an alternating list of names
        /// and values.
        /// </summary>
        public List<string> NameValuePairs { get; set; }

        /// <summary>
        /// Names sit at even indices and values at the odd index that follows. For example,
        /// ["a","1","b","2"] means a=1 and b=2.
        /// </summary>
        public NSystemProperties()
        {
            NameValuePairs = new List<string>();
        }
    }
}
