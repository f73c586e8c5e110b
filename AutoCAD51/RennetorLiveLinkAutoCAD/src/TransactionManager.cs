/*
 * Brokers requests between a caller and AutoCAD: reading constraint parameters, units and
 * geometry, setting parameter expressions, and opening, closing or saving drawings. Most requests
 * run on AutoCAD's thread by posting a callback through the state manager's SynchronizationContext
 * in CallAcad or CallAcadImmediate. Results come back on the imported DWG operations object and in
 * a DataBag whose LastOperation holds the latest OperationReturn. Per-drawing parameter selections
 * live in UserSelection, keyed by the active document name. They are filled by
 * SetParameterSelection and merged with fresh drawing parameters in GetSelectedParameters and
 * UpdateParameterSelection. Imported members are null in the constructor, so document events are
 * hooked later in OnImportsSatisfied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Rennetor.LiveLink.AutoCAD.Common;
using Rennetor.LiveLink.AutoCAD.Enums;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using OperationReturn = Rennetor.LiveLink.AutoCAD.Common.OperationReturn;

namespace Rennetor.LiveLink.AutoCAD
{
	/// <summary>
	/// Attaches a version key/value pair to this MEF part as metadata that importers can filter on.
	/// </summary>
	[PartMetadata("RennetorVersion", "5.1")]
	public class TransactionManager : ITransactionManager, IPartImportsSatisfiedNotification
	{
		/// <summary>
		/// Log singleton shared with the rest of the add-in; every step and each new LastOperation
		/// are written here.
		/// </summary>
		private IOperationsLog _OperationsLog = OperationsLog.Instance;
		/// <summary>
		/// Set true around the open, close and quit commands so that CallAcad's wait loop ends
		/// without waiting for the state manager to report readiness.
		/// </summary>
		private bool _AutocadFileCommandExecuting;

		/// <summary>
		/// Maps a document name (from GetFileName) to the parameters selected for transfer in that
		/// drawing; a value becomes null when its document is destroyed.
		/// </summary>
		private IDictionary<string, IEnumerable<IParameterEntity>> _UserSelection =
			new Dictionary<string, IEnumerable<IParameterEntity>>();

		/// <summary>
		/// Starts as a local bag but is replaced in CallAcad by the state manager's bag, so callers
		/// must read it after the call returns.
		/// </summary>
		public IDataBag DataBag { get; private set; }

		

		/// <summary>
		/// Imported object that does the drawing-side work and exposes its results through
		/// LastOperation, Parameters, Geometry and the unit properties.
		/// </summary>
		[Import] public IDwgOperations _DwgOperations;

		/// <summary>
		/// Taken from the state manager on each read; Send on it runs a callback synchronously on
		/// AutoCAD's context.
		/// </summary>
		public SynchronizationContext SyncContext
		{
			get { return _StateManager.SyncContext; }
		}


		public IDictionary<string, IEnumerable<IParameterEntity>> UserSelection
		{
			get { return _UserSelection; }
		}

		/// <summary>
		/// When false, a selection change untags every given parameter in the drawing; when true,
		/// selected parameters are tagged and the others untagged.
		/// </summary>
		private bool _SaveSelectionToAutoCad = false;

		[Import] public IResource _ErrorResources { get; private set; }

		private ICommandListener _CommandListener;

		private ITestCommandListener _TestCommandListener;

		[Import] public IStateManager _StateManager;

		#region constructor and helpers
		/// <summary>
		/// MEF imports are not yet assigned here, so only singletons and the local DataBag are
		/// wired up.
		/// </summary>
		public TransactionManager()
		{
			_OperationsLog.AddToLog("Transaction Manager, initializing");

			//DataBag holds operation results and return messages
			DataBag = new DataBag();
			// Writes each new LastOperation into the operations log as soon as it is set.
			DataBag.LastOperationUpdate += OnDataBagLastOperationUpdate;


			//listener for autocad commands
			_CommandListener = CommandListener.Instance;

			// Gives the command listener a back-reference; each new commands instance it raises
			// then receives this manager in OnNewAutoCadCommandInstance.
			_CommandListener.TransactionManager = this;
			_CommandListener.NewCommandInstance += OnNewAutoCadCommandInstance;


			//testautomation
			_TestCommandListener = TestCommandListener.Instance;

			_TestCommandListener.NewCommandInstance += OnNewTestCommandInstance;

			_OperationsLog.AddToLog("TransactionManager initialized");
		}


		[Import(AllowDefault = true)] public ITestAutomation _TestCommands;

		/// <summary>
		/// Removing the handlers before adding them keeps a second event for the same Commands
		/// object from subscribing twice.
		/// </summary>
		private void OnNewTestCommandInstance(object sender, EventArgs e)
		{
			//testautomation
			_TestCommandListener.Commands.AllowZeroDocumentsCommand -= OnAllowZeroDocumentsCommand;
			_TestCommandListener.Commands.StopZeroDocumentsCommand -= OnStopZeroDocumentsCommand;

			_TestCommandListener.Commands.AllowZeroDocumentsCommand += OnAllowZeroDocumentsCommand;
			_TestCommandListener.Commands.StopZeroDocumentsCommand += OnStopZeroDocumentsCommand;
		}

		private void OnNewAutoCadCommandInstance(object sender, EventArgs e)
		{
			_OperationsLog.AddToLog("new command instance");
			_CommandListener.Commands._TransactionManager = this;
		}

		/// <summary>
		/// These two handlers let test automation toggle whether the state manager stops work when
		/// no document is open.
		/// </summary>
		private void OnAllowZeroDocumentsCommand(object sender, EventArgs e)
		{
			//testautomation
			_StateManager.StopZeroDocuments = false;
		}

		private void OnStopZeroDocumentsCommand(object sender, EventArgs e)
		{
			//testautomation
			_StateManager.StopZeroDocuments = true;
		}

		#endregion


		#region transaction management

		/// <summary>
		/// Runs a callback on AutoCAD's context. With zero open documents it stores a no-file error
		/// in DataBag and returns without running the callback. Otherwise it waits for readiness,
		/// sends the callback, and then switches DataBag to the state manager's bag.
		/// </summary>
		private void CallAcad(SendOrPostCallback callback)
		{
			//if there are no documents currently open, there is nothing to do
			_OperationsLog.AddToLog("TransactionManager.CallAcad, blocking for autocad ready : " + callback.Method);
			_OperationsLog.AddToLog("AutoCAD document count(state manager): " +
			                             _StateManager.DocumentCount);
			if (_StateManager.DocumentCount == 0)
			{
				_OperationsLog.AddToLog("zero document state, cannot execute function");
				var ret =
					new OperationReturn
					{
						Operation = callback.Method.Name,
						LastError = _ErrorResources.GetResourceString("Error_exportModel_No_File_Open")
					};
				DataBag.LastOperation = ret;
				return;
			}
			// Spins until the state manager reports readiness, unless a file command has set the
			// flag, in which case it proceeds at once.
			while (!_AutocadFileCommandExecuting && !_StateManager.IsReadyForExecution)
			{
			}
			if (_DwgOperations == null)
			{
				_OperationsLog.AddToLog("oops");
			}
			else
			{
				//any other interface properties need not be syncronized.
				_OperationsLog.AddToLog("TransactionManager.CallAcad, asnyc execution of method");
				// Send blocks until the callback finishes, so results read right after CallAcad
				// come from this call.
				SyncContext.Send(callback, null);
			}

			//for some reason the property changed event handler is not called because getting the value for operation code may be happening too fast.
			if (_StateManager.DataBag != null)
			{
				if (this.DataBag!=null)
					this.DataBag.LastOperationUpdate -= OnDataBagLastOperationUpdate;
				// Moves the log handler from the old bag to the new one, so only the current bag
				// feeds the log.
				DataBag = _StateManager.DataBag;
				DataBag.LastOperationUpdate += OnDataBagLastOperationUpdate;
			}
			_OperationsLog.AddToLog("TransactionManager.CallAcad, returning");
		}

		private void OnDataBagLastOperationUpdate(object sender, EventArgs e)
		{
			_OperationsLog.AddToOperationsLog(DataBag.LastOperation);
		}


		/// <summary>
		/// Unlike CallAcad, skips the document count check, the readiness wait and the DataBag
		/// swap, so it can run when no drawing is open.
		/// </summary>
		private void CallAcadImmediate(SendOrPostCallback callback)
		{
			if (_DwgOperations == null)
			{
				_OperationsLog.AddToLog("oops");
				return;
			}

			//any other interface properties need not be syncronized.
			_OperationsLog.AddToLog("ExternalModelService.CallAcad, asnyc execution of method");
			SyncContext.Send(callback, null);
		}


		/// <summary>
		/// Returns the DWG operations' own last result, not DataBag's.
		/// </summary>
		public IOperationReturn GetOperationResult()
		{
			return _DwgOperations.LastOperation;
		}

		/// <summary>
		/// Closes the current drawing through the test automation commands; without that import it
		/// records and returns a Failure at once.
		/// </summary>
		public IOperationReturn CloseFile()
		{
			var ret = new OperationReturn();
			ret.Operation = MethodBase.GetCurrentMethod().Name;

			if (_TestCommands == null)
			{
				ret.OperationCode = OperationCode.Failure;
				ret.ErrorDescription = "Test Commands undefined"; 
				DataBag.LastOperation = ret;
				return DataBag.LastOperation;
			}


			// Lets CallAcad skip the readiness wait while the close command runs.
			_AutocadFileCommandExecuting = true;

			_OperationsLog.AddToLog("TransactionManager.CloseFile(), entering method");



			//closes open files. causes a number of threads to become zombie.  
			CallAcad((o) =>
			{
				_TestCommands.CMPH_CLOSE();
			});

			_AutocadFileCommandExecuting = false;

			// ret.LastError is not assigned in this method, so this stores ret as Success in
			// DataBag, replacing whatever CallAcad recorded.
			if (string.IsNullOrEmpty(ret.LastError))
			{
				ret.OperationCode = OperationCode.Success;
				DataBag.LastOperation = ret;
			}
			_OperationsLog.AddToLog("TransactionManager.CloseFile(), returning");

			return DataBag.LastOperation;
		}

		/// <summary>
		/// Opens a Acad dwg.
		/// </summary>
		/// <returns></returns>
		public IOperationReturn OpenFile(string model)
		{
			// Empty strings rather than nulls, so the copied error fields below start from defined
			// values.
			var ret = new OperationReturn
			{
				Operation = MethodBase.GetCurrentMethod().Name,
				LastError = string.Empty,
				LastWarning = string.Empty,
				ErrorDescription = string.Empty
			};

			if (_TestCommands == null)
			{
				ret.OperationCode = OperationCode.Failure;
				ret.ErrorDescription = "Test Commands undefined";
				DataBag.LastOperation = ret;
				return DataBag.LastOperation;
			}

			_AutocadFileCommandExecuting = true;

			_OperationsLog.AddToLog("TransactionManager.OpenFile, about to execute in correct context");

			_AutocadFileCommandExecuting = true;
			// Reference snapshot used below to tell whether the open command stored a new result.
			var previousOperation = DataBag.LastOperation;
			// The path is handed to the test commands object before the open command runs on
			// AutoCAD's context.
			_TestCommands.FileName = model;
			// The immediate variant is used because opening must not be refused when no document
			// is open yet.
			CallAcadImmediate((o) =>
			{
				_TestCommands.CMPH_OPEN();
			});

			if (DataBag == null)
			{
				_OperationsLog.AddToLog("TransactionManager.OpenFile, databag is null");
			}
			if (DataBag.LastOperation == null)
			{
				_OperationsLog.AddToLog("TransactionManager.OpenFile, last operation is null");
			}

			// Success is reported only when the open call ran and the open command recorded no
			// failure of its own in DataBag.
			var recorded = DataBag.LastOperation;
			if (_DwgOperations == null)
			{
				ret.OperationCode = OperationCode.Failure;
				ret.ErrorDescription = "DwgOperations undefined";
			}
			else if (recorded != null && !ReferenceEquals(recorded, previousOperation) &&
			         (recorded.OperationCode == OperationCode.Failure || !string.IsNullOrEmpty(recorded.LastError)))
			{
				ret.OperationCode = OperationCode.Failure;
				ret.LastError = recorded.LastError;
				ret.ErrorDescription = recorded.ErrorDescription;
			}
			else
			{
				ret.OperationCode = OperationCode.Success;
			}

			_OperationsLog.AddToLog("TransactionManager.OpenFile, returning");
			_AutocadFileCommandExecuting = false;

			DataBag.LastOperation = ret;
			return DataBag.LastOperation;
		}


		/// <summary>
		/// Quits AutoCAD through the test commands. Unlike CloseFile, it builds no success result
		/// of its own and instead marks the existing LastOperation.
		/// </summary>
		public IOperationReturn CloseProgram()
		{
			var ret = new OperationReturn();
			ret.Operation = MethodBase.GetCurrentMethod().Name;

			if (_TestCommands == null)
			{
				ret.OperationCode = OperationCode.Failure;
				ret.ErrorDescription = "Test Commands undefined";
				DataBag.LastOperation = ret;
				return DataBag.LastOperation;
			}

			_AutocadFileCommandExecuting = true;


			CallAcad((o) =>
			{
				_TestCommands.CMPH_QUIT();
			});


			_AutocadFileCommandExecuting = false;

			//if close program is successful the command listener will have notified the rennetor session.
			if (DataBag != null && DataBag.LastOperation != null)
			{

				if (string.IsNullOrEmpty(DataBag.LastOperation.LastError))
				{
					// Mutates the stored result object in place rather than replacing it.
					DataBag.LastOperation.OperationCode = OperationCode.Success;
				}
			}

			return DataBag.LastOperation;
		}

		#endregion



		/// <summary>
		/// Calls the DWG operations directly, without CallAcad, and returns their LastOperation
		/// rather than DataBag's.
		/// </summary>
		public IOperationReturn SaveFile(string fileName)
		{
			_DwgOperations.SaveDwgDatabase(fileName);
			return _DwgOperations.LastOperation;
		}



		/// <summary>
		/// Sets the selected expressions in autocad.
		/// </summary>
		/// <param name="names"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public IOperationReturn SetConstraintParameterExpressions(string[] names, string[] values)
		{
			//parse parameters
			var ml = new ParameterConverter();
			// Pairs names and values by position into parameter entities.
			var mlp = ml.ToParameterEntityList(names, values);


			var dwgName = GetFileName();
			if (UserSelection.ContainsKey(dwgName))
			{
				if (UserSelection[dwgName] != null && UserSelection[dwgName].Count() > 0
				    )
				{
					// When this drawing has a non-empty stored selection, the converter maps the
					// expressions against those stored parameters.
					mlp = ml.ToAutocadExpression(UserSelection[dwgName], mlp);
				}
			}

			//could be different values for each, so we need name - value pairs for the autocad end
			CallAcad((o) =>
			{
				// Active.Database is read inside the callback, so it is resolved on AutoCAD's
				// context.
				_DwgOperations.SetConstraintParameterExpressions(Active.Database, mlp);
			});


			return DataBag.LastOperation;
		}

		/// <summary>
		/// Wraps a single name/expression pair as one-element arrays.
		/// </summary>
		public IOperationReturn SetConstraintParameterExpression(string name, string expression)
		{
			//parse parameters
			var names = new string[] {name};
			var values = new string[] {expression};

			return SetConstraintParameterExpressions(names, values);
		}


		/// <summary>
		/// Returns an empty string when no database is active. Otherwise GetMeasurementUnits fills
		/// both unit properties, and the angular one is read after Send completes.
		/// </summary>
		public string GetAngularUnit()
		{
			OperationReturn ret;
			if ((ret = CheckAutocadDatabase(MethodBase.GetCurrentMethod().Name)) != null)
			{
				DataBag.LastOperation = ret;
				return string.Empty;
			}

			CallAcad((o) =>
			{
				_DwgOperations.GetMeasurementUnits(Active.Database);
			});


			return _DwgOperations.AngularUnit;
		}


		/// <summary>
		/// Same flow as GetAngularUnit, reading the length unit instead.
		/// </summary>
		public string GetLengthUnit()
		{
			OperationReturn ret;
			if ((ret = CheckAutocadDatabase(MethodBase.GetCurrentMethod().Name)) != null)
			{
				DataBag.LastOperation = ret;
				return string.Empty;
			}
			CallAcad((o) =>
			{
				_DwgOperations.GetMeasurementUnits(Active.Database);
			});


			return _DwgOperations.LengthUnit;
		}



		/// <summary>
		/// Returns null when an active document with a database exists. Otherwise it returns an
		/// OperationCode.None result with the no-file error, which callers treat as the signal to
		/// stop early.
		/// </summary>
		private OperationReturn CheckAutocadDatabase(string methodname)
		{
			OperationReturn ret = null;
			if (Application.DocumentManager == null || Application.DocumentManager.MdiActiveDocument == null ||
			    Application.DocumentManager.MdiActiveDocument.Database == null)
			{
				ret = new OperationReturn
				{
					OperationCode = OperationCode.None,
					Operation = methodname,
					LastError = _ErrorResources.GetResourceString("Error_exportModel_No_File_Open")
				};
			}
			return ret;
		}


		/// <summary>
		/// Stores the selection in memory first, then tags or untags the matching entities in the
		/// drawing.
		/// </summary>
		public void CreateParameterSelection(IEnumerable<IParameterEntity> parameters)
		{
			SetParameterSelection(parameters);
			//sets the appropriate dbproperty on constrained objects.
			SetParameterSelectionInExternalModel(parameters);
		}


		/// <summary>
		/// Keeps only parameters that are both selected and selectable. For example, A (selected,
		/// selectable), B (selected, not selectable) and C (not selected) store just [A]. A null
		/// argument empties an existing entry but never adds a new key.
		/// </summary>
		private void SetParameterSelection(IEnumerable<IParameterEntity> parameters)
		{
			var name = GetFileName();

			if (parameters != null)
			{
				var selectedParams = new List<IParameterEntity>();

				selectedParams.AddRange(
					parameters.Where(x => (x.IsSelectedForTransfer && x.IsSelectableForTransfer)));
				if (UserSelection.ContainsKey(name))
				{
					UserSelection[name] = selectedParams;
				}
				else
				{
					UserSelection.Add(name, selectedParams);
				}
			}
			else
			{
				if (UserSelection.ContainsKey(name))
				{
					UserSelection[name] =
						new List<IParameterEntity>();
				}
			}
		}


		/// <summary>
		/// A missing database is recorded in DataBag, but execution continues. Read-only documents
		/// are left untouched, and each parameter gets its own CallAcad round trip.
		/// </summary>
		private void SetParameterSelectionInExternalModel(IEnumerable<IParameterEntity> parameters)
		{
			OperationReturn ret;
			if ((ret = CheckAutocadDatabase(MethodBase.GetCurrentMethod().Name)) != null)
			{
				DataBag.LastOperation = ret;
			}

			if (parameters != null)
			{
				if (!Active.IsReadOnlyDocument)
				{
                    if (this._SaveSelectionToAutoCad == false)
                    {
                        parameters.ToList().ForEach(x =>
                        {
                            CallAcad((o) =>
                            {
                                _DwgOperations.UnTagEntityForSynchronization(Active.Database, x);
                            });
                        });
                    }
                    else
                    {
                        // Select is lazy, so the trailing ToList is what actually runs each
                        // tagging call.
                        parameters.Where(x => x.IsSelectedForTransfer).Select(x =>
                            {
                                CallAcad((o) =>
                                {
                                    _DwgOperations.TagEntityForSynchronization(Active.Database, x);
                                });
                                return x;
                            }).ToList();

                        parameters.Where(x => x.IsSelectedForTransfer == false).Select(
                            x =>
                            {
                                CallAcad((o) =>
                                {
                                    _DwgOperations.UnTagEntityForSynchronization(Active.Database, x);
                                });
                                return x;
                            }).ToList();
                    }
				}
			}
		}

		/// <summary>
		/// Merges the stored selection or the drawing's own flags with explicitly named parameters,
		/// then returns only those flagged for transfer. Returns null when the drawing has no
		/// parameters.
		/// </summary>
		public IEnumerable<IParameterEntity> GetSelectedParameters(string[] parameterNames)
		{
			var dwgEntities = GetConstraintParameters();

			if (dwgEntities == null || dwgEntities.Count() == 0) return null;

			var fileName = GetFileName();
			Debug.Assert(!string.IsNullOrEmpty(fileName), "!String.IsNullOrEmpty(name)");
			IEnumerable<IParameterEntity> finallist = null;
			Debug.Assert(UserSelection != null, "UserSelection != null");



			if (UserSelection.ContainsKey(fileName))
			{
				if (UserSelection[fileName] != null && UserSelection[fileName].Count() > 0)
				{
					// Re-applies names stored as selected onto the freshly read drawing
					// parameters, then adds the named ones.
					var updatedList = UpdateAutocadParameterSelection(UserSelection[fileName], dwgEntities);
					finallist = AddRennetorSpecifiedParameters(updatedList, parameterNames);
				}
				else
				{
					//check that we are using the only currently selected
					//that is previously saved is equal to what is currently selected
					//this occurs when the user has saved a selection in rennetor, then
					// deleted and added parameters in AutoCAD
					// use userselection from dwg, the savedselection should match					
					finallist = AddRennetorSpecifiedParameters(dwgEntities, parameterNames);
				}
			}
			else
			{
				// there are no parameters selected for transfer.
				// no parameters in autocad means there are no selected parameters
				// a rennetor user would use the arraytransfer functionality only if there were actually
				// parameters available
				// this automatically sets the Selected property 
				// to the assumption that all avaialble are selected
				// replacing two way transfer with one way transfer
				// at the same time, all parameters will be made available to Rennetor.  
				// This is the safest way to ensure that new parameters will be transferred
				SetParameterSelection(dwgEntities);
				// On the first request for a drawing, its current flags become the stored
				// selection.
				finallist = AddRennetorSpecifiedParameters(dwgEntities, parameterNames);
			}

			Debug.Assert(finallist!=null,"finallist != null");

			//this filters the list to return only parameters that will get transferred
			//naming them selected is misleading because isSelectedForTransfer will also be
			//true for parameters that are specified by a rennetor model
			//this method should not mutate rennetor selections.
			//and it should not merge rennetor specifications with the ones stored in the dwg
			finallist = finallist.Where(x => x.IsSelectedForTransfer)
				.Select(x => { return x; }).ToList();
			return finallist;
		}

		/// <summary>
		/// Returns the input unchanged when no names are given. Because &amp;&amp; binds tighter
		/// than ||, a parameter is kept if it is named and selectable, or already selected. Each
		/// kept parameter's flag is set to true lazily, when the result is enumerated.
		/// </summary>
		private IEnumerable<IParameterEntity> AddRennetorSpecifiedParameters(IEnumerable<IParameterEntity> parameterSelection, string[] parameterNames)
		{
			if (parameterNames == null || parameterNames.Count() == 0) return parameterSelection;

			if (parameterNames.Count() > 1)
			{
				// Duplicate names are only logged; they do not change the result.
				IEnumerable<string> names = GetDuplicateNames(parameterNames);
				if (names != null && names.Count() > 0)
				{
					LogMessage("duplicate parameters found: ", names);
				}
			}


			var existingNames = parameterSelection.Select(x => x.Name).ToList();

			// Names absent from the drawing are logged; Except also collapses repeated names.
			var notfound = parameterNames.ToList().Except(existingNames).ToList();

			if (notfound != null && notfound.Count() > 0)
			{
				LogMessage("parameters not found in AutoCAD: ", notfound);
			}

			var finallist = parameterSelection
				.Where(
					x => parameterNames.Contains(x.Name) && x.IsSelectableForTransfer || x.IsSelectedForTransfer).Select(z =>
					{
						z.IsSelectedForTransfer = true;
						return z;
					});

			return finallist;
		}

		/// <summary>
		/// Every name is followed by ", ", including the last.
		/// </summary>
		private void LogMessage(string prefix, IEnumerable<string> names)
		{
			StringBuilder sbmessage = new StringBuilder();
			sbmessage.Append(prefix);
			names.ToList().ForEach(x => { sbmessage.AppendFormat("{0}, ", x); });
			_OperationsLog.AddToLog(sbmessage.ToString());
		}

		/// <summary>
		/// https://stackoverflow.com/questions/5835096/finding-the-duplicates-in-a-list-using-linq
		/// </summary>
		/// <param name="names"></param>
		/// <returns></returns>
		private IEnumerable<string> GetDuplicateNames(string[] names)
		{
			IEnumerable<string> result = null;
			if (names == null || names.Count() <= 1) return null;
			// Groups equal names and keeps keys that occur more than once; ["a","b","a","a"] gives
			// ["a"]. Fewer than two names give null.
			result = names.ToList().GroupBy(x => x).Where(g => g.Count() > 1).Select(y => y.Key).ToList();

			return result;
		}


		/// <summary>
		/// Marks parameters in newList as selected when their name was selected in oldList and they
		/// are selectable, mutating newList's items. An empty oldList returns newList as is; an
		/// empty newList returns null.
		/// </summary>
		private IEnumerable<IParameterEntity> UpdateAutocadParameterSelection(IEnumerable<IParameterEntity> oldList,
			IEnumerable<IParameterEntity> newList)
		{
			if (oldList == null || oldList.Count() == 0)
			{
				_OperationsLog.AddToLog("TransactionManager.UpdateParameterSelection() UserSelection contains no parameters");
				return newList;
			}
			if (newList == null || newList.Count() == 0) return null;

			var selectedOld = oldList.Where(x => x.IsSelectedForTransfer).Select(x => x.Name).ToList();

			var message = (selectedOld == null)
				? "there are no parameters from UserSelection selected for transfer"
				: String.Format("there are {0} parameters from UserSelection selected for for transfer", selectedOld.Count());
			_OperationsLog.AddToLog(String.Format("TransactionManager.UpdateAutocadParameterSelection(): {0}", message));

			// sets the new ones to selected that were previously selected
			newList.Where(x =>
					selectedOld.Contains(x.Name) && x.IsSelectableForTransfer)
				.Select(z =>
				{
					z.IsSelectedForTransfer = true;
					return z;
				}).ToList();

			return newList;
		}

		/// <summary>
		/// Only sets the flag; it takes effect on the next call to
		/// SetParameterSelectionInExternalModel.
		/// </summary>
		public void SaveSelectionToExternalModel(bool save)
		{
			_SaveSelectionToAutoCad = save;
		}


		/// <summary>
		/// Returns null when there is no active database or no parameters; otherwise it returns the
		/// DWG operations' Parameters object itself.
		/// </summary>
		public IEnumerable<IParameterEntity> GetConstraintParameters()
		{
			OperationReturn ret;
			if ((ret = CheckAutocadDatabase(MethodBase.GetCurrentMethod().Name)) != null)
			{
				DataBag.LastOperation = ret;
				return null;
			}

			CallAcad((o) =>
			{
				_DwgOperations.GetConstraintParameters(Active.Database);
			});
			var converter = new MeasurementUnitConverter();
			if (_DwgOperations == null)
			{
				_OperationsLog.AddToLog("dwgops is null");
			}
			if (_DwgOperations.Parameters == null)
			{
				_OperationsLog.AddToLog("dwgops parameters are null");
			}
			if (_DwgOperations != null && _DwgOperations.Parameters != null)
			{
				_OperationsLog.AddToLog($"get constraint parameters count: {_DwgOperations.Parameters.Count()}");

				return _DwgOperations.Parameters;
			}
			else return null;
		}

		/// <summary>
		/// Marks every selectable parameter as selected, then stores and tags the result; with no
		/// parameters it passes null, which empties any stored entry.
		/// </summary>
		public void SetDefaultParameterSelection()
		{
			var parameters = GetConstraintParameters();
			if (parameters != null)
			{
				parameters.ToList().ForEach(x =>
				{
					if (x.IsSelectableForTransfer)
					{
						x.IsSelectedForTransfer = true;
					}
				});
			}

			CreateParameterSelection(parameters);
		}

    //
    // In contrast to other interface calls, this does not create a user
    // selection but just syncs what you gave it with autocad.
    //
		public IEnumerable<IParameterEntity> UpdateParameterSelection(IEnumerable<IParameterEntity> parameters)
		{
			// Returns the input unchanged unless the stored selection for this drawing has
			// selected items. In that case, names selected before are flagged on the input. Stored
			// selected names must be unique, or ToDictionary throws.
			IEnumerable<IParameterEntity> ret = null;

			var dwgName = GetFileName();

			if (UserSelection.ContainsKey(dwgName))
			{
			    
				//if there were parameters in the dwg, merge the two sets.
				if (UserSelection[dwgName] != null && UserSelection[dwgName].Count() > 0)
				{
					//Store Selection Set from previous time formatted
					//for fast and easy lookup.

					var previous = UserSelection[dwgName].Where(x => x.IsSelectedForTransfer).Select(x => x)
						.ToDictionary(x => x.Name, x => x);

				    

					// If there was a previous selection
					if (previous != null && previous.Count() > 0)
					{
						// Filter old selection with the parameters
						ret = parameters.Where(x => previous.ContainsKey(x.Name))
							.Select(x=>
							{
								x.IsSelectedForTransfer = true;
								return x;
							}).Union(parameters.Where(x => !previous.ContainsKey(x.Name)).Select(x => x)).ToList();

						
					
						// false sorts before true, so non-user parameters come first, each group
						// ordered by name.
						ret = ret.OrderBy(x => x.IsUserParameter).ThenBy(x => x.Name);

						return ret;
					}

				}
			}
			return parameters;
		}

		/// <summary>
		/// The file name is passed through to the DWG operations. If they produce no geometry, an
		/// error is written onto the current LastOperation, and the null or empty geometry is still
		/// returned.
		/// </summary>
		public IEnumerable<string> GetGeometry(string fileName)
		{
			OperationReturn ret;
			if ((ret = CheckAutocadDatabase(MethodBase.GetCurrentMethod().Name)) != null)
			{
				DataBag.LastOperation = ret;
				return null;
			}

			_OperationsLog.AddToLog("ExternalModelService.GetGeometry");

			CallAcad((o) =>
			{
				_DwgOperations.GetGeometry(Active.Database, fileName);
			});

			_OperationsLog.AddToLog("ExternalModelService.GetGeometry, returning from creating geometry file");

			if (_DwgOperations.Geometry == null || _DwgOperations.Geometry.Count() == 0)
			{
				// we cannot be 100% sure this is what happened
				DataBag.LastOperation.LastError = _ErrorResources.GetResourceString("Error_exportModel_No_Geometry");
				DataBag.LastOperation.ErrorDescription = "";
			}

			return _DwgOperations.Geometry;
		}

		/// <summary>
		/// Never returns null, so the result can always be used as a UserSelection key.
		/// </summary>
		public string GetFileName()
		{
			if (Active.ActiveDocumentName == null)
				return string.Empty;
			return Active.ActiveDocumentName;
		}

		public void OpenDocumentation()
		{
			DocumentationResolver dr = new DocumentationResolver();
			dr.OpenDocumentationRoot();
			dr = null;
		}

		private void OnDocumentCurrent(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Nulls the entry instead of removing it, so the key stays and readers must check the
		/// value for null.
		/// </summary>
		private void OnDestroyingDocument(object sender, DestroyingDocumentEventArgs e)
		{
			Debug.Assert(UserSelection != null, "UserSelection != null");
			if (UserSelection.ContainsKey(e.DocumentName))
			{
				UserSelection[e.DocumentName] = null;
			}
		}


		/// <summary>
		/// MEF calls this after all imports are assigned, which is why state manager events are
		/// subscribed here rather than in the constructor.
		/// </summary>
		public void OnImportsSatisfied()
		{
			_OperationsLog.AddToLog("transaction manager imports satisfied");
			if (_DwgOperations == null)
			{
				_OperationsLog.AddToLog("dwgops in transaction manager is null");
			}

			_StateManager.DocumentCurrent += OnDocumentCurrent;
			_StateManager.DestroyingDocument += OnDestroyingDocument;
		}

		/// <summary>
		/// Shows the WPF window modally through AutoCAD's application object.
		/// </summary>
		public void ShowDialog(Window window)
		{
			Application.ShowModalWindow(window);
		}
	}
}
