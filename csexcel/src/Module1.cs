/*
 * Forwards each call with its arguments unchanged to the matching CsExcel method and returns that
 * method's result, and adds helpers that move UTF-16 strings between managed strings and unmanaged
 * global-heap memory. A char* made by dotnetstring stays on that heap until memfree releases it or
 * it is passed back to dotnetstring as the buffer to replace.
 */
using System;
using System.Runtime.InteropServices;

unsafe class Module1
{
    internal static unsafe int openwrite(char* filename, int overwrite)
    {
        return CsExcel.openwrite(filename, overwrite);
    }

    internal static unsafe int setsheet(char* sheet)
    {
        return CsExcel.setsheet(sheet);
    }

    internal static unsafe int setcell(char* range)
    {
        return CsExcel.setcell(range);
    }

    internal static int setsize(int rows, int columns)
    {
        return CsExcel.setsize(rows, columns);
    }

    internal static unsafe int writechar(char* str)
    {
        return CsExcel.writechar(str);
    }

    internal static unsafe int writechars(char* strs)
    {
        return CsExcel.writechars(strs);
    }

    internal static unsafe int writedoublerow(int n, double *values)
    {
        return CsExcel.writedoublerow(n, values);
    }

    internal static unsafe int writedoublearray(int nrows, int ncols, double *values)
    {
        return CsExcel.writedoublearray(nrows, ncols, values);
    }

    internal static unsafe int writeintrow(int n, int *values)
    {
        return CsExcel.writeintrow(n, values);
    }

    internal static unsafe int writeintarray(int nrows, int ncols, int *values)
    {
        return CsExcel.writeintarray(nrows, ncols, values);
    }

    internal static int close()
    {
        return CsExcel.close();
    }

    internal static unsafe int openread(char *filename)
    {
        return CsExcel.openread(filename);
    }

    internal static int getnumrows()
    {
        return CsExcel.getnumrows();
    }

    internal static int getnumcols()
    {
        return CsExcel.getnumcols();
    }

    internal static unsafe char* getrow(int n)
    {
        return CsExcel.getrow(n);
    }

    internal static unsafe char* getLastError()
    {
        return CsExcel.getLastError();
    }

    internal static unsafe int queryFeatureVersion(char* featureName)
    {
        return CsExcel.queryFeatureVersion(featureName);
    }

    internal static unsafe char* queryFeatureType(char* featureName)
    {
        return CsExcel.queryFeatureType(featureName);
    }

    /// <summary>
    /// Null is skipped, so an unfilled pointer may be passed. Any other value must come from
    /// Marshal's global allocation, such as a dotnetstring result, and must not be freed twice.
    /// </summary>
    internal static unsafe void memfree(char* memPtr)
    {
        if (memPtr != null)
        {
            IntPtr tmpPtr = new IntPtr(memPtr);
            Marshal.FreeHGlobal(tmpPtr);
        }
    }

    /// <summary>
    /// Frees the old buffer before allocating so one pointer variable can be reused: p =
    /// dotnetstring(s, p) releases the previous copy and returns a new null-terminated UTF-16 copy
    /// of s.
    /// </summary>
    internal static unsafe char* dotnetstring(string inString, char* memPtr)
    {
        if (memPtr != null)
        {
            IntPtr tmpPtr = new IntPtr(memPtr);
            Marshal.FreeHGlobal(tmpPtr);
        }
        return (char*)(void*)(IntPtr)Marshal.StringToHGlobalUni(inString);
        
    }

    /// <summary>
    /// Copies characters up to the first null terminator into a new managed string. The caller
    /// still owns the native buffer and must release it.
    /// </summary>
    internal static unsafe string nativetomanaged(char* inString)
    {
        return new string(inString) ;
    }
}
