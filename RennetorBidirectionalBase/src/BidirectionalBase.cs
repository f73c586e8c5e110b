/*
 * Exposes a CAD program's model operations as a service over WCF named pipes. The interface is the
 * contract. The abstract class implements the error, warning and temp-directory calls and leaves
 * all CAD-specific work to subclasses. Subclasses store error and warning text in the shared
 * fields, and clients read it back through the getters. StartBidirectionalService hosts this
 * object as the single service instance. GetTempFileName builds paired file names inside the
 * directory given to setTempDir.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace Rennetor.Bidirectional.Base {
    /// <summary>
    /// Clients must use the same XML namespace, or their messages will not match these operations.
    /// </summary>
    [ServiceContract (Namespace = "http://com.rennetor.bidirectional")]
    public interface IBidirectionalService {
        [OperationContract ()]
        int setEquations(int nEquations, string[] names, string[] values);
        
        [OperationContract ()]
        List<string> exportModel2(string assocFileName);
        
        [OperationContract ()]
        List<string> exportModel3(string cadIdsFile, int needAllBodies);

        [OperationContract ()]
        string getGeomUnit(int type);

        [OperationContract ()]
        string getLastError();
        
        [OperationContract ()]
        string getLastErrorDetails();
        
        [OperationContract ()]
        string getLastWarnings();
        
        /// <summary>
        /// As a ref parameter in a WCF operation, the warning text set by the implementation
        /// travels back to the client with the returned list.
        /// </summary>
        [OperationContract ()]
        List<string> getParameterInfo(string[] inNames, ref string warning);
        
        [OperationContract ()]
        void setAssocFlags(int assocFlags);
        
        [OperationContract ()]
        void setObjectTypeFilter(int objectTypeFilterFlag);

        [OperationContract ()]
        int selectDocument(int arrayLength, string[] document);
        
        [OperationContract ()]
        string getActiveDocument(int oneWindow);
        
        [OperationContract ()]
        int setTempDir(string tempDir);
        
        [OperationContract ()]
        string queryFeatureType(string featStr);
        
        [OperationContract ()]
        int openModel(string model);
        
        [OperationContract ()]
        int saveModel(string filename);
        
        [OperationContract ()]
        int close();
        
        [OperationContract ()]
        void quit();
    }

    /// <summary>
    /// The one object handed to ServiceHost serves every call, and only one call runs at a time.
    /// That is why the fields below can act as plain shared state between calls.
    /// </summary>
    [ServiceBehavior (InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public abstract class BidirectionalBase : IBidirectionalService {

        /// <summary>
        /// Resolves to the root of the system drive plus "RennetorTemp". For example, a system
        /// directory of C:\Windows\System32 gives C:\RennetorTemp.
        /// </summary>
        protected string debugFolder = Path.GetPathRoot(Environment.SystemDirectory + Path.DirectorySeparatorChar) + "RennetorTemp";

        /// <summary>
        /// Only subclasses write these, and nothing here clears them, so a getter may return text
        /// left over from an earlier call.
        /// </summary>
        protected string _lastError = String.Empty;
        protected string _lastErrorDetails = String.Empty;
        protected string _lastWarnings = String.Empty;

        protected string _tempDir = String.Empty;
        private ServiceHost _bidirServiceHost;

        public abstract int setEquations(int nEquations, string[] names, string[] values);

        public abstract List<string> exportModel2(string assocFileName);

        public abstract List<string> exportModel3(string cadIdsFile, int needAllBodies);

        public abstract List<string> getParameterInfo(string[] inNames, ref string warning);

        public abstract void setAssocFlags(int assocFlags);

        public abstract void setObjectTypeFilter(int objectTypeFilterFlag);

        public abstract int selectDocument(int arrayLength, string[] document);

        public abstract string getActiveDocument(int oneWindow);
        
        public abstract string getGeomUnit(int type);

        public abstract string queryFeatureType(string featStr);

        public abstract int openModel(string model);

        public abstract int saveModel(string filename);

        public abstract int close();

        public abstract void quit();

        /// <summary>
        /// Stores the path as given, without checking it, and always reports success with 1.
        /// </summary>
        public int setTempDir(string tempDir) {
            _tempDir = tempDir;
            return 1;
        }

        public string getLastError() {
            return _lastError;
        }
        public string getLastErrorDetails() {
            return _lastErrorDetails;
        }
        public string getLastWarnings() {
            return _lastWarnings;
        }

        /// <summary>
        /// The flag starts false, so names built before ResetTempFileGeneration is first called
        /// have an empty base. They then look like dir\0.ext, dir\1.ext and so on.
        /// </summary>
        private bool resetTempFileGeneration = false;
        string baseTempFileName = "";
        int tempFileNamePostFix = 0;

        protected void ResetTempFileGeneration() {
            resetTempFileGeneration = true;
        }

        /// <summary>
        /// Both returned names share one stem and differ only in extension. After a reset the stem
        /// is a yyyyMMdd_HHmmssfff_ timestamp plus a counter from 0. Two calls therefore give
        /// &lt;stamp&gt;0.geo with &lt;stamp&gt;0.txt, then &lt;stamp&gt;1.geo with
        /// &lt;stamp&gt;1.txt.
        /// </summary>
        public void GetTempFileName(string tempGeomFileExtension, out string tempGeomFileName, string tempTxtFileExtension, out string tempTxtFileName) {
            // If setTempDir was never called, _tempDir is empty and the names start at "\", the
            // root of the current drive.
            string directory = _tempDir + "\\";
            if(resetTempFileGeneration) {
                DateTime now = DateTime.Now;
                baseTempFileName = String.Format("{0}{1:D2}{2:D2}_{3:D2}{4:D2}{5:D2}{6:D3}_", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond);
                tempFileNamePostFix = 0;
                resetTempFileGeneration = false;
            }
            tempGeomFileName = String.Format("{0}{1}{2}{3}", directory, baseTempFileName, tempFileNamePostFix, tempGeomFileExtension);
            tempTxtFileName = String.Format("{0}{1}{2}{3}", directory, baseTempFileName, tempFileNamePostFix, tempTxtFileExtension);
            ++tempFileNamePostFix;
        }

        /// <summary>
        /// Does nothing unless the debug folder already exists, and silently skips files that are
        /// missing. The substring keeps the leading backslash of the file name, so it joins
        /// straight onto the folder path. Existing copies are overwritten.
        /// </summary>
        protected void CopyToDebugDir(List<string> filesToCopy) {
            if (Directory.Exists(debugFolder)) {
                foreach(string file in filesToCopy) {
                    if(File.Exists(file))
                        File.Copy(file, String.Format("{0}{1}", debugFolder, file.Substring(file.LastIndexOf("\\"))), true);
                }
            }
        }

        public void StartBidirectionalService(string baseAddress, string endpointRelAddress, bool exposeMetadata) {
            _bidirServiceHost = new ServiceHost(this, new Uri(baseAddress));
            // WCF named pipes do not run under Mono: there the service is built but not opened,
            // and its operations are called on this object directly.
            if (Type.GetType("Mono.Runtime") == null) {
                OpenServiceHost(endpointRelAddress, exposeMetadata);
            }
        }

        private void OpenServiceHost(string endpointRelAddress, bool exposeMetadata) {
            try {
                // Metadata is published through a mex endpoint over a named pipe, with HTTP GET
                // turned off.
                if (exposeMetadata) {
                    System.ServiceModel.Description.ServiceMetadataBehavior metaBehavior = _bidirServiceHost.Description.Behaviors.Find<System.ServiceModel.Description.ServiceMetadataBehavior>();
                    if (metaBehavior == null) {
                        metaBehavior = new System.ServiceModel.Description.ServiceMetadataBehavior();
                    }
                    metaBehavior.HttpGetEnabled = false;
                    metaBehavior.MetadataExporter.PolicyVersion = System.ServiceModel.Description.PolicyVersion.Policy15;
                    _bidirServiceHost.Description.Behaviors.Add(metaBehavior);
                    _bidirServiceHost.AddServiceEndpoint(ServiceMetadataBehavior.MexContractName, MetadataExchangeBindings.CreateMexNamedPipeBinding(), "mex");
                }
                // The pipe has no transport security. Calls and idle sessions may last up to 45
                // minutes before the binding times out.
                NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
                binding.ReceiveTimeout = new TimeSpan(0, 45, 0);
                binding.SendTimeout = new TimeSpan(0, 45, 0);
                _bidirServiceHost.AddServiceEndpoint(typeof(IBidirectionalService), binding, endpointRelAddress);
                _bidirServiceHost.Open();
            }
            catch (Exception ex) {
                // Opening failures, such as the pipe address already being taken, are shown to the
                // user and not rethrown. The host then stays unopened.
                MessageBox.Show(ex.Message + "Rennetor will NOT be able to run the LiveLink with this instance of the CAD-program. This is probably because an instance of the same CAD-program is already running");
            }
        }

        /// <summary>
        /// Must come after StartBidirectionalService, because the host is only created there.
        /// </summary>
        public void CloseServiceHost() {
            _bidirServiceHost.Close();
        }

        /// <summary>
        /// Not part of the service contract, so it is only callable in-process.
        /// </summary>
        public string getDebugFolder() {
            return debugFolder;
        }
    }
}
