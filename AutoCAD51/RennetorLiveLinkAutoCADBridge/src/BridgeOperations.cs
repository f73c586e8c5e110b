using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.ComponentModel.Composition;

using Rennetor.LiveLink.AutoCAD.Common;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using Rennetor.Bidirectional.Base;

namespace Rennetor.LiveLink.AutoCAD.Bridge
{
	/// <summary>
	/// Specific bridge operations for a specific CAD bridge
	/// </summary>
	[InheritedExport(typeof(BridgeOperations))]
	public abstract class BridgeOperations : AbstractRennetorBridgeOperations
	{	
		/// <summary>
		/// CAD model under test
		/// This is used to bypass RENNETOR Server Reference architecture!! Yuk!
		/// </summary>
		private static bool m_IsInTestMode = false;

		/// <summary>
		/// Set only by StartBridge and cleared when the CAD program closes; StartBridge returns
		/// early while it is true, so the service host is never started twice for one instance.
		/// </summary>
		protected bool _IsRennetorBridgeOpen = false;

		/// <summary>
		/// Our transaction manager interface
		/// </summary>
		public ITransactionManager _TransactionManager;
		
		/// <summary>
		/// Our bridge state manager
		/// </summary>
		public IStateManager _StateManager;

		/// <summary>
		/// Variables used then returning from the model procedures XML
		/// </summary>
		private IOperationReturn _OperationReturn;

		/// <summary>
		/// RENNETOR geometric unit is always 2, so we don't need to pass this from the model
		/// </summary>
		private readonly int _GeometricAngularUnit = 2;

		/// <summary>
		/// Parameter expressions are formatted with the invariant culture so a decimal point never
		/// turns into a comma on localized systems.
		/// </summary>
		protected NumberFormatInfo _InvariantNumberFormat = CultureInfo.InvariantCulture.NumberFormat;

		/// <summary>
		/// Our ops log - where we keep a log of everything
		/// </summary>
		protected IOperationsLog _OperationsLog = OperationsLog.Instance;

		/// <summary>
		/// Constructor
		/// </summary>
		public BridgeOperations()
		{			
		}

		/// <summary>
		/// Start the CAD bridge
		/// </summary>
		public virtual void StartBridge() { }

		/// <summary>
		/// Register all the events we need 
		/// </summary>
		protected void RegisterEvents()
		{   
			_OperationsLog.AddToLog("BridgeOps registering events");
			// Must run after _StateManager is assigned; the derived constructors set it before
			// calling StartBridge, which calls this.
			_StateManager.ExternalModelProgramClose += new EventHandler(this.OnExternalCadProgramClose);		
		}
		
		/// <summary>
		/// An example demonstration of how to listen for and respond to program close
		/// CAD programs will fire this event so that we can respond to user
		/// closing the CAD program w/o previously closing the LiveLink connection
		/// </summary>
		public override void OnExternalCadProgramClose(object sender, EventArgs e)
		{
			// The host is closed before the flag is cleared, so a later StartBridge call can open
			// a fresh service.
			CloseServiceHost();
			_IsRennetorBridgeOpen = false;
			_OperationsLog.AddToLog("!!!!! ----- bridge closed ------- !!!!!");
			// Unsubscribing with a new delegate still works because delegate removal matches on
			// target and method, not on the instance.
			DeregisterEvents();
		}

		/// <summary>
		/// Don't listen anymore
		/// </summary>
		private void DeregisterEvents()
		{
			_StateManager.ExternalModelProgramClose -= new EventHandler(this.OnExternalCadProgramClose);
         }

		/// <summary>
		/// Exports the indicated CAD model as a Boundary Representation Model (BRep) with all the attributes.
		/// Export the model stored in document file file_name as a Boundary Representation Model (BRep) with all the attributes.
		/// As seen from the Bridge, each attribute of the model exported is assigned a CAD Id.
		/// 
		/// This functions calls a function in the model that returns a string XML representation
		/// of the ACIS structure. The XML is read by exportGeomFromCAD.m
		/// </summary>
		/// <returns>A vector of strings of size==1 containing the XML of the geometry / attribute set of the selected CAD entity</returns>
		public override List<string> exportModel2(string assocFileName)
		{
			// The lambda ignores its argument and captures assocFileName directly; the value
			// passed through CallExternalModelService is the same string.
			Func<string, List<string>> operation = (p) => (List<string>)_TransactionManager.GetGeometry(assocFileName);
			List<string> result = CallExternalModelService(assocFileName, operation);

			// Colouring is undone after the geometry has been read, so the export always leaves
			// the drawing uncoloured, whether or not a result came back.
			Action operation2 = () =>
			{
				_TransactionManager.UndoGeometryColouring();
			};
			CallExternalModelService(operation2);
			// The client always receives a list, never null; an empty list stands for no geometry.
			if (result == null)
			{
				result = new List<string>();
			}
			return result;
		}

		/// <summary>
		/// Exports the indicated CAD model as a Boundary Representation Model (BRep) with all the attributes.
		/// Export the model stored in document file file_name as a Boundary Representation Model (BRep) with all the attributes.
		/// As seen from the Bridge, each attribute of the model exported is assigned a CAD Id.
		/// </summary>
		/// <param name="cadIdsFile">The created ident XML file.</param>
        /// <param name="needAllBodies">0: Limited to the bodies selected previously, 1: 2:</param>
		/// <returns>The created brep XML file.</returns>
		public override List<string> exportModel3(string cadIdsFile, int needAllBodies)
		{
            _OperationsLog.AddToLog("BridgeOperations.exportModel3");
            _OperationsLog.AddToLog(string.Format("cadidsfile: {0}", cadIdsFile));
			// cadIdsFile is passed on as the associated file name and needAllBodies is not used,
			// so both export methods behave the same.
			return exportModel2(cadIdsFile);
		}

		/// <summary>
		/// Return the active Model server unit
		/// </summary>
		/// <param name="type"> A flag stating the unit type: 1 for length unit or RENNETOR_GEOMETRIC_ANGULAR_UNIT for angular unit.</param>
		/// <returns>Geometry unit as a string.</returns>
		public override string getGeomUnit(int type)
		{
			string result = string.Empty;
			//Use the functionality provided by our transaction manager to get the angular unit
			if (type == _GeometricAngularUnit)
			{
				// Only type 2 selects the angular unit; any other value, including 1 and
				// out-of-range values, returns the length unit.
				Func<string> operation = () => _TransactionManager.GetAngularUnit();
				result = CallExternalModelService(operation);
			}
			else
			{
				Func<string> operation = () => _TransactionManager.GetLengthUnit();
				result = CallExternalModelService(operation);
			}
			// A null unit from the CAD side is normalised to an empty string.
			if (string.IsNullOrEmpty(result))
			{
				result = string.Empty;
			}
			_OperationsLog.AddToLog(string.Format("BridgeOperations.getGeomUnit unit : {0}", result));
			_OperationsLog.AddToLog("BridgeOperations.getGeomUnit, returning");
			return result;
		}

		/// <summary>
		/// Collect the information related to the selected parameters, from the active window.
		/// </summary>
		/// <param name="inNames"> Parameter names to collect the information for, or null for all selected parameters. </param>
		/// <param name="warning"> Returned warning if no parameters were selected or none matched. </param>
		/// <returns>Collection with requested parameter attributes</returns>
		public override List<string> getParameterInfo(string[] inNames, ref string warning)
		{
			_OperationsLog.AddToLog("BridgeOperations.getParameterInfo() entering method");
			//Call getselectedparameters
			Func<string[], IEnumerable<IParameterEntity>> parameterCollection = (x) => _TransactionManager.GetSelectedParameters(inNames);
			IEnumerable<IParameterEntity> results = CallExternalModelService(inNames, parameterCollection);
			List<string> parameters = new List<string>();
			// A null result ends early with a warning and an empty list; an empty but non-null
			// result gives no warning when inNames is null.
			if (results == null) { warning = "no parameters selected"; return parameters; }
			if (inNames == null)
			{
				// Each parameter adds three entries in a fixed order: name, unit, expression. Two
				// parameters give a flat list of six strings, which the client reads in triples.
				results.ToList().ForEach(x => { parameters.Add(x.Name); parameters.Add(x.RennetorUnit); parameters.Add(string.Format(_InvariantNumberFormat, "{0}", x.RennetorExpression)); });
			}
			else
			{
				// ToDictionary throws ArgumentException if inNames holds a duplicate name, so
				// callers must pass distinct names.
				var paramNames = inNames.ToDictionary(x => x);
				results.ToList().ForEach(x =>
				{
					if (paramNames.ContainsKey(x.Name))
					{
						parameters.Add(x.Name);
						parameters.Add(x.RennetorUnit);
						parameters.Add(string.Format(_InvariantNumberFormat, "{0}", x.RennetorExpression));
					}
				});
				// The warning is set only when names were requested and none matched; otherwise
				// the caller's warning is left unchanged.
				if (parameters.Count == 0) { warning = "no matching parameters"; }
			}
			_OperationsLog.AddToLog(string.Format("getParameterInfo returning with selected parameters count {0}", parameters.Count()));
			return parameters;
		}

		/// <summary>
		/// Call external model query
		/// </summary>
		/// <param name="featStr"></param>
		/// <returns>Filename if featStr = "getFileName"</returns>
		public override string queryFeatureType(string featStr)
		{
			switch (featStr)
			{
				case "getFileName":
					// Only "getFileName" is recognised; every other string gives an empty string,
					// and this path does not update the bridge messages.
					return _TransactionManager.GetFileName();
			}
			return "";
		}

		/// <summary>
		/// Make a call to the external model service with parameter name args
		/// </summary>
		/// <param name="operation"></param>
		/// <returns></returns>
		public IEnumerable<IParameterEntity> CallExternalModelService
			(string[] parameterNames, Func<string[], IEnumerable<IParameterEntity>> operation)
		{
			IEnumerable<IParameterEntity> result = operation.Invoke(parameterNames);
			// The operation returns data rather than an IOperationReturn, so status is read from
			// the transaction manager's last operation.
			UpdateBridgeMessages(_TransactionManager.DataBag.LastOperation);
			return result;
		}

		/// <summary>
		/// Make a call to the external model service with no args
		/// </summary>
		/// <param name="operation"></param>
		/// <returns></returns>
		public Int32 CallExternalModelService(Func<IOperationReturn> operation)
		{
			IOperationReturn operationReturn = operation.Invoke();
			UpdateBridgeMessages(operationReturn);
			// Returns the code from _OperationReturn, which UpdateBridgeMessages sets only when
			// the return is non-null; a null return yields the code from an earlier call.
			return _OperationReturn.ReturnCode;
		}

		/// <summary>
		/// Make a call to the external model service with no args
		/// </summary>
		/// <param name="operation"></param>
		/// <returns></returns>
		public string CallExternalModelService(Func<string> operation)
		{
			string result = operation.Invoke();
			UpdateBridgeMessages(_TransactionManager.DataBag.LastOperation);
			return result;
		}

		/// <summary>
		/// Make a call to the external model service with a file name arg
		/// </summary>
		/// <param name="operation"></param>
		/// <returns></returns>
		public List<string> CallExternalModelService(string fileName, Func<string, List<string>> operation)
		{
			List<string> result = operation.Invoke(fileName);
			UpdateBridgeMessages(_TransactionManager.DataBag.LastOperation);
			if (this._TransactionManager == null) { _OperationsLog.AddToLog("transaction manager is null"); }
			if (this._TransactionManager.DataBag == null) { _OperationsLog.AddToLog("databag is null"); }
			if (this._TransactionManager.DataBag.LastOperation == null) { _OperationsLog.AddToLog("last operation is null"); }
			// Logs the last warning, or an empty string when LastOperation is null.
			_OperationsLog.AddToLog("ExportModel2/3: " + (_TransactionManager.DataBag.LastOperation != null ? _TransactionManager.DataBag.LastOperation.LastWarning : string.Empty));
			return result;
		}

		/// <summary>
		/// Make a call to the external model service with string value args
		/// </summary>
		/// <param name="operation"></param>
		/// <returns></returns>
		public Int32 CallExternalModelService(string[] names, string[] values, Func<string[], string[], IOperationReturn> operation)
		{
			IOperationReturn operationReturn = operation.Invoke(names, values);
			UpdateBridgeMessages(operationReturn);
			return _OperationReturn.ReturnCode;
		}

		/// <summary>
		/// Make a call to t he external model service with string value args
		/// </summary>
		/// <param name="operation"></param>
		/// <returns></returns>
		public Int32 CallExternalModelService(string model, Func<string, IOperationReturn> operation)
		{
			IOperationReturn operationReturn = operation.Invoke(model);
			UpdateBridgeMessages(operationReturn);
			return _OperationReturn.ReturnCode;
		}

		/// <summary>
		/// Make a call to the external model service with no return value
		/// </summary>
		/// <param name="operation"></param>
		/// <returns></returns>
		public void ExecuteExternalModelService(Func<IOperationReturn> operation)
		{
			IOperationReturn operationReturn = operation.Invoke();
			UpdateBridgeMessages(operationReturn);
		}

		/// <summary>
		/// Make a call to the external model service - do not return operation return results
		/// used when the service is void return
		/// </summary>
		/// <param name="operation"></param>
		/// <returns></returns>
		public void CallExternalModelService(Action operation)
		{
			// No operation return exists here, so the bridge messages and last-error fields keep
			// the values from the previous call.
			operation.Invoke();
		}

		/// <summary>
		/// Update the common bridge messages
		/// </summary>
		/// <param name="operationReturn"></param>
		private void UpdateBridgeMessages(IOperationReturn operationReturn)
		{
			if (operationReturn != null)
			{   
				_OperationsLog.AddToLog(String.Format("bridge messages update- last error: {0} last error details: {1} last warning: {2}", 
					operationReturn.LastError, operationReturn.ErrorDescription, operationReturn.LastWarning));
				
				OutputOperationReturn(operationReturn);
				_OperationsLog.AddToOperationsLog(operationReturn);

				// Keep this assignment before any code that reads _OperationReturn.ReturnCode for
				// this call.
				_OperationReturn = operationReturn;

				// Recording the bridge error
				// Initialize the bridge_lasterror variable. This is where the value is stored and found
				// the last error variables are derefenced as strings by tryModelMethogString
				_lastError = string.Empty;
				// With no error, the field holds two NUL characters rather than an empty string;
				// the warning and detail fields below follow the same rule.
				_lastError = string.Format("{0}{0}", '\0');
				if (!String.IsNullOrEmpty(operationReturn.LastError))
				{
					_lastError = operationReturn.LastError;
				}

				// Recording the bridge error details
				_lastErrorDetails = string.Empty;
				_lastErrorDetails = string.Format("{0}{0}", '\0');
				if (!String.IsNullOrEmpty(operationReturn.ErrorDescription))
				{
					_lastErrorDetails = string.Empty;
					_lastErrorDetails = operationReturn.ErrorDescription;
				}

				// Recording the bridge warnings
				_lastWarnings = string.Empty;
				_lastWarnings = string.Format("{0}{0}", '\0');
				if (!String.IsNullOrEmpty(operationReturn.LastWarning))
				{
					_lastWarnings = string.Empty;
					_lastWarnings = operationReturn.LastWarning;
				}
			}
		}

		/// <summary>
		/// Output the result
		/// </summary>
		/// <param name="operationReturn"></param>
		private void OutputOperationReturn(IOperationReturn operationReturn)
		{
		   _OperationsLog.AddToLog("BridgeOperations.OutputOperationReturn(), entering method");
			if (operationReturn != null)
			{
				if (!String.IsNullOrEmpty(operationReturn.Operation))
				{
					_OperationsLog.AddToLog("Operation: " + operationReturn.Operation);
				}
				if (!String.IsNullOrEmpty(operationReturn.LastError))
				{
					_OperationsLog.AddToLog("Last error: " + operationReturn.LastError);
				}
				if (!String.IsNullOrEmpty(operationReturn.LastWarning))
				{
					_OperationsLog.AddToLog("Last warning: " + operationReturn.LastWarning);
				}
				if (!String.IsNullOrEmpty(operationReturn.ErrorDescription))
				{
					_OperationsLog.AddToLog("Error description: " + operationReturn.ErrorDescription);
				}
				_OperationsLog.AddToLog("Operation success: " + operationReturn.OperationCode.ToString());
			}
		}

		/// <summary>
		/// Closes the file currently open in AutoCAD.  Only one document can
		/// be linked to each LiveLink session.
		/// </summary>
		public override int close()
		{
			Func<IOperationReturn> operation = () => _TransactionManager.CloseFile();
			// Closing always leaves test mode, so the next openModel starts in normal mode unless
			// its name contains "?".
			m_IsInTestMode = false;
			return CallExternalModelService(operation);
		}

		/// <summary>
		/// Opens the indicated CAD model document
		/// </summary>
        /// <param name="model"> The name of an existing model in AutoCAD, already open</param>
		/// <returns></returns>
        public override int openModel(string model)
		{
			int returnCode = 0;
            // A "?" anywhere in the name switches on test mode and is removed before the file is
            // opened; for example "part?.dwg" opens "part.dwg" in test mode.
            if (model.Contains("?"))
            {
                model = model.Replace("?", "");
                m_IsInTestMode = true;
            }
			{
				// Call the transaction manager
				Func<string, IOperationReturn> operation = (x) => _TransactionManager.OpenFile(model);
				returnCode = CallExternalModelService(model, operation);
			}
		    return returnCode;
		}

		/// <summary>
		/// Closes the CAD application. Does not close the RENNETOR Multiphysics client or Server.
		/// </summary>
		public override void quit()
		{
			Func<IOperationReturn> operation = () => _TransactionManager.CloseProgram();
			ExecuteExternalModelService(operation);
		}

		/// <summary>
		/// Save the CAD model with a different filename
		/// </summary>
			/// <param name="filename"></param>
			/// <returns></returns>
		public override int saveModel(string filename)
		{	
			// The parameter p is ignored; the captured filename is what gets saved.
			Func<string, IOperationReturn> operation = (p) => _TransactionManager.SaveFile(filename);
			return CallExternalModelService(filename, operation);
		}

		/// <summary>
		/// Set the associativity flags in the body colouring
		/// The bits of assocFlags have then the following meaning:
		///	0   DYNAMICFACEUPDATE = 1   ///< VERSIONING_NONE
		///	1   VERSIONING_NONE = 2  ///< EXISTING
		///	2   VERSIONING_EXISTING = 4 ///< NEW
		///	3   VERSIONING_NEW = 8  ///< NEW, keep other versions, bump major
		///	4   VERSIONING_NEW_BUMPMAJOR = 16  ///< NEW,
		///	5   VERSIONING_NEW_BUMPMAJOR_CLEAR = 32   ///< NEW, clear other versions, bump major
		///	6   EXPORT_UNLISTED_FACES = 64 ///< Export unlisted faces in IMPORT and NEW modes as faces without either assoc. or CADID attribute.
		/// </summary>
		/// <param name="assocFlags"></param>
		public override void setAssocFlags(int assocFlags)
		{
		}

		/// <summary>
		/// Set externally parameters, with ordered list of names/values
		/// </summary>
		/// <param name="nEquations"></param>
		/// <param name="names"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public override Int32 setEquations(Int32 nEquations, string[] names, string[] values)
		{
			_OperationsLog.AddToLog(String.Format("setEquations, number of equations {0}", nEquations));
			// Logs names[nEq] and values[nEq] up to nEquations, so both arrays must hold at least
			// nEquations entries or indexing throws.
			for (Int32 nEq = 0; nEq < nEquations; nEq++)
			{
				_OperationsLog.AddToLog(String.Format("equations to set: {0} : {1}", names[nEq], values[nEq]));
			}
			// With an empty names or values array nothing is sent and the method returns 1; a
			// fresh OperationReturn replaces the stored messages.
			int returnCode = 1;
			if (names.Length > 0 && values.Length > 0)
			{
				Func<string[], string[], IOperationReturn> operation = (x, y) => _TransactionManager.SetConstraintParameterExpressions(names, values);
				returnCode = CallExternalModelService(names, values, operation);
			}
			else
			{
				var operationReturn = new OperationReturn();
				UpdateBridgeMessages(operationReturn);
			}
			return returnCode;
		}

		/// <summary>
		///set Object basis
		/// </summary>
		/// <param name="objectTypeFilterFlag"></param>
		public override void setObjectTypeFilter(Int32 objectTypeFilterFlag)
		{
		}

		/// <summary>
		/// Returns the name of active document in CAD , the function is Used to find 
		/// the file to link to, if the user has not specified this in the Multibody geometry node.
		/// </summary>
		/// <param name="oneWindow"></param>
		/// <returns>The name of the active AutoCAD document in a single document. For multi-document need an array!</returns>
		public override string getActiveDocument(Int32 oneWindow)
		{
			_lastError = "";
			string actDoc = "";
			if (!m_IsInTestMode)
			{
				// A NUL is always appended, so actDoc is never empty, and the null return with
				// "No_document_open_in_AutoCAD" below is never reached.
				actDoc = _TransactionManager.GetFileName() + '\0';
			}
			else
			{
				actDoc = _TransactionManager.GetDocumentName() + '\0';
			}

			if (actDoc == "")
			{
				_lastError = "No_document_open_in_AutoCAD";
				return null;
			}
			return actDoc;
		}

		/// <summary>
		/// Used to activate the specified document.
		/// "1" success. "0" failure. 
		/// </summary>
		/// <param name="arrayLength"></param>
		/// <param name="document"></param>
		/// <returns>1 success. 0 failure</returns>
		public override int selectDocument(Int32 arrayLength, string[] document)
		{
			// Return: 0 on failure or 1 on success
			_lastError = "";
			int i = 0;
			// If there is not a file name currently open in the transaction manager
			// return 0
			if (_TransactionManager.GetFileName() != "")
			{
				bool matched = false;
				// Outside test mode a match is either an equal name, ignoring case, or a file name
				// that contains document[0], so a partial path also matches.
				if ((document.Length != 0) && (m_IsInTestMode == false))
				{
					// If the document strings are the same return 1
                    if (document[0].Equals(_TransactionManager.GetFileName(), StringComparison.CurrentCultureIgnoreCase) || _TransactionManager.GetFileName().ToLower().Contains(document[0].ToLower()))
                    {
                        i = 1;
                        matched = true;
                    }
				}
				if (!matched)
				{
                    // In test mode only an exact name match, ignoring case, counts before falling
                    // back to checking and activating an open document.
                    if ((document.Length != 0) && (m_IsInTestMode == true) && document[0].Equals(_TransactionManager.GetFileName(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        i = 1;
                    }
                    else if ((document.Length != 0) && _TransactionManager.IsDocumentOpen(document[0], m_IsInTestMode) && _TransactionManager.ActivateSpecifiedDocument(document[0], m_IsInTestMode))
                    {
                        i = 1;
                    }
                    else
                    {
                        _lastError = "The_specified_document_is_not_open_in_AutoCAD";
                    }
				}
			}
			else
			{
				_lastError = "No_document_open_in_AutoCAD";
				i = 0;
			}
			return i;
		}
	}
}
