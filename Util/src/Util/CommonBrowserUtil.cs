using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace Util
{
    /** Common browser utils.
     */
    public class CommonBrowserUtil
    {
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetCookieEx(string url, string cookieName, StringBuilder cookieData, int dwFlags, IntPtr dwReserved);
        
        /** Set cookie
         *  
         *  @param cookie -  Two element list. First element cookie value and second element Url 
         */
        public static void setCookie(List<string> cookie)
        {
            // Any list that is not exactly value then URL is ignored without an error.
            if(cookie.Count !=2 )
            {
                return;
            }
            string urlString = cookie.ElementAt(1);
            string cookieValue = cookie.ElementAt(0);
            string [] nameValue;
            // Each semicolon-separated token is set on its own; a token with no '=' is skipped,
            // and with several '=' everything after the first '=' is kept as the value.
            foreach (String token in cookieValue.Split(';'))  {
                nameValue = token.Split(new char[] { '=' }, 2);
                if (nameValue.Length > 1) {
                    InternetSetCookieEx(urlString, nameValue[0].Trim(), new StringBuilder(nameValue[1].Trim()), 0, IntPtr.Zero);
                }
            }
        }
    }
}
