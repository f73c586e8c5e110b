/*
 * Wraps one native CAD interface library behind a ManagedCadConnection and turns its failure
 * signals into CsException. Most calls forward straight to the managed connection. Those that
 * report failure by returning false or an empty array call ThrowError, which reads the
 * connection's last error text and details right after the failing call, so no other plug-in call
 * may run in between. Warnings are never raised here; callers fetch them with GetLastWarnings
 * after each call. The interface name is read once at construction and cached.
 */
using RallaVik;

namespace Rennetor.NativeCommunication
{
    class CadConnection
    {
        /// <summary>
        /// Created in the constructor from the library path and used by every method of this
        /// wrapper.
        /// </summary>
        private ManagedCadConnection Connection;
        private string Name;

        public CadConnection(string interfaceLibrary)
        {
            Connection = new ManagedCadConnection(interfaceLibrary);
            Name = Connection.getInterfaceName();
            // An empty name from the plug-in is stored as null, so GetName returns either null or
            // a non-empty string.
            if (Name != null && Name.Length == 0)
            {
                Name = null;
            }
        }

        public string GetName()
        {
            return Name;
        }

        public int QueryFeatureVersion(string featureName)
        {
            return Connection.queryFeatureVersion(featureName);
        }

        public string QueryFeatureType(string featureName)
        {
            return Connection.queryFeatureType(featureName);
        }

        /// <summary>
        /// The native side fills the array through the ref parameter; it is returned as the plug-in
        /// left it, with no error check.
        /// </summary>
        public string[] GetConfigurationProperties()
        {
            string[] config = null;
            Connection.getConfigurationProperties(ref config);
            return config;
        }

        public void SelectDocument(string[] doc)
        {
            if (!Connection.selectDocument(doc))
            {
                ThrowError();
            }
        }

        public string[] GetActiveDocument()
        {
            string[] doc = null;
            // The desktop flag from SystemUtil is passed through to the plug-in, and an empty
            // result array counts as failure and raises the plug-in's last error.
            Connection.getActiveDocument(SystemUtil.IsCadDesktop, ref doc);
            if (doc.Length == 0)
            {
                ThrowError();
            }
            return doc;
        }

        public void SetEquations(string[] names, string[] values)
        {
            if (!Connection.setEquations(names, values))
            {
                ThrowError();
            }
        }

        /// <summary>
        /// type selects which unit is asked for; CadOperation passes 1 for length and 2 for angle.
        /// An empty string counts as failure.
        /// </summary>
        public string GetGeomUnit(int type)
        {
            string unit = Connection.getGeomUnit(type);
            if (unit.Length == 0)
            {
                ThrowError();
            }
            return unit;
        }

        public void SetObjectTypeFilter(int objectTypeFilter)
        {
            Connection.setObjectTypeFilter(objectTypeFilter);
            // No error handling; unsupported in older versions.
        }

        public void SetAssocFlags(int assocFlags)
        {
            Connection.setAssocFlags(assocFlags);
            // No error handling; unsupported in older versions.
        }

        public bool UsesCadIdsFile()
        {
            return Connection.usesCadIdsFile();
        }

        public string[] ExportModel(string cadIdsFilePath, bool needAllBodies)
        {
            // Prepare container that can be marshalled to C++.
            string[] temp = null;

            Connection.exportModel(ref temp, cadIdsFilePath, needAllBodies);
            // An empty file list counts as failure, so a successful export always yields at least
            // one path.
            if (temp.Length == 0)
            {
                ThrowError();
            }
            return temp;
        }

        public string[][] GetParameterInfo(string[] inNames)
        {
            // Prepare containers that can be marshalled to C++.
            string[] names = null;
            string[] descriptions = null;
            string[] values = null;
            string unit = null;

            bool success = Connection.getParameterInfo(
                inNames, ref names, ref descriptions, ref values, ref unit);
            if (!success)
            {
                ThrowError();
            }
            // Packs the outputs as four rows: names, descriptions, values, then the unit. The unit
            // row holds one element, or none when the unit string is empty; e.g. unit "mm" gives a
            // fourth row {"mm"}.
            return new string[][] {
	       names,
		   descriptions,
		   values,
		   unit.Length > 0 ? new string[] { unit } : new string[]{},
        	};
        }

        public string GetLastError()
        {
            return Connection.getLastError();
        }

        public string[] GetLastWarnings()
        {
            string[] warnings = null;
            Connection.getLastWarnings(ref warnings);
            return warnings;
        }

        /// <summary>
        /// When the plug-in gives no message, a fixed unknown-error text is thrown without details.
        /// Otherwise each detail string is attached as a parameter pair named Detail, in the
        /// plug-in's order. The method always throws, so callers need no return path after it.
        /// </summary>
        private void ThrowError()
        {
            string errorMessage = Connection.getLastError();
            if (errorMessage == null || errorMessage.Length == 0)
            {
                throw new CsException("An_unknown_error_occurred_in_the_CAD_interface_plug-in");
            }

            CsException ex = new CsException(errorMessage);
            string[] detail = null;
            Connection.getLastErrorDetails(ref detail);
            for (int i = 0; i < detail.Length; i++)
            {
                ex.AddParameterPair("Detail", detail[i]);
            }
            throw ex;
        }

        public void Terminate()
        {
            Connection.terminate();
        }
        /// <summary>
        /// Unlike SaveModel, Close and Quit, a false result here raises the plug-in's error instead
        /// of being returned.
        /// </summary>
        public void OpenModel(string path)
        {
            if (!Connection.openModel(path))
                ThrowError();
        }
        public bool SaveModel(string path)
        {
            return Connection.saveModel(path);
        }
        public bool Close()
        {
            return Connection.close();
        }
        public bool Quit()
        {
            return Connection.quit();
        }
        /// <summary>
        /// No error check here; CadOperation reads any warnings from this call right afterwards.
        /// </summary>
        public void SetTempDir(string tempDir)
        {
            Connection.setTempDir(tempDir);
        }
    }
}
