/*
 * Implements the CAD-side operations shared by all bridge versions. Each call is forwarded to an
 * injected transaction manager, and the result becomes the list, string or integer code the
 * overridden method returns. A subclass's StartBridge starts the service and calls RegisterEvents,
 * which hooks the state manager's program-close event and the transaction manager's property
 * changes; OnExternalCadProgramClose closes the service, clears the open flag and unhooks both.
 * Error and warning text is copied into LastError, LastErrorDetails and LastWarnings as it
 * changes. A static test-mode flag, set by openModel and cleared by close, changes how documents
 * are named and matched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using System.Globalization;
using System.ComponentModel;

namespace Rennetor.LiveLink.AutoCAD.Bridge
{
    /// <summary>
    /// InheritedExport makes MEF export every concrete subclass under this base type, so each
    /// versioned bridge is discovered without its own Export attribute.
    /// </summary>
    [InheritedExport(typeof(BridgeOperations))]
    public abstract class BridgeOperations : AbstractRennetorBridgeOperations
    {
        /// <summary>
        /// Static, so openModel on one bridge instance switches test mode for every instance until
        /// close resets it.
        /// </summary>
        private static bool m_IsInTestMode;
        /// <summary>
        /// The type code getGeomUnit treats as angular; any other code yields the length unit.
        /// </summary>
        private readonly int _GeometricAngularUnit = 2;
        private NumberFormatInfo _InvariantNumberFormat = CultureInfo.InvariantCulture.NumberFormat;
        /// <summary>
        /// Per-instance guard read by subclass StartBridge overrides; cleared when the external CAD
        /// program closes.
        /// </summary>
        private bool _IsRennetorBridgeOpen;
        private ITransactionManager _TransactionManager;
        private IStateManager _StateManager;

        protected NumberFormatInfo InvariantNumberFormat
        {
            get { return _InvariantNumberFormat; }
        }

        protected bool IsRennetorBridgeOpen
        {
            get
            {
                return _IsRennetorBridgeOpen;
            }
            set
            {
                _IsRennetorBridgeOpen = value;
            }
        }

        protected BridgeOperations(ITransactionManager transactionManager, IStateManager stateManager)
        {
            _TransactionManager = transactionManager;
            _StateManager = stateManager;
        }

        public virtual void StartBridge()
        {

        }

        /// <summary>
        /// Must be paired with DeregisterEvents; calling it twice without deregistering would make
        /// each event fire its handler twice.
        /// </summary>
        protected void RegisterEvents()
        {
            _StateManager.ExternalModelProgramClose += OnExternalCadProgramClose;
            _TransactionManager.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
        }

        public override void OnExternalCadProgramClose(object sender, EventArgs e)
        {
            CloseServiceHost();
            _IsRennetorBridgeOpen = false;
            // Unhooking here lets a later StartBridge subscribe again without stacking handlers.
            DeregisterEvents();
        }

        private void DeregisterEvents()
        {
            _StateManager.ExternalModelProgramClose -= OnExternalCadProgramClose;
            // Removing a freshly created delegate still works, because delegate equality compares
            // target and method, not instance.
            _TransactionManager.PropertyChanged -= new PropertyChangedEventHandler(OnPropertyChanged);
        }

        public ITransactionManager TransactionManager
        {
            get { return _TransactionManager; }
        }

        public IStateManager StateManager
        {
            get { return _StateManager; }
        }

        public string LastError
        {
            get
            {
                return _lastError;
            }
            set
            {
                _lastError = value;
            }
        }

        public string LastErrorDetails
        {
            get
            {
                return _lastErrorDetails;
            }
            set
            {
                _lastErrorDetails = value;
            }
        }

        public string LastWarnings
        {
            get
            {
                return _lastWarnings;
            }
            set
            {
                _lastWarnings = value;
            }
        }

        /// <summary>
        /// Ignores null arguments and any property other than the three error and warning names,
        /// copying only the changed value from the transaction manager.
        /// </summary>
        public void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e != null)
            {
                switch (e.PropertyName)
                {
                    case "LastError":
                        LastError = _TransactionManager.LastError;
                        break;
                    case "LastErrorDetails":
                        LastErrorDetails = _TransactionManager.LastErrorDetails;
                        break;
                    case "LastWarnings":
                        LastWarnings = _TransactionManager.LastWarnings;
                        break;
                    default:
                        break;
                }
            }
        }

        public override List<string> exportModel2(string assocFileName)
        {
            var geomList = _TransactionManager.GetGeometry(assocFileName);
            // The as cast gives null when GetGeometry returns anything other than a List<string>.
            return geomList as List<string>;
        }

        /// <summary>
        /// needAllBodies is not used, and the ids file is passed on as the association file name.
        /// </summary>
        public override List<string> exportModel3(string cadIdsFile, int needAllBodies)
        {
            return exportModel2(cadIdsFile);
        }

        /// <summary>
        /// For example, a type of 2 asks for the angular unit, while 0 or 1 both fall through to
        /// the length unit.
        /// </summary>
        public override string getGeomUnit(int type)
        {
            string geometryUnit = string.Empty;
            if (type == _GeometricAngularUnit)
                geometryUnit = _TransactionManager.GetAngularUnit();
            else
                geometryUnit = _TransactionManager.GetLengthUnit();

            return geometryUnit;
        }
        /// <summary>
        /// warning is written only in the two empty cases. A null selection gives "no parameters
        /// selected", and a selection with no name in inNames gives "no matching parameters".
        /// Otherwise it is left as the caller passed it.
        /// </summary>
        public override List<string> getParameterInfo(string[] inNames, ref string warning)
        {
            var selectedParameters = _TransactionManager.GetSelectedParameters(inNames);
            List<string> parametersList = new List<string>();
            if (selectedParameters == null)
            {
                warning = "no parameters selected";
                return parametersList;
            }
            parametersList = CreateParametersMessage(inNames, selectedParameters);
            if (parametersList.Count == 0)
                warning = "no matching parameters";
            return parametersList;
        }

        /// <summary>
        /// Flattens each included parameter into three consecutive entries: name, unit, expression.
        /// Two matches therefore give a list of six. A null inNames includes every parameter.
        /// </summary>
        List<string> CreateParametersMessage(string[] inNames, IEnumerable<IParameterEntity> parameters)
        {
            List<string> result = new List<string>();
            if (inNames == null)
            {
                parameters.ToList().ForEach(x =>
                {
                    result.Add(x.Name);
                    result.Add(x.RennetorUnit);
                    // The invariant provider keeps a numeric expression's formatting, such as a
                    // period decimal separator, independent of the current culture.
                    result.Add(string.Format(_InvariantNumberFormat, "{0}", x.RennetorExpression));
                });
            }
            else
            {
                // ToDictionary throws ArgumentException if inNames repeats a name. Lookups use the
                // default comparer, so matching is case-sensitive.
                var paramnames = inNames.ToDictionary(x => x);
                parameters.ToList().ForEach(x =>
                {
                    if (paramnames.ContainsKey(x.Name))
                    {
                        result.Add(x.Name);
                        result.Add(x.RennetorUnit);
                        result.Add(string.Format(_InvariantNumberFormat, "{0}", x.RennetorExpression));
                    }
                });
            }
            return result;
        }


        /// <summary>
        /// Only the query "getFileName" is answered; any other string yields an empty string.
        /// </summary>
        public override string queryFeatureType(string featStr)
        {
            switch (featStr)
            {
                case "getFileName":
                    var fileName = _TransactionManager.GetFileName();
                    return fileName;
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Always returns 1. nEquations is ignored, and parameters are set only when both arrays
        /// are non-null and non-empty.
        /// </summary>
        public override int setEquations(int nEquations, string[] names, string[] values)
        {
            int setEquationsResult = 1;
            if (names != null && names.Length > 0 && values != null && values.Length > 0)
            {
                _TransactionManager.SetParameters(names, values);
            }
            return setEquationsResult;
        }

        public override int close()
        {
            // Test mode is cleared before the file closes, so it is reset even if CloseFile
            // reports failure.
            m_IsInTestMode = false;
            return _TransactionManager.CloseFile();
        }

        public override int openModel(string model)
        {
            // A '?' anywhere in the path marks test mode, and every '?' is stripped, so "a.dwg?"
            // opens "a.dwg" with test mode on.
            if (model.Contains("?"))
            {
                model = model.Replace("?","");
                m_IsInTestMode = true;
            }
            return _TransactionManager.OpenFile(model);
        }

        public override void quit()
        {
            _TransactionManager.CloseProgram();
        }

        public override int saveModel(string filename)
        {
            return _TransactionManager.SaveFile(filename);
        }

        public override void setObjectTypeFilter(int objectTypeFilterFlag)
        {
           //No need to support with this CAD environment
        }

        public override void setAssocFlags(int assocFlags)
        {
            //No need to support with this CAD environment
        }

        public override string getActiveDocument(int oneWindow)
        {
            _lastError = "";
            string currentDocument = "";
            if (!m_IsInTestMode)
            {
                // Normal mode reports the file name and test mode the document name. Either is
                // returned with a trailing NUL character appended.
                currentDocument = _TransactionManager.GetFileName() + '\x00';
            }
            else
            {
                currentDocument = _TransactionManager.GetDocumentName() + '\x00';
            }
            if (currentDocument == "")
            {
                _lastError = "No_document_open_in_AutoCAD";
                return null;
            }
            else
            {
                return currentDocument;
            }
        }

        /// <summary>
        /// Returns 1 when the first requested document is current or can be activated, else 0 with
        /// _lastError set. arrayLength is ignored.
        /// </summary>
        public override int selectDocument(int arrayLength, string[] document)
        {
            _lastError = "";
            int returnVal = 0;
            if (_TransactionManager.GetFileName() != "")
            {
                // Outside test mode, a case-insensitive substring also matches, so "part" selects
                // "C:\Part1.dwg".
                if (document.Length != 0 && !m_IsInTestMode &&
                    (string.Equals(document[0], _TransactionManager.GetFileName(), StringComparison.CurrentCultureIgnoreCase)
                    || _TransactionManager.GetFileName().ToLower().Contains(document[0].ToLower())))
                {
                    returnVal = 1;
                }
                else if (document.Length != 0 && m_IsInTestMode &&
                    (string.Equals(document[0], _TransactionManager.GetFileName(), StringComparison.CurrentCultureIgnoreCase)))
                {
                    returnVal = 1;
                }
                else if (document.Length != 0 && _TransactionManager.IsDocumentOpen(document[0], m_IsInTestMode) &&
                    _TransactionManager.ActivateSpecifiedDocument(document[0], m_IsInTestMode))
                {
                    returnVal = 1;
                }
                else
                {
                    _lastError = "The_specified_document_is_not_open_in_AutoCAD";
                }
            }
            else
            {
                // No file name means nothing is open, so no requested document is checked.
                _lastError = "No_document_open_in_AutoCAD";
                returnVal = 0;
            }
            return returnVal;
        }
    }
}
