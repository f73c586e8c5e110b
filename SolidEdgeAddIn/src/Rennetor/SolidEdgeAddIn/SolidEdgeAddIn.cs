/*
 * Lets Solid Edge load the RENNETOR add-in through COM: the registration functions write and
 * delete its registry entries, and OnConnection builds the runtime objects. On connection it
 * starts a bidirectional pipe service and creates a parameter handler, which it shares with the
 * ribbon UI and with that service. It then publishes this object as the add-in's Object. An
 * AssemblyResolve hook serves Util and Communication from the RENNETOR folder, and OnDisconnection
 * stops the service and releases the COM references.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using System.Diagnostics;

using Rennetor.SolidEdgeAddIn.Common;
using Rennetor.SolidEdgeAddIn.CADParameters;
using Rennetor.CadInterface.CADParameters;
using SolidEdgeAddIn.UI;

using SolidEdgeFramework;
using SolidEdgeFrameworkSupport;

using Rennetor.SolidEdgeAddIn.Selections;
using Microsoft.Win32;
using SolidEdgeAddIn;

namespace Rennetor.SolidEdgeAddIn {
	[ComVisible(true), Guid("39FCCC36-EC72-4EC7-A02E-FEDC451C7FD2"), ProgId("Rennetor.SolidEdgeAddIn")]
    public class SolidEdgeAddIn : ISolidEdgeAddIn, IParameterVersionHandler {

        /// <summary>
        /// Assigned only in OnConnection, so both are null before it runs or if it fails before
        /// reaching them.
        /// </summary>
        public global::SolidEdgeAddIn.UI.RibbonUI _RibbonUI { get; private set; }
        public SEParameterHandler _ParameterHandler { get; private set; }

        const string CATID_SolidEdgeAddIn = "{26B1D2D1-2B03-11d2-B589-080036E8B802}";
        const string CATID_SEApplication = "{26618394-09D6-11d1-BA07-080036230602}";
        const string CATID_SEPart = "{26618396-09D6-11d1-BA07-080036230602}";
        const string CATID_SEAssembly = "{26618395-09D6-11d1-BA07-080036230602}";

        /// <summary>
        /// Kept from OnConnection until OnDisconnection releases it and sets it to null.
        /// </summary>
        private AddIn _Addin;
        private SolidEdgeFramework.Application _Application;

        private BidirectionalHandler _BidirectionalHandler;

        /// <summary>
        /// The resolver is attached before OnConnection runs, so later loads of Util or
        /// Communication can already be resolved.
        /// </summary>
        public SolidEdgeAddIn()
        {
            // If the Util.Dll was not loaded in Solid Edge application folder, we need to subscribe the Loading event.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        /// <summary>
        /// Returns null, leaving the request unresolved here, for any assembly other than Util and
        /// Communication.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            var assemblyName = new AssemblyName(args.Name);
            var assemblyFileName = assemblyName.Name;
            if (assemblyFileName == "Util" || assemblyFileName == "Communication")
            {
                Trace.WriteLine("Requesting: " + args.Name);
                try
                {
                    // The token line below cuts the full name from "PublicKeyToken" onward and
                    // strips that prefix, so "Util, Version=…, PublicKeyToken=abc" yields "abc". A
                    // name without a token makes IndexOf return -1, Remove throws, and the catch
                    // logs the error before null is returned.
                    var requestedAssemblyName = new AssemblyName(args.Name);
                    var currentAssemblyName = Assembly.GetExecutingAssembly().GetName();
                    // We bypass the comparison Culture and ContentType
                    var requestedPublicKeyToken = requestedAssemblyName.FullName.Remove(0, requestedAssemblyName.FullName.IndexOf("PublicKeyToken")).Trim().Replace("PublicKeyToken=", "");
                    // Only a request with this add-in assembly's own version and the expected
                    // token is served.
                    if (requestedAssemblyName.Version != currentAssemblyName.Version || requestedPublicKeyToken != "4a6a0623eb377241")
                    {
                        return null;
                    }
                    // For example, a request for Util maps to bin\win64\Util.dll under the
                    // RENNETOR root that BidirectionalHandler returns.
                    var fullAssemblyPath = Path.Combine(BidirectionalHandler.GetRENNETORRoot().FullName, "bin\\win64\\" + assemblyFileName + ".dll");
                    Trace.WriteLine(string.Format("{0} is loaded from {1}", assemblyFileName, fullAssemblyPath));
                    return Assembly.UnsafeLoadFrom(fullAssemblyPath);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }

            return null;
        }


		/// <summary>
		/// The bidirectional service is started before it is given the parameter handler. Any
		/// exception skips the remaining steps and is written to a file by DebugMsgOutputer.
		/// </summary>
		public void OnConnection(object Application, SolidEdgeFramework.SeConnectMode ConnectMode, SolidEdgeFramework.AddIn AddInInstance) {
			try {
				this._Addin = AddInInstance;
				this._Application = ((SolidEdgeFramework.Application)(Application));

				this._BidirectionalHandler = new BidirectionalHandler(this._Application);
				this._BidirectionalHandler.StartBidirectionalService("net.pipe://pipe/com.rennetor.bidirectional.llse.52a", "llse", false);

                this._ParameterHandler = new SEParameterHandler(this._Application);
                this._RibbonUI = new global::SolidEdgeAddIn.UI.RibbonUI(this._Application, this._Addin, _ParameterHandler);
                this._BidirectionalHandler.ParameterHandler = this._ParameterHandler;

                this._Addin.Object = this;
				AddInInstance.GuiVersion = 2;
            }
			catch (System.Exception e) {
				DebugMsgOutputer.writeExceptionToFile(e, true);
			}
		}
		public void OnConnectToEnvironment(string EnvCatID, object pEnvironmentDispatch, bool bFirstTime) {

		}
		/// <summary>
		/// A failure to close the service is ignored, which also covers a handler left null by a
		/// failed OnConnection. The released fields are set to null, so a later Dispose skips them.
		/// </summary>
		public void OnDisconnection(SolidEdgeFramework.SeDisconnectMode DisconnectMode) {
            try {            
                _BidirectionalHandler.CloseServiceHost();
            } catch (Exception) {
            };
			if ( (this._Addin != null) ) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(this._Addin);
				this._Addin = null;
			}
			
			if ( (this._Application != null) ) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(this._Application);
				this._Application = null;
			}
		}
	
		/// <summary>
		/// Creates HKCR\CLSID\{guid} with AutoConnect set to 1, display strings, and subkeys for
		/// the add-in category and the application, part and assembly environments. Errors are
		/// ignored, and the finally block closes whichever keys were opened.
		/// </summary>
		[System.Runtime.InteropServices.ComRegisterFunction()]
		static void RegisterFunction(System.Type t) {
			RegistryKey Key = null;
			RegistryKey myKey = null;
			try {
				Key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(("CLSID\\{" + (t.GUID + "}")));
				if ( (Key != null) ) {
					Key.SetValue("AutoConnect", 1);
					Key.SetValue("409", "LiveLink for RENNETOR (5.2a)");
					myKey = Key.CreateSubKey("Summary");
					myKey.SetValue("409", "LiveLink for RENNETOR (5.2a)");
					Key.CreateSubKey("Implemented Categories\\" + (CATID_SolidEdgeAddIn));
					Key.CreateSubKey("Environment Categories\\" + (CATID_SEApplication));
					Key.CreateSubKey("Environment Categories\\" + (CATID_SEPart));
					Key.CreateSubKey("Environment Categories\\" + (CATID_SEAssembly));
				}
			}
			catch (Exception){
            }
			finally {
				if ( (Key != null) ) {
					Key.Close();
				}
			
				if ( (myKey != null) ) {
					myKey.Close();
				}
			}
		}
	
		/// <summary>
		/// Deletes the whole key tree that RegisterFunction wrote. Errors, such as a missing key,
		/// are ignored.
		/// </summary>
		[System.Runtime.InteropServices.ComUnregisterFunction()]
		static void UnregisterFunction(System.Type t) {
			try {
				Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(("CLSID\\{" + (t.GUID + "}")));
			}
			catch (Exception) {
            }
		}
		
		bool disposed = false;
		
		/// <summary>
		/// Uses FinalReleaseComObject, which drops every wrapper reference at once, and leaves the
		/// fields set. After OnDisconnection the fields are already null and are skipped.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (!(this.disposed)) {
				if (disposing) {
					//Cleanup managed resources
					if ( (this._Addin != null) ) {
						System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._Addin);
					}
					
					if ( (this._Application != null) ) {
						System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._Application);
					}
				}
		
				this.disposed = true;
			}
		}

        /// <summary>
        /// Both methods only forward to _ParameterHandler, which is null until OnConnection creates
        /// it, so calling them earlier throws NullReferenceException.
        /// </summary>
        public void SetActiveParameterListHandler(object activeParameterListHandler)
        {
            _ParameterHandler.SetActiveParameterListHandler(activeParameterListHandler);
        }

        public object GetParameterListHandler()
        {
            return _ParameterHandler.GetParameterListHandler();
        }
	}
}
