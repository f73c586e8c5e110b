/*
 * Starts and tracks a local server process for COM clients, and converts their array arguments
 * into zero-based .NET numeric arrays. StartRennetorServer stores the launched process, its port
 * and the last failure reason in instance fields that get_port and get_errormessage read back, and
 * it reuses the process while it keeps running. Before each launch it reads the file-based user
 * store through GetUserData and seeds a default account when that store is empty. TimeOutHandler
 * switches the COM MessageFilter on or off, and the register hooks maintain the
 * version-independent ProgId through Utils.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VelteLix.Engine;
// User management
using RallaVik;
using System.Reflection;
using System.Diagnostics;


namespace RalriTro
{
    [ClassInterface(ClassInterfaceType.None), Guid("B3EDFEEF-FD09-49B1-8BFF-21122311DDE0")]
    [ProgId("ralritro.rallavik.53")]
    [ComVisible(true)]
    public class RallaVik : IRallaVik
    {
        /// <summary>
        /// Process from the last successful start; it is set back to null once it is seen to have
        /// exited.
        /// </summary>
        System.Diagnostics.Process comsolproc = null;
        /// <summary>
        /// Each launch attempt sets this before the process starts, so it can hold a port even when
        /// that attempt fails; it is -1 until then, or when no port was free.
        /// </summary>
        int port = -1;
        /// <summary>
        /// Cleared at the start of StartRennetorServer and filled in on most of its false returns.
        /// </summary>
        string errormessage = "";

        public RallaVik()
        {
            // Every construction adds another handler to the process-wide AssemblyResolve event;
            // the handler looks for a matching DLL in the bin\win64 directory derived from the
            // host executable's path.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Utils.CurrentDomain_AssemblyResolve);            
        }
        
        /// <summary>
        /// Registers the class with the COM module 
        /// </summary>
        /// <param name="registrationLogic">the path to the registry key of the CLSID subkey of the current assembly</param>
        [ComRegisterFunction]
        public static void RallaVikRegisterServer(string registrationLogic)
        {
            string ProgIDVersionInd = "ralritro.rallavik";
            // Creates the version-independent key and points its CurVer at the highest versioned
            // ProgId present, once any versioned key exists.
            Utils.AddVersionIndependentProgID(registrationLogic, ProgIDVersionInd);
            Utils.UpdateHighestVersionIndependentProgID(true, ProgIDVersionInd, registrationLogic.Substring(registrationLogic.LastIndexOf("\\") + 1));
            // add trace information
            System.Diagnostics.Trace.WriteLine("Registration of RallaVik");
        }

        /// <summary>
        /// Unregisters the class from the COM module 
        /// </summary>
        /// <param name="registrationLogic">the path to the registry key of the CLSID subkey of the current assembly</param>
        [ComUnregisterFunction]
        public static void RallaVikUnRegisterServer(string registrationLogic)
        {			
            string ProgIDVersionInd = "ralritro.rallavik";
            // The version-independent subtree is deleted first, so the next call finds no such key
            // and returns before touching CurVer or the versioned key.
            Utils.RemoveVersionIndependentProgID(registrationLogic, ProgIDVersionInd);
            Utils.UpdateHighestVersionIndependentProgID(false, ProgIDVersionInd, registrationLogic.Substring(registrationLogic.LastIndexOf("\\") + 1));
            // add trace information
            System.Diagnostics.Trace.WriteLine("Un-registration of RallaVik");
        }


#region RallaVik_Impl
        
        /// <summary>
		/// Get version of LiveLink product in the form:
		/// major version number . minor . patch number
		/// e.g. 5.0.0
		/// </summary>
		/// <returns>version number in string format</returns>
		public string get_Version()
		{
            return VersionInfo.LiveLinkVersion();
        }

        public int get_port()
        {
            return port;
        }
        public string get_errormessage()
        {
            return errormessage;
        }
        void set_errormessage(string msg)
        {
            errormessage = msg;
        }

        public bool isGraphicsServer()
        {
            return VelteLix.Engine.APIEngine.IsGraphicsServer();
        }

        /// <summary>
        /// Returns true at once if the stored process is still running. Otherwise it picks a free
        /// port, seeds a default user if none is stored, launches the server executable and waits
        /// for it to settle. False signals failure, with the reason in errormessage except when
        /// Process.Start returns false.
        /// </summary>
        public bool StartRennetorServer(bool usegraphics)
        {
            set_errormessage("");
            if (comsolproc != null)
            {
                comsolproc.Refresh();
                if (comsolproc.HasExited)
                {
                    comsolproc = null;
                }
                else
                {
                    // already started
                    return true;
                }
            }

            string comsolexename = Utils.GetExeFilenameFromInstallation();
            // Utils returns a registry path or falls back to "rennetor.exe", so this branch is
            // reached only when the registry value is an empty string.
            if (comsolexename == "")
            {
                set_errormessage("Cannot find RENNETOR server location");
                return false;
            }


            try
            {

                bool started;
                int runCount = 0;

                System.Diagnostics.Process proc = null;

                // CheckPort tries to bind a loopback TcpListener on each port from 2036 to 2049,
                // releases it at once, and returns the first port that binds, or -1 if none does.
                port = Utils.CheckPort(2036, 2050);
                if (port < 0)
                {
                    set_errormessage("Cannot find an available port number");
                    return false;
                }
                string[] sa = GetUserData();
                // GetUserData yields {null, null} for an empty user store, so the default account
                // is written only when no user exists; an existing account is left as it is.
                if (sa[0] == null)
                {
                    // set default user
                    SetUserDataHash("rennetor", "DEFAULT_PASSWORD_HASH");
                }
                proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = comsolexename;
                String log4jArg = "-Dcs.locale=en_US";
                if (usegraphics)
                {
                    proc.StartInfo.Arguments = string.Format("-graphics -port {0} {1}", port, log4jArg);
                }
                else
                {
                    proc.StartInfo.Arguments = string.Format("-port {0} {1}", port, log4jArg);
                }
                proc.StartInfo.UseShellExecute = false;
                // A false result returns without setting errormessage.
                started = proc.Start();
                if (started == false)
                    return false;
                // Exceptions during polling, such as reading HandleCount from a process that has
                // already exited, are swallowed; the HasExited check below decides the result.
                try
                {
                    // wait for server to start - give it some time 

                    // idea - wait for start up check if it's hung. If it's hung wait for more 
                    while (runCount++ < 500)
                    {
                        // Polls every 200 ms for at most 500 passes, about 100 s. From pass 26 on,
                        // about 5 s in, it stops early once the process holds more than 300
                        // handles, which is taken as a sign that startup has advanced.
                        System.Threading.Thread.Sleep(200); // rennetor server takes a log time to startup
                        proc.Refresh();
                        if (runCount > 25)
                        {
                            if (proc.HandleCount > 300) break;
                        }
                    }
                    System.Threading.Thread.Sleep(200);
                }
                catch (Exception)
                {
                }
                proc.Refresh();
                // An exited process counts as a failed start and is not kept.
                if (proc.HasExited)
                {
                    // rennetor failed to start
                    int exitCode = proc.ExitCode;
                    set_errormessage("Process has exited");
                    return false;
                }

                // Stored only after surviving the wait, so later calls reuse it instead of
                // launching again.
                comsolproc = proc;
            }
            catch (Exception ex)
            {
                set_errormessage(ex.Message);
                return false;
            }
            return true;
        }

        public string get_ProcessName()
        {
            return Process.GetCurrentProcess().ProcessName;
        }

        public string get_AssemblyFullName()
        {
            System.Reflection.Assembly[] alist = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly a in alist)
            {
            }
            return Assembly.GetExecutingAssembly().FullName;
        }
        

        public void DebugWriteLine(string message)
        {
        }
        

        /// <summary>
        /// Enabled/disable handling of timeout exceptions.
        /// </summary>
        /// <param name="on">Enable handling of timeouts (true/false)</param>
        public void TimeOutHandler(bool on)
        {
            try
            {

                // When on, installs a new MessageFilter for the calling thread, so calls the
                // server rejects as busy are retried instead of failing. When off, registers null,
                // which restores default COM handling. Exceptions are swallowed.
                if (on)
                {
                    Win32.IMessageFilter msgFilter = new MessageFilter();
                    Win32.IMessageFilter oldFilter = null;
                    Win32.CoRegisterMessageFilter(msgFilter, out oldFilter);
                }
                else
                {
                    Win32.IMessageFilter oldFilter = null;
                    Win32.CoRegisterMessageFilter(null, out oldFilter);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Convert to double array object to double [,]
        /// </summary>
        /// <param name="o">Array object (double[,])</param>
        /// <param name="transpose">transpose</param>
        /// <returns>double[,] matrix</returns>
		public double[,] ConvertToDoubleMatrix(Object o, bool transpose)
		{
            if ((o is double) || (o is int) || (o is Int16))
            {
                double[,] arr = new double[1, 1];
                arr[0, 0] = Convert.ToDouble(o);
                return arr;
            }

			if (o is object[,])
			{
				object[,] array = (object [,])o;
				// COM clients can pass arrays with non-zero lower bounds, so each index is offset
				// by its dimension's bound and the result is zero-based. For a 1-based 2×3 input,
				// row_len is 2 and column_len is 3; with transpose, res is 3×2 and res[2,1] =
				// array[2,3].
				int row_lower_bound = array.GetLowerBound(0);
				int row_upper_bound = array.GetUpperBound(0);
				int row_len = row_upper_bound - row_lower_bound + 1;

				int column_lower_bound = array.GetLowerBound(1);
				int column_upper_bound = array.GetUpperBound(1);
				int column_len = column_upper_bound - column_lower_bound + 1;

                double[,] res;
                if (transpose)
                {
                    res = new double[column_len, row_len];
                    for (int i = 0; i < column_len; i++)
                        for (int j = 0; j < row_len; j++)
                        {
                            res[i, j] = Convert.ToDouble(array[j + row_lower_bound, i + column_lower_bound]);
                        }
                }
                else
                {
                    res = new double[row_len, column_len];
                    for (int i = 0; i < row_len; i++)
                        for (int j = 0; j < column_len; j++)
                        {
                            res[i, j] = Convert.ToDouble(array[i + row_lower_bound, j + column_lower_bound]);
                        }
                }

                return res;
            }

            // A 1×0 matrix marks input that is neither a double, int or Int16 scalar nor an
            // object[,]; elements that cannot be converted throw instead of reaching this line.
            return new double[1, 0]; // signal error
        }

        public double[,] ConvertToDoubleMatrixDecimal(Object o, bool transpose, string dec)
        {
            if ((o is double) || (o is int) || (o is Int16))
            {
                double[,] arr = new double[1, 1];
                arr[0, 0] = Convert.ToDouble(o);
                return arr;
            }
            if (o is object[,])
            {
                // Strings are parsed with dec as the decimal separator and the other of "." and
                // "," as the group separator, so with dec "," the string "1.234,5" becomes 1234.5.
                // Numeric elements ignore the provider.
                System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
                provider.NumberDecimalSeparator = dec;
                provider.NumberGroupSeparator = (dec == ".") ? "," : ".";
                object[,] array = (object[,])o;
                int row_lower_bound = array.GetLowerBound(0);
                int row_upper_bound = array.GetUpperBound(0);
                int row_len = row_upper_bound - row_lower_bound + 1;

                int column_lower_bound = array.GetLowerBound(1);
                int column_upper_bound = array.GetUpperBound(1);
                int column_len = column_upper_bound - column_lower_bound + 1;

                double[,] res;
                if (transpose)
                {
                    res = new double[column_len, row_len];
                    for (int i = 0; i < column_len; i++)
                        for (int j = 0; j < row_len; j++)
                        {
                            res[i, j] = Convert.ToDouble(array[j + row_lower_bound, i + column_lower_bound], provider);
                        }
                }
                else
                {
                    res = new double[row_len, column_len];
                    for (int i = 0; i < row_len; i++)
                        for (int j = 0; j < column_len; j++)
                        {
                            res[i, j] = Convert.ToDouble(array[i + row_lower_bound, j + column_lower_bound], provider);
                        }
                }
                return res;
            }
            return new double[1, 0]; // signal error
        }
        /// <summary>
        /// Convert to object array to double []
        /// </summary>
        /// <param name="o">object array</param>
        /// <returns>double[]</returns>
        public double[] ConvertToDoubleVector(Object o)
        {
            if ((o is double) || (o is int) || (o is Int16))
            {
                double[] arr = new double[1];
                arr[0]=Convert.ToDouble(o);
                return arr;
            }
            if (o is object[])
            {
                object[] array = (object[])o;
                // Uses the same lower-bound offset as the matrix case: a scalar gives one element,
                // an object[] of length n gives n zero-based elements, and anything else gives the
                // empty error array.
                int vec_lower_bound = array.GetLowerBound(0);
                int vec_upper_bound = array.GetUpperBound(0);
                int vec_len = vec_upper_bound - vec_lower_bound + 1;
                double[] res = new double[vec_len];
                for (int i = 0; i < vec_len; i++)
                {
                    res[i] = Convert.ToDouble(array[i + vec_lower_bound]);
                }
                return res;
            }
            return new double[0]; // signal error
        }

        /// <summary>
        /// Returns the first name and stored hash, in the user store's enumeration order, as a
        /// two-element array, or {null, null} when the store is empty.
        /// </summary>
        internal static string[] GetUserData()
        {
            FileUserManager fum = new FileUserManager();
            string userName = null;
            string hashedPwd = null;
            if (fum.UserToPassword.Count > 0)
            {
                var islist = fum.UserToPassword.GetEnumerator();
                islist.MoveNext();
                userName = islist.Current.Key;
                hashedPwd = islist.Current.Value;
            }
            return new string[] {userName, hashedPwd};
        }

        /// <summary>
        /// The plain password goes through SecurityUtil.Encrypt, and the resulting characters are
        /// stored as the hash.
        /// </summary>
        internal static void SetUserData(string username, string passwd)
        {
            SetUserDataHash(username, new String(SecurityUtil.Encrypt(passwd.ToCharArray())));
        }

        internal static void SetUserDataHash(string username, string passwordHash)
        {
            FileUserManager fum = new FileUserManager();
            var uidict = fum.UserToPassword;
            // Removing an existing entry first makes this a replace, so each name keeps a single
            // entry before Save writes the store back.
            if (uidict.ContainsKey(username))
                uidict.Remove(username);
            uidict.Add(username, passwordHash);
            fum.Save();
        }
        #endregion






    }
}
