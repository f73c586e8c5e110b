/*
 * Exposes static entry points that take native char, int and double pointers, turn them into
 * managed strings and arrays, and forward them to one shared galtedor.ExcelComm instance held in
 * ec. The expected order is queryFeatureVersion first: it probes the registry for an Excel install
 * and, if one is found, hooks AssemblyResolve so that requests for csexcomm load csexcomm.dll from
 * the csexcel assembly's folder. openwrite or openread then creates ec once, and the sheet, cell,
 * write, read and close calls reuse it. Strings handed back to the caller share one unmanaged
 * buffer, which is replaced on each return.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;
using System.Collections;

public class CsExcel
{
    private static string _debugFolder = Path.GetPathRoot(Environment.SystemDirectory + Path.DirectorySeparatorChar) + "comsoltemp";
    private static string _logFile = "csextest.log";

    // Keep track of the latest string returned
    private static  unsafe char* strptr = (char*)0;

    /// <summary>
    /// Created lazily by init and never reset. Entry points other than openwrite, openread,
    /// getLastError and queryFeatureType use it without a null check, so they depend on an earlier
    /// successful open.
    /// </summary>
    private static galtedor.ExcelComm ec;

    // 0 means no resolver has been set yet
    private static int hasresolved = 0;

    // log messages with unsafe char*
    private static unsafe void log(char* str)
    {
        Debug.WriteLine(new string(str));
    }

    // log message safely with string
    private static void log(string str)
    {
        Debug.WriteLine(str);
    }

    private static void init()
    {
        Debug.WriteLine("init");
        // Without the resolver, ec stays null, and openwrite and openread report that by returning
        // 1.
        if (hasresolved == 0)
        {
            Debug.WriteLine("trying to init, but Excel was not found");
            // Failed: do not load assemblies and classes
        }
        else
        {
            // Creates the instance only once, so repeated openwrite or openread calls keep using
            // the same instance.
            if ((object)ec == null)
            {
                Debug.WriteLine("gcnew ExcelComm()...");
                ec = new galtedor.ExcelComm();
                Debug.WriteLine("gcnew ExcelComm() DONE");
            }
        }
    }

    /// <summary>
    /// Attached to AppDomain.AssemblyResolve, which the runtime raises when it can't find an
    /// assembly by itself. Any requested name containing csexcomm, such as a full name like
    /// "csexcomm, Version=...", gets csexcomm.dll from GetLocation's folder. Other names return
    /// null, leaving resolution to the runtime or other handlers.
    /// </summary>
    private static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
    {
        Debug.WriteLine("resolving");
        Debug.WriteLine(args.Name);
        if (args.RequestingAssembly != null)
        {
            Debug.WriteLine(args.RequestingAssembly.ToString());
        }

        // Load csexcomm.dll from this assembly's folder when csexcomm is requested
        if (args.Name.Contains("csexcomm"))
        {
            Debug.WriteLine("csexcomm"); 
            Assembly myAssembly;

            Debug.WriteLine("GetLocation()...");
            // When GetLocation returns "", the path below becomes just "csexcomm.dll", which is
            // relative to the process's current directory.
            string path = GetLocation();
            Debug.WriteLine("GetLocation() DONE");
            Debug.WriteLine("Path: " + path);

            myAssembly = null;
            try
            {   
                Debug.WriteLine("reading bytes...");
                var bytes = File.ReadAllBytes(path + "csexcomm.dll");
                Debug.WriteLine("reading bytes DONE");
                Debug.WriteLine("loading assembly...");
                // Loads from a byte array rather than from the path. Any read or load exception is
                // logged, and null is returned as the resolution result.
                myAssembly = Assembly.Load(bytes);
                Debug.WriteLine("loading assembly DONE");
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }

            return myAssembly;
        }

        Debug.WriteLine("unknown");
        return null;
    }

    /// <summary>
    /// Returns the directory of the loaded assembly named "csexcel", including its trailing
    /// backslash. For example, a Location of C:\app\csexcel.dll gives "C:\app\". It returns "" when
    /// no such assembly is loaded or the location has no backslash.
    /// </summary>
    private static string GetLocation()
    {
        string res;

        res = null;

        System.AppDomain myDomain = System.AppDomain.CurrentDomain;

        Debug.WriteLine(myDomain.ToString());
        Debug.WriteLine("basedir: " + myDomain.BaseDirectory);

        System.Collections.IEnumerator myEnum = myDomain.GetAssemblies().GetEnumerator();

        while (myEnum.MoveNext())
        {
            Assembly myAssembly = ((Assembly)(myEnum.Current));

            Debug.WriteLine(myAssembly.FullName);

            AssemblyName myAssemblyName = myAssembly.GetName();

            // Every loaded assembly is checked. If several are named csexcel, the last one
            // enumerated wins.
            if (myAssemblyName.Name == "csexcel")
            {
                Debug.WriteLine(myAssemblyName.Version.ToString(4));

                Debug.WriteLine(myAssembly.Location);

                res = myAssembly.Location;
                Debug.WriteLine(res);
            }
        }

        if (res == null)
        {
            return "";
        }

        Debug.WriteLine("Location: " + res);

        int idx = res.LastIndexOf('\\');
        Debug.WriteLine("idx: " + idx);
        if (idx == -1)
        {
            return "";
        }

        // The length idx+1 keeps the backslash, so the file name can be appended directly.
        string path = res.Substring(0, idx+1);

        Debug.WriteLine("path: " + path);

        return path;
    }

    /// <summary>
    /// Registry.GetValue returns the given default, null, when the key or value is missing. Excel
    /// counts as installed if any of the eight InstallRoot Path values exists, in either the
    /// Wow6432Node or the native view for 12.0, 14.0 and 15.0, or under the ClickToRun mirror for
    /// 16.0.
    /// </summary>
    private static void SetResolveHandler()
    {
        // This guard keeps the handler from being attached more than once when queryFeatureVersion
        // is called repeatedly.
        if (hasresolved == 0)
        {
            Debug.WriteLine("setting resolver");

            try
            {
                // Test if Excel 2007 (12) is installed
                log("Testing Excel 2007 (12)");
                object k32007 = Registry.GetValue("HKEY_LOCAL_MACHINE" + "\\" + "SOFTWARE\\Wow6432Node\\Microsoft\\Office\\12.0\\Excel\\InstallRoot", "Path", null);
                object k64007 = Registry.GetValue("HKEY_LOCAL_MACHINE" + "\\" + "SOFTWARE\\Microsoft\\Office\\12.0\\Excel\\InstallRoot", "Path", null);
                if ((k32007 != null) || (k64007 != null))
                {
                    log("Excel 2007 (12) found");
                }

                // Test if Excel 2010 (14) is installed
                log("Testing Excel 2010 (14)");
                object k32010 = Registry.GetValue("HKEY_LOCAL_MACHINE" + "\\" + "SOFTWARE\\Wow6432Node\\Microsoft\\Office\\14.0\\Excel\\InstallRoot", "Path", null);
                object k64010 = Registry.GetValue("HKEY_LOCAL_MACHINE" + "\\" + "SOFTWARE\\Microsoft\\Office\\14.0\\Excel\\InstallRoot", "Path", null);
                if ((k32010 != null) || (k64010 != null))
                {
                    log("Excel 2010 (14) found");
                }

                // Test if Excel 2013 (15) is installed
                log("Testing Excel 2013 (15)");
                object k32013 = Registry.GetValue("HKEY_LOCAL_MACHINE" + "\\" + "SOFTWARE\\Wow6432Node\\Microsoft\\Office\\15.0\\Excel\\InstallRoot", "Path", null);
                object k64013 = Registry.GetValue("HKEY_LOCAL_MACHINE" + "\\" + "SOFTWARE\\Microsoft\\Office\\15.0\\Excel\\InstallRoot", "Path", null);
                if ((k32013 != null) || (k64013 != null))
                {
                    log("Excel 2013 (15) found");
                }

                // Test if Excel 2016 (16) is installed
                log("Testing Excel 2016 (16)");
                object k32016 = Registry.GetValue("HKEY_LOCAL_MACHINE" + "\\" + "SOFTWARE\\Microsoft\\Office\\ClickToRun\\REGISTRY\\MACHINE\\Software\\Wow6432Node\\Microsoft\\Office\\16.0\\Excel\\InstallRoot", "Path", null);
                object k64016 = Registry.GetValue("HKEY_LOCAL_MACHINE" + "\\" + "SOFTWARE\\Microsoft\\Office\\ClickToRun\\REGISTRY\\MACHINE\\Software\\Microsoft\\Office\\16.0\\Excel\\InstallRoot", "Path", null);
                if ((k32016 != null) || (k64016 != null))
                {
                    log("Excel 2016 (16) found");
                }

                // If no Excel is found, then do not attach a resolver
                if ((k32007 == null) && (k64007 == null) &&
                    (k32010 == null) && (k64010 == null) &&
                    (k32013 == null) && (k64013 == null) &&
                    (k32016 == null) && (k64016 == null))
                {
                    log("Excel is not installed - can not resolve");
                    return;
                }

                Debug.WriteLine("AssemblyResolve...");
                AppDomain currentDomain = AppDomain.CurrentDomain;
                currentDomain.AssemblyResolve += new ResolveEventHandler(MyResolveEventHandler);
                Debug.WriteLine("AssemblyResolve DONE");

                // Set only after the handler is attached. An exception thrown earlier in the try
                // block, for example from registry access, leaves it at 0.
                hasresolved = 1;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }
        else
        {
            Debug.WriteLine("already has set resolver");
        }
    }

    // ----------
    // Entry points
    // ----------

    // Initialize and open a file for writing
    public static unsafe int openwrite(char* filename, int overwrite)
    {
        Debug.WriteLine("openwrite");
        Debug.WriteLine(new string(filename));

        init();
        if ((object)ec == null)
        {
        	return 1;
        }
        // Any nonzero overwrite value, not just 1, becomes true.
        bool o = (overwrite != 0);
        string filenameStr = new string(filename);

        return ec.openwrite(filenameStr, o);
    }

    // Set the sheet name
    public static unsafe int setsheet(char* sheet)
    {
        Debug.WriteLine("setsheet");
        Debug.WriteLine(new string(sheet));

        string sheetStr = new string(sheet);
        return ec.setsheet(sheetStr);
    }

    // Set the cell range
    public static unsafe int setcell(char* range)
    {
        Debug.WriteLine("setcell");
        Debug.WriteLine(new string(range));

        string rangeStr = new string(range);
        return ec.setcell(rangeStr);
    }

    /// <summary>
    /// Only logs its arguments and always returns 0. Nothing is passed on to ec.
    /// </summary>
    public static int setsize(int rows, int columns)
    {
        Debug.WriteLine("setsize");
        Debug.WriteLine("rows: " + rows + ". columns: " + columns);
        return 0;
    }

    // Write a char to the currently open file
    public static unsafe int writechar(char* str)
    {
        Debug.WriteLine("writechar");
        Debug.WriteLine(new string(str));

        string strStr = new string(str);
        return ec.writechar(strStr);
    }

    // Write chars to the currently open file
    public static unsafe int writechars(char* strs)
    {
        Debug.WriteLine("writechars");
        Debug.WriteLine(new string(strs));

        string strsStr = new string(strs);
        return ec.writechars(strsStr);
    }

    // Write a row of doubles to the currently open file
    public static unsafe int writedoublerow(int n, double* values)
    {
        Debug.WriteLine("writedoublerow");
        Debug.WriteLine("n: " + n);

        // Copies exactly n doubles from the native pointer, so values must point to at least n
        // elements. With n = 0 the array is empty.
        double[] valuesArr = new double[n];
        Marshal.Copy(new IntPtr(values), valuesArr, 0, n);
        return ec.writedoublerow(n, valuesArr);
    }

    // Write a block of doubles, column by column, to the currently open file
    public static unsafe int writedoublearray(int nrows, int ncols, double* values)
    {
        Debug.WriteLine("writedoublearray");
        Debug.WriteLine("rows: " + nrows + ". columns: " + ncols);

        // The element count is nrows * ncols. For example, 3 rows and 4 columns copy 12 doubles
        // from values in the order they are stored.
        double[] valuesArr = new double[nrows * ncols];
        Marshal.Copy(new IntPtr(values), valuesArr, 0, nrows * ncols);
        return ec.writedoublearray(nrows, ncols, valuesArr);
    }

    // Write a row of ints to the currently open file
    public static unsafe int writeintrow(int n, int* values)
    {
        Debug.WriteLine("writeintrow");
        Debug.WriteLine("n: " + n);

        // Copies n ints from the native pointer into a managed array before forwarding them.
        int[] valuesArr = new int[n];
        Marshal.Copy(new IntPtr(values), valuesArr, 0, n);
        return ec.writeintrow(n, valuesArr);
    }

    // Write a block of ints, column by column, to the currently open file
    public static unsafe int writeintarray(int nrows, int ncols, int* values)
    {
        Debug.WriteLine("writeintarray");
        Debug.WriteLine("rows: " + nrows + ". columns: " + ncols);

        // As with the double block, nrows * ncols ints are copied. For example, 2 by 5 copies 10.
        int[] valuesArr = new int[nrows * ncols];
        Marshal.Copy(new IntPtr(values), valuesArr, 0, nrows * ncols);
        return ec.writeintarray(nrows, ncols, valuesArr);
    }

    /// <summary>
    /// The reason of the last failure; empty when Excel was not found, as nothing was opened.
    /// The text is returned in the buffer that getrow also uses.
    /// </summary>
    public static unsafe char* getLastError()
    {
        Debug.WriteLine("getLastError");

        // When ec is null, an empty string is still placed in the shared buffer, so the caller
        // always receives a valid pointer.
        return keepString((object)ec == null ? "" : ec.getLastError());
    }

    /// <summary>
    /// The helper answers once Excel was found (see queryFeatureVersion); before that, or
    /// without Excel, every type is empty.
    /// </summary>
    public static unsafe char* queryFeatureType(char* featureName)
    {
        Debug.WriteLine("queryFeatureType");

        string feature_name = new string(featureName);
        Debug.WriteLine(feature_name);

        // init only creates ec when the resolver is already set. Otherwise it leaves ec null, and
        // "" is returned.
        init();
        return keepString((object)ec == null ? "" : ec.queryFeatureType(feature_name));
    }

    // Close the file
    public static int close()
    {
        Debug.WriteLine("close");

        // Called on ec without a null check, so an earlier openwrite or openread must have created
        // it.
        return ec.close();
    }

    // Open a file for reading
    public static unsafe int openread(char* filename)
    { 	
        Debug.WriteLine("openread");

        // Like openwrite, this depends on queryFeatureVersion having set the resolver first.
        // Otherwise ec stays null and 1 is returned.
        init();
        if ((object)ec == null)
        {
        	return 1;
        }

        string filenameStr = new string(filename);
        return ec.openread(filenameStr);
    }

    // Get number of rows
    public static int getnumrows()
    {
        Debug.WriteLine("getnumrows");

        return ec.getnumrows();
    }

    // Get number of columns
    public static int getnumcols()
    {
        Debug.WriteLine("getnumcols");

        return ec.getnumcols();
    }

    // Get row values
    public static unsafe char* getrow(int n)
    {
        Debug.WriteLine("getrow");

        // The row text comes back through keepString, so a later getrow, getLastError or
        // queryFeatureType call frees it.
        string str = ec.getrow(n);

        return keepString(str);
    }

    /// <summary>
    /// Frees the previous buffer, then copies str into new unmanaged memory as null-terminated
    /// UTF-16. The pointer returned stays valid only until the next call.
    /// </summary>
    private static unsafe char* keepString(string str)
    {
        // strptr starts at zero, so the first call has nothing to free.
        if (strptr != null)
        {
            IntPtr tempptrdel = new IntPtr(strptr);
            Marshal.FreeHGlobal(tempptrdel);
        }

        IntPtr tempptr = Marshal.StringToHGlobalUni(str);
        strptr = (char*)tempptr;

        return strptr;
    }

    // Query different features
    public static unsafe int queryFeatureVersion(char* featureName)
    {
        Debug.WriteLine("queryFeatureVersion");

        string feature_name = new string(featureName);

        Debug.WriteLine(feature_name);
        // This is the only call path that runs SetResolveHandler, so the registry probe and the
        // resolver hookup happen here whatever feature name is passed.
        SetResolveHandler();

        // Only "version" can yield 1, and only once the resolver is in place. Any other name
        // returns 0 after the probe.
        if (feature_name == "version")
        {
            if (hasresolved == 1)
            {
                return 1;
            }
            else
            {
                Debug.WriteLine("version 0");
                return 0;
            }
        }
        return 0;
    }
}
