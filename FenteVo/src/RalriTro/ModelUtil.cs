using System;
using System.Runtime.InteropServices;
using VelteLix.Util;
using FenteVo;
using ModelUtil_Base = VelteLix.Util.ModelUtil;

namespace RalriTro
{
    [ClassInterface(ClassInterfaceType.None), ProgId("ralritro.modelutil.53"),Guid("65203F97-C02B-4ED4-A590-1D870A565275")]
    [ComVisible(true)]	
    public class ModelUtil : IModelUtil
    {

        public ModelUtil()
        {
            // Adds one more resolver handler per instance, like RallaVik does.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Utils.CurrentDomain_AssemblyResolve);
        }

        /// <summary>
        /// Registers the class with the COM module 
        /// </summary>
        /// <param name="registrationLogic">the path to the registry key of the CLSID subkey of the current assembly</param>
        [ComRegisterFunction]
        public static void ModelUtilRegisterServer(string registrationLogic)
        {
            string ProgIDVersionInd = "ralritro.modelutil";
            Utils.AddVersionIndependentProgID(registrationLogic, ProgIDVersionInd);
            // The version is taken from the last segment of the registry key path.
            Utils.UpdateHighestVersionIndependentProgID(true, ProgIDVersionInd, registrationLogic.Substring(registrationLogic.LastIndexOf("\\") + 1));
            // add trace information
            System.Diagnostics.Trace.WriteLine("Registration of ModelUtil");
        }

        /// <summary>
        /// Unregisters the class from the COM module 
        /// </summary>
        /// <param name="registrationLogic">the path to the registry key of the CLSID subkey of the current assembly</param>
        [ComUnregisterFunction]
        public static void ModelUtilUnRegisterServer(string registrationLogic)
        {			
            string ProgIDVersionInd = "ralritro.modelutil";
            // Deleting the bare key first means the update call below returns early. The versioned
            // key is therefore not removed there.
            Utils.RemoveVersionIndependentProgID(registrationLogic, ProgIDVersionInd);
            Utils.UpdateHighestVersionIndependentProgID(false, ProgIDVersionInd, registrationLogic.Substring(registrationLogic.LastIndexOf("\\") + 1));
            // add trace information
            System.Diagnostics.Trace.WriteLine("Un-registration of ModelUtil");
        }

#region ModelUtil_Impl

		//********************************************************************
		// Window close
		//********************************************************************
		/**
		 * Close all windows.
		 */
		public void CloseWindows()
		{
            ModelUtil_Base.closeWindows();
		}
		/**
		 * Close the given window.
		 */
		public void CloseWindow( string tag)
		{
            ModelUtil_Base.closeWindow(tag);
		}

		//********************************************************************
		// Remove all models and exprs
		//********************************************************************
		/**
		 * Clear all exprs and models.
		 * Also close all windows
		 */
		public void Clear()
		{
			ModelUtil_Base.clear();
		}

		
		//********************************************************************
		// Model Functions.
		//********************************************************************


        /// <summary>
        /// Load a model and store it in the ModelUtil hierarchie
        /// </summary>
        /// <param name="tag">a tag for the model. This is the tag that is used to retrieve the model through ModelUtil.model() method</param>
        /// <param name="filename">full filename of mph-file. Example "C:\\Rennetor40\\models\\Heat_Transfer\\hybrid_heat_exchanger.mph"</param>
        /// <returns>Model</returns>
		public Model Load(string tag, string filename)
		{
            VelteLix.Model model = null;
            try
            {
				model = ModelUtil_Base.load(tag, filename);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Exception in ModelUtil.Load() " + ex.Message);
                // Rethrows the original exception after logging it, keeping its stack trace.
                throw;
            }
			// Wraps the API model for COM callers.
			return new ModelImpl(model);
		}
       
		
		/**
		 * Create a new empty model and store it in the ModelUtil hierarchy.
		 */
		public Model Create(string tag)
		{
			VelteLix.Model model = ModelUtil_Base.create(tag);
			return new ModelImpl(model);
		}


		
		/**
		 * Create a new empty model and store it in the ModelUtil hierarchy.
		 */
		public Model CreateUnique(string tag)
		{
			VelteLix.Model model = ModelUtil_Base.createUnique(tag);
			return new ModelImpl(model);
		}

		/**
		 * Get a stored model by tag.
		 */
		public Model Model(String tag)
		{
			VelteLix.Model model = ModelUtil_Base.model(tag);
			return new ModelImpl(model);
		}
		
		
		/**
		 * Remove the model from the ModelUtil hierarchy.
		 */
		public void Remove(String tag)
		{
			ModelUtil_Base.remove(tag);
		}


		//********************************************************************
		// Server Functions.
		//********************************************************************
		public void Connect(
			[ Optional ] object o1,
			[ Optional ] object o2,
			[ Optional ] object o3,
			[ Optional ] object o4)
		{
			try
			{
				// COM optional arguments that were left out arrive as Missing. These overloads are
				// chosen by which arguments are present and by their types.
				if (o1 is System.Reflection.Missing &&
					o2 is System.Reflection.Missing &&
					o3 is System.Reflection.Missing &&
					o4 is System.Reflection.Missing)
				{
					// Connect()
					ModelUtil_Base.connect();
				}
				else if (o1 is string && (o2 is int || o2 is Int16) &&
					o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
				{
					// conenct(host, port)
					ModelUtil_Base.connect((string)o1, Convert.ToInt32(o2));
				}
				else if (o1 is string && (o2 is int || o2 is Int16) &&
					o3 is string && o4 is string)
				{
					// connect(host, port, username, password)
					ModelUtil_Base.connect((string)o1, Convert.ToInt32(o2), (string)o3, (string)o4);
				}
				else
					throw new Exception("Invalid arguments: Connect");
			}
			catch (Exception ex)
			{
				// "throw ex" resets the stack trace to this line.
				throw ex;
			}
		}
		
		/**
		 * Disconnect from a RENNETOR server.
		 */
		public void Disconnect()
		{
			ModelUtil_Base.disconnect();
		}

		
		/**
		 * Return a list of all models.
		 */
		public string[] Tags()
		{
			string [] tags = ModelUtil_Base.tags();
			return tags;
		}

		/**
		 * Return a unique model tag.
		 * @param prefix the tag prefix. If the prefix is null or empty it is set to "model"
		 */
		public string UniqueTag(String prefix)
		{
			return ModelUtil_Base.uniquetag(prefix);
		}
		
		//********************************************************************
		// show progress as various functions are executed (duing Connect/Save/Load Operations)
		//********************************************************************
		
		/**
		 * show progress as various functions are executed.
		 * @return the old value of the option
		 */
        public bool ShowProgress(bool progress)
		{
            return ModelUtil_Base.showProgress(progress);
		}

        /**
         * show progress as various functions are executed.
         */
        public void ShowProgressFilename(String filename)
        {
            ModelUtil_Base.showProgress(filename);
        }

		//********************************************************************
		// Misc Functions.
		//********************************************************************
		/**
		 * The default geometry kernel within the ModelUtil hierarchy.
		 */
		public string get_DefaultGeometryKernel()
		{
			return ModelUtil_Base.getDefaultGeometryKernel();
		}
		
		/**
		 * Returns the "RENNETOR" string.
		 */
		public string get_OpenGeometryKernel()
		{
			return ModelUtil_Base.getOpenGeometryKernel();
		}
		
		/**
		 * Returns the value of the preference
		 * @param prefName the name/key of the preference
		 * @return the value of the preference.
		 */
        public string get_Preference(string prefName)
		{
			return ModelUtil_Base.getPreference(prefName);
		}
		
		/**
		 * Returns all the available preferences in the form
		 * prefName1:prefValue1;
		 * prefName2:prefValue2;
		 * prefName3:prefValue3; 
		 */
		public string ListPreferecences()
		{
			return ModelUtil_Base.listPreferences();
		}
		
		/**
		 * Loads the preferences from a file. Should be placed in the
		 * "preferences.txt" in the user's home directory.
		 * 
		 * File format is
		 * prefName1:prefValue1
		 * prefName2:prefValue2
		 * prefName3:prefValue3
		 */
		public void loadPreferences()
		{
			ModelUtil_Base.loadPreferences();
		}

		/**
		 * Save the preferences to a file. Should be placed in the
		 * user's home directory in the file "preferences.txt"
		 * 
		 * File format is
		 * prefName1:prefValue1
		 * prefName2:prefValue2
		 * prefName3:prefValue3
		 */
		public void savePreferences()
		{
			ModelUtil_Base.savePreferences();
		}
		
		/**
		 * Display a message on the server's command line.
		 */
		public void serverDisplay( string message)
		{
			ModelUtil_Base.serverDisplay(message);
		}
		
		/**
		 * Write a message to the server's log file.
		 */
		public void serverLog( string message)
		{
			ModelUtil_Base.serverLog(message);
		}
		
        public int [] ConvertToIntArray(Object o)
		{
			// Only Int32 is accepted as a scalar. Doubles and Int16 fall through to the error
			// result.
			if (o is Int32)
			{
                return new int[1] { Convert.ToInt32(o) };
            }
			if (o is object[])
			{
				object[] array = (object []) o;
                int[] res = new int[array.Length];
				for (int i = 0; i < array.Length; i++)
					res[i] = Convert.ToInt32(array[i+array.GetLowerBound(0)]);
				return res;
			}
            // An empty array marks unsupported input.
            return new int[0]; // signal error
		}
#endregion
    }
}
