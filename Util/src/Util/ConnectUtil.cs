using System;
using System.Text.RegularExpressions;

namespace Util
{
    /** Util to extract path on Rennetor Server. 
     *  @remark The components  host:[Port] will be removed and store in string host (reference)
     */
    public class ConnectUtil
    {
        public static string extractBasePath(ref string host)
        {
            // A null host returns null and the host stays null.
            if (host == null)
            {
                return null;
            }

            // Group 1 is everything up to the first slash, group 2 is the rest. Example:
            // "srv:2036/app" gives host "srv:2036" and path "/app"; with no slash the path is
            // empty.
            Regex regexHostSlash = new Regex(@"^([^/]*)(.*)$", RegexOptions.None);
            Match regexMatch = regexHostSlash.Match(host);
            if (regexMatch.Success)
            {
                host = regexMatch.Groups[1].Value;
                return regexMatch.Groups[2].Value;
            }
            else
            {
                throw new ArgumentException("Internal error: Failed to parse host and base path in " + host);
            }
        }
    }
}
