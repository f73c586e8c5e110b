using System;
using System.Collections.Generic;
using VelteLix;
using FenteVo;
using Model = FenteVo.Model;
using Util;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Net.Sockets;
using Rennetor.LiveLink.Excel.Core;

namespace RalriTro
{
    /// <summary>
    /// The GUID and dual interface type set the COM contract for Excel clients; changing either, or
    /// reordering members, breaks existing callers.
    /// </summary>
    [Guid("D3D6E780-8D31-4710-A6AB-A983EA319048")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    /// <summary>
    /// IRallaVik of RalriTro library, the access point of COM into RENNETOR API.<br/>
    /// Mirror class - see <see cref="RallaVik"/> for more details
    /// </summary>
    public interface IRallaVik
    {
        /// <summary>
        /// isGraphicsServer() - see <see cref="RallaVik.isGraphicsServer()"/><br/>
        /// Determine the type of a RENNETOR Server being run from COM, specifically this determines whether or not a RENNETOR MPH server
        /// has graphics with it.
        /// </summary>
        /// <returns>true if the server has graphics, and false if it doesn't</returns>
        bool isGraphicsServer();
        /// <summary>
        /// StartRennetorServer(bool usegraphics) - see <see cref="RallaVik.StartRennetorServer(bool)"/><br/>
        /// Construct the RENNETOR API.
        /// </summary>
        /// <param name="usegraphics">whether to start the Java server with graphics</param>
        /// <returns>true if successful and false if an error occurred</returns>
        bool StartRennetorServer(bool usegraphics);
        /// <summary>
        /// ProcessName - see <see cref="RallaVik.ProcessName"/><br/>
        /// Report the Process name of the .NET/COM call.
        /// </summary>
        /// <returns>string containing the process name</returns>
        string get_ProcessName();
        /// <summary>
        /// AssemblyFullName - see <see cref="RallaVik.AssemblyFullName"/><br/>
        /// Provides a string containing the full assembly name.
        /// </summary>
        /// <returns>a string containing the name of the .NET assembly</returns>
        string get_AssemblyFullName();
        /// <summary>
        /// DebugWriteLine - see <see cref="RallaVik.DebugWriteLine(string)"/><br/>
        /// Display the specified message onto the debug listener
        /// </summary>
        /// <param name="message">the message to display</param>
        void DebugWriteLine(string message);
        /// <summary>
        /// TimeOutHandler - see <see cref="RallaVik.TimeOutHandler(bool)"/><br/>
        /// Enable Timeout handlers that close down if there is inactivity over the specified amount of time.
        /// </summary>
        /// <param name="on">whether or not to use the Timeout handler</param>
        void TimeOutHandler(bool on);
        /// <summary>
        /// ConvertToDoubleMatrix(o2) - see <see cref="RallaVik.ConvertToDoubleMatrix(object, bool)"/><br/>
        /// Convert a COM object/Input (or marshalled type) to a two-dimensional (C arrangement) double array
        /// </summary>
        /// <param name="o">the input</param>
        /// <param name="transpose">a boolean stating whether or not to transpose the results (default: false)</param>
        /// <returns>a double array which was converted from the input</returns>
        double[,] ConvertToDoubleMatrix(object o, bool transpose);
        /// <summary>
        /// ConvertToDoubleMatrixDecimal(o,transpose,dec) - see <see cref="RallaVik.ConvertToDoubleMatrixDecimal(object,bool,string)"/><br/>
        /// Convert a COM object/Input (or marshalled type) to a two-dimensional (C arrangement) double array with a specified decimal separator
        /// </summary>
        /// <param name="o">the input</param>
        /// <param name="transpose">a boolean stating whether or not to transpose the result (default: false)</param>
        /// <param name="dec">the decimal separator for the numbers</param>
        /// <returns>a double array which was converted from the input</returns>
        double[,] ConvertToDoubleMatrixDecimal(object o, bool transpose, string dec);
        /// <summary>
        /// ConvertToDoubleVector(o) - see <see cref="RallaVik.ConvertToDoubleVector(object)"/><br/>
        /// Convert a COM object/Input (or marshalled type) to a double array
        /// </summary>
        /// <param name="o">the input</param>
        /// <returns>a double array which was converted from the input</returns>
        double[] ConvertToDoubleVector(object o);
        /// <summary>
        /// Version - see <see cref="RallaVik.Version"/><br/>
        /// Report the Version from the .NET API
        /// </summary>
        /// <returns>string containing the RENNETOR .NET API version</returns>
        string get_Version();
        /// <summary>
        /// port - see <see cref="RallaVik.port"/><br/>
        /// Report the port number of the connected RENNETOR server
        /// </summary>
        /// <returns>int containing the port number</returns>
        int get_port();
        /// <summary>
        /// errormessage - see <see cref="RallaVik.errormessage"/><br/>
        /// Report the errormessage received from the connected RENNETOR server
        /// </summary>
        /// <returns>string containing the error message</returns>
        string get_errormessage();
    }

    /// <summary>
    /// This interface also has a fixed GUID, so members must keep their order and signatures for
    /// COM clients already built against it.
    /// </summary>
    [Guid("277209F5-600D-4ABA-A09D-ADE5D8BF7A97")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    /// <summary>
    /// IModelUtil of RalriTro library, the access point of COM into RENNETOR API.<br/>
    /// Mirror class - see <see cref="ModelUtil"/> for more details
    /// </summary>
    public interface IModelUtil
    {
        /// <summary>
        /// Load(tag,filename) - see <see cref="ModelUtil.Load(string,string)"/><br/>
        /// Load an existing RENNETOR file
        /// </summary>
        /// <param name="tag">user-specified tag</param>
        /// <param name="filename">name of the file to read - in the directory where the Platform is being run from</param>
        /// <returns>a COM-visible Model object</returns>
        Model Load(string tag, string filename);
        /// <summary>
        /// Create(tag) - see <see cref="ModelUtil.Create(string)"/> or <see cref="ModelUtil.CreateUnique(string)"/><br/>
        /// Create a new RENNETOR model object visible to COM
        /// </summary>
        /// <param name="tag">(optional) string providing a unique tag to provide to this model for access or null to create one</param>
        /// <returns>a COM-visible Model object</returns>
        Model Create(string tag);
        /// <summary>
        /// CreateUnique(tag) - see <see cref="ModelUtil.CreateUnique(string)"/><br/>
        /// Create a new RENNETOR model object visible to COM using specified prefix
        /// </summary>
        /// <param name="tag">string providing unique part of the model for access</param>
        /// <returns>a COM-visible Model object</returns>
        Model CreateUnique(string tag);

        /// <summary>
        /// Model(tag) - see <see cref="ModelUtil.Model(string)"/><br/>
        /// Retrieve a RENNETOR model object visible to COM using specified tag
        /// </summary>
        /// <param name="tag">string providing a unique tag to reference this model</param>
        /// <returns>a COM-visible Model object</returns>
        Model Model(string tag);

        /// <summary>
        /// Remove(tag) - see <see cref="ModelUtil.Remove(string)"/><br/>
        /// Remove a Model object from the API tables
        /// </summary>
        /// <param name="tag">string which was used to create/load the model object</param>
        void Remove(string tag);

        /// <summary>
        /// Connect(o1,o2,o3,o4) - see <see cref="ModelUtil.Connect(object,object,object,object)"/><br/>
        /// Connect to a running RENNETOR server.
        /// </summary>
        /// <param name="o1">the host to connect to (optional) (default: local host)</param>
        /// <param name="o2">the port to connect to (optional) (default: 2036)</param>
        /// <param name="o3">the user name (optional) (default: user name of who is running this program)</param>
        /// <param name="o4">the password (optional) (default: "")</param>
        void Connect([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);

        /// <summary>
        /// Disconnect() - see <see cref="ModelUtil.Disconnect()"/><br/>
        /// Disconnect from a RENNETOR server
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Tags() - see <see cref="ModelUtil.Tags"/><br/>
        /// Gather a list of all the current tags being used by RENNETOR API
        /// </summary>
        /// <returns>array of strings containing all tags</returns>
        string[] Tags();

        /// <summary>
        /// UniqueTag(prefix) - see <see cref="ModelUtil.UniqueTag(string)"/><br/>
        /// Given a prefix, determine a unique tag to use with the RENNETOR Server
        /// </summary>
        /// <param name="prefix">the prefix string to use to create a unique tag</param>
        string UniqueTag(string prefix);
        /// <summary>
        /// CloseWindows() - see <see cref="ModelUtil.CloseWindows()"/><br/>
        /// Close all windows on the server
        /// </summary>
        void CloseWindows();
        /// <summary>
        /// This member has no documentation, so its behaviour is defined only by the ModelUtil
        /// implementation.
        /// </summary>
        void CloseWindow(string tag);
        /// <summary>
        /// Clear() - see <see cref="ModelUtil.Clear"/><br/>
        /// Clear the server of all Models and API tables
        /// </summary>
        void Clear();
        /// <summary>
        /// ShowProgress(progress) - see <see cref="ModelUtil.ShowProgress(bool)"/><br/>
        /// Set whether or not to display progress
        /// </summary>
        /// <param name="progress">a boolean specifying whether or not to display progress</param>
        /// <returns>the old value of progress</returns>
        bool ShowProgress(bool progress);
        /// <summary>
        /// ShowProgressFilename(filename) - see <see cref="ModelUtil.ShowProgressFilename(string)"/><br/>
        /// Set whether or not to display progress
        /// </summary>
        /// <param name="filename">string - name of the file to write</param>
        void ShowProgressFilename(string filename);
        /// <summary>
        /// DefaultGeometryKernel() - see <see cref="ModelUtil.DefaultGeometryKernel()"/><br/>
        /// Get the default Geometry Kernel
        /// </summary>
        /// <returns>default geometry kernel</returns>
        string get_DefaultGeometryKernel();

        /// <summary>
        /// getOpenGeoKernel - see <see cref="ModelUtil.getOpenGeoKernel()"/><br/>
        /// Query about openGeometryKernel value
        /// </summary>
        /// <returns>true if openGeometryKernel preference true or client has GeomBasic license</returns>
        string get_OpenGeometryKernel();

        /// <summary>
        /// getPreference(pref) - see <see cref="ModelUtil.getPreference(string)"/><br/>
        /// Get a preference value within RENNETOR and return as a string
        /// </summary>
        /// <param name="prefname">the name of the preference</param>
        /// <returns>the value of the preference as a string</returns>
        string get_Preference(string prefName);

        /// <summary>
        /// Get a list of preferences
        /// </summary>
        /// <returns></returns>
        string ListPreferecences();

        /// <summary>
        /// Load preferences from server to client
        /// </summary>
        void loadPreferences();

        /// <summary>
        /// Save client preferences onto server
        /// </summary>
        void savePreferences();

        /// <summary>
        /// server display message
        /// </summary>
        void serverDisplay(string message);

        /// <summary>
        /// server log message
        /// </summary>
        void serverLog(string message);
    }
} // end of namespace RalriTro
