/*
 * Carries out drawing operations for the live link against whichever AutoCAD document is currently
 * active, reached through Active, and reports outcomes through status properties that raise change
 * notifications. The parameter, unit and geometry calls first clear the error and warning text and
 * mark work as running. They then hand the work to a resolver, converter or extractor from one
 * ServiceBuilder, and clear the running flag when done. That builder is created once in the
 * constructor and shares this instance's two lookup dictionaries. GetGeometry passes on a cached
 * length unit that only the unit queries fill in, so one of them must run first.
 */
namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    using Autodesk.AutoCAD.ApplicationServices;
	using Autodesk.AutoCAD.DatabaseServices;
	using Autodesk.AutoCAD.Geometry;
	using Autodesk.AutoCAD.Runtime;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Composition; 
	using System.Linq;
	using Rennetor.LiveLink.AutoCAD.Interfaces; 
	using Rennetor.LiveLink.AutoCAD.Core;

    [PartMetadata("RennetorVersion", "5.2a")]
    public class DwgOperations : IDwgOperations, INotifyPropertyChanged
    {

        #region members

        /// <summary>
        /// Handed to the ServiceBuilder by reference in the constructor, so whatever the builder's
        /// services store here lives as long as this instance.
        /// </summary>
        private Dictionary<string, Handle> HandleLookup = new Dictionary<string, Handle>();
        private Dictionary<string, ObjectId> ObjectIdLookup = new Dictionary<string, ObjectId>();
        /// <summary>
        /// Cached results of GetMeasurementUnits; both stay null until a unit query runs, and
        /// become empty strings if reading the units fails.
        /// </summary>
        private string _LengthUnit { get; set; }
        private string _AngularUnit { get; set; }
        private Constants _Constant = new Constants();
        private string _BackUpFilePath;
        /// <summary>
        /// Never assigned, so it keeps the int default of 0, the INSUNITSDEFTARGET value that
        /// GetAutoCadLinearUnit reports as "undefined".
        /// </summary>
        private readonly int INSUNITSDEFTARGET_UNDEFINED;
        private IDwgServiceBuilder _Builder;
        private IResource _ErrorMessageResources;
        /// <summary>
        /// IsDarkTheme reads COLORTHEME only when the running major version is above this value.
        /// </summary>
        private readonly int AUTOCAD_2014_VERSION_MAJOR = 19;
        private const short DARK_COLOR_THEME = 0;
        private string _LastWarnings;
        private string _LastErrorDetails;
        private string _LastError;
        private bool _ExecutingCommands;
		#endregion

		#region ctor
		[ImportingConstructor]
        public DwgOperations(IResource resources)
        {

            // The resources are required because the ServiceBuilder below receives them for error
            // messages.
            if (resources == null)
            {
                throw new ArgumentNullException("resources");
            }
            this._ErrorMessageResources = resources;           
            _BackUpFilePath = _Constant.BackupFilePath;
            // The builder is given the same dictionary instances, not copies, so both objects work
            // on one shared lookup state.
            _Builder = new ServiceBuilder(HandleLookup, ObjectIdLookup, _ErrorMessageResources);
        }
        #endregion
        #region methods
        public bool ExecutingCommands
        {
            get { return _ExecutingCommands; }
            // The setter raises PropertyChanged, but ResetErrorMessages and the public operations
            // write the backing field directly, so those changes send no notification.
            set { _ExecutingCommands = value; this.OnPropertyChanged("ExecutingCommands"); }
        }
        
        public string LastError
        {
            get { return _LastError; }
            set { _LastError = value; this.OnPropertyChanged("LastError"); }
        }

        public string LastErrorDetails
        {
            get { return _LastErrorDetails; }
            set { _LastErrorDetails = value; this.OnPropertyChanged("LastErrorDetails"); }
        }

        public string LastWarnings
        {
            get { return _LastWarnings; }
            set { _LastWarnings = value; this.OnPropertyChanged("LastWarnings"); }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyname)
        {
            // With no subscribers the event is null, and the check skips raising it.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
        }
        #endregion

        #region Private methods

        private void ResetErrorMessages()
        {
            // The flag is set before the messages are cleared; each caller sets it back to false
            // itself, and an exception thrown in between leaves it true.
            _ExecutingCommands = true;
            this.LastError = string.Empty;
            this.LastErrorDetails = string.Empty;
            this.LastWarnings = string.Empty;
        }

        #endregion
        #region IDwgOperations Members

        public bool IsActiveDocumentReadOnly
        {
            get { return Active.IsReadOnlyDocument; }
        }

        public void SendMessage(string message)
        {
            Active.Editor.WriteMessage(message);
        }

        public bool IsDarkTheme()
        {
            // Example: a major version of 20 with COLORTHEME 0 returns true, while a major version
            // of 19 returns false without reading the variable.
            if ((Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major) > AUTOCAD_2014_VERSION_MAJOR)
            {
                if ((short)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("COLORTHEME") == DARK_COLOR_THEME)
                {
                    return true;
                }
            }
            return false;
        }

        public string GetFileName()
        {
            string filePath = Active.ActiveDocumentName;
            return filePath;
        }

        public string GetDocumentName()
        {
            string filePath = Active.ActiveDocumentName;
            // Keeps only the text after the last backslash, so "C:\work\plan.dwg" gives
            // "plan.dwg"; a name without a backslash is returned whole.
            if (filePath.Contains(@"\"))
            {
                filePath = filePath.Substring(filePath.LastIndexOf(@"\") + 1);
            }
            return filePath;
        }

        /// <summary>
        /// Walks the open documents and stops at the first match; a null collection or no match
        /// gives false.
        /// </summary>
        public bool IsDocumentOpen(string fileName, bool isInTestMode)
        {
            bool found = false;
            DocumentCollection doc = Active.Documents;
            string docName = "";
            if (doc == null)
            {
                return false;
            }
            foreach (Autodesk.AutoCAD.ApplicationServices.Document doc1 in doc)
            {
                if (doc1 != null)
                {
                    if (doc1.Name.Contains(@"\"))
                    {
                        docName = doc1.Name.Substring(doc1.Name.LastIndexOf(@"\") + 1);
                    }
                    else
                    {
                        docName = doc1.Name;
                    }
                    // Outside test mode a document matches on a case-insensitive full-name
                    // equality or if its full name contains fileName. "plan.dwg" therefore matches
                    // "C:\work\plan.dwg", and so does any document whose path merely contains that
                    // text.
                    if (!isInTestMode)
                    {
                        if (string.Equals(doc1.Name, fileName, StringComparison.CurrentCultureIgnoreCase) || doc1.Name.ToLower().Contains(fileName.ToLower()))
                        {
                            found = true;
                            break;
                        }
                    }
                    // In test mode only the name after the last backslash is compared, and it must
                    // equal fileName apart from case.
                    if (isInTestMode)
                    {
                        if (string.Equals(docName, fileName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            found = true;
                            break;
                        }
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Uses the same matching rules as IsDocumentOpen, but also makes the first matching
        /// document the active one before returning true.
        /// </summary>
        public bool ActivateSpecifiedDocument(string fileName, bool isInTestMode)
        {
            bool found = false;
            DocumentCollection doc = Active.Documents;
            string docName = "";
            if (doc == null)
            {
                return false;
            }
            foreach (Autodesk.AutoCAD.ApplicationServices.Document doc1 in doc)
            {
                if (doc1 != null)
                {
                    if (doc1.Name.Contains(@"\"))
                    {
                        docName = doc1.Name.Substring(doc1.Name.LastIndexOf(@"\") + 1);
                    }
                    else
                    {
                        docName = doc1.Name;
                    }
                    if (!isInTestMode)
                    {
                        if (string.Equals(doc1.Name, fileName, StringComparison.CurrentCultureIgnoreCase) || doc1.Name.ToLower().Contains(fileName.ToLower()))
                        {
                            Active.ActiveDocument = doc1;
                            found = true;
                            break;
                        }
                    }

                    if (isInTestMode)
                    {
                        if (string.Equals(docName, fileName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            Active.ActiveDocument = doc1;
                            found = true;
                            break;
                        }
                    }
                }
            }
            return found;
        }

        public IEnumerable<IParameterEntity> GetParameters()
        {
            // The resolver is built over the active database at call time, so results always
            // reflect whichever document is active now.
            ResetErrorMessages();

            DwgParameterResolver resolver = new DwgParameterResolver(Active.Database, _Builder);                     
            IEnumerable<IParameterEntity> dynamicParams = resolver.GetConstraintParameters();
            _ExecutingCommands = false;
            return dynamicParams;
        }

        public void SetParameters(IEnumerable<IParameterEntity> parameters)
        {
            ResetErrorMessages();
            DwgParameterResolver resolver = new DwgParameterResolver(Active.Database, _Builder);
            resolver.SetParameterExpressions(parameters);
            // Names the resolver could not find are not treated as errors; they are only copied to
            // LastWarnings, which ResetErrorMessages has just emptied.
            if (!string.IsNullOrEmpty(resolver.ParamNotFound))
            {
                LastWarnings = resolver.ParamNotFound;
            }
            _ExecutingCommands = false;
        }

        public bool IsSelectionSaved(IParameterEntity entity)
        {
            // A new tagger is created on every call; all three selection methods act on the active
            // database and do not touch the status properties.
            ISynchronizationTagger tagger = _Builder.CreateSynchronizationTagger();
            bool tagged = tagger.IsEntityTaggedForSynchronization(Active.Database, entity);
            return tagged;
        }

        public void AddSelection(IParameterEntity entity)
        {
            ISynchronizationTagger tagger = _Builder.CreateSynchronizationTagger();
            tagger.TagEntityForSynchronization(Active.Database, entity);
        }

        public void RemoveSelection(IParameterEntity entity)
        {

            ISynchronizationTagger tagger = _Builder.CreateSynchronizationTagger();
            tagger.UnTagEntityForSynchronization(Active.Database, entity);
        }

        public string GetAngularUnit()
        {

            ResetErrorMessages();
            // Reading the units fills both cached fields at once; the angular and linear queries
            // differ only in which field they return.
            GetMeasurementUnits(Active.Database);            
            _ExecutingCommands = false;
            return _AngularUnit;
        }

        public string GetLinearUnit()
        {
            ResetErrorMessages();
            GetMeasurementUnits(Active.Database);
            _ExecutingCommands = false;
            return _LengthUnit;
        }

        public IEnumerable<string> GetGeometry(string filename)
        {
            ResetErrorMessages();
            // _LengthUnit is whatever the last unit query cached: null if none has run yet, or
            // empty if that query failed.
            IGeometryExtractor extractor  = _Builder.CreateGeometryExtractor(Active.Database, _LengthUnit);
            IEnumerable<string> geometrics = extractor.GetGeometry(filename);
            // Count() enumerates the result; only an empty result copies the extractor's
            // LastError, so partial output is returned without an error message.
            if (geometrics.Count()==0)
            {
                LastError = extractor.LastError;
            }
            _ExecutingCommands = false;
            return geometrics;
        }
 
        private void GetMeasurementUnits(Database database)
        {
            try
            {
                // The AutoCAD unit names are turned into live link unit names by the converter,
                // and the angular unit comes from the database's Aunits value.
                string linearUnit = this.GetAutoCadLinearUnit(database);
                IMeasurementUnitConverter converter = _Builder.CreateMeasurementUnitConverter();

                string angularUnit = converter.GetAutocadAngularUnit( database.Aunits);    
          
                _LengthUnit = converter.ConvertToRennetorLengthUnit(linearUnit);
                _AngularUnit = converter.ConvertToRennetorAngularUnit(angularUnit );  
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
                // Only AutoCAD runtime exceptions are caught here, and they leave both units
                // empty; any other exception reaches the caller with the running flag still set.
                _LengthUnit = string.Empty;
                _AngularUnit = string.Empty;
            }
        }

        private string GetAutoCadLinearUnit(Database database)
        {
            // A defined drawing unit is returned as its UnitsValue enum name; only an undefined
            // drawing unit falls back to the INSUNITSDEFTARGET system variable.
            if (database.Insunits != UnitsValue.Undefined)
            {
                return database.Insunits.ToString(); 
            }

            // The variable is converted with the invariant culture. A value of 0 gives
            // "undefined", and any other value is cast to UnitsValue and returned as its enum
            // name.
            int target = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("INSUNITSDEFTARGET"),  System.Globalization.CultureInfo.InvariantCulture);

            if (target== INSUNITSDEFTARGET_UNDEFINED)
            {
                return "undefined";
            }

            return ((UnitsValue)target).ToString(); 
        }

        public void ShowModalWindow(System.Windows.Window window)
        {
            // Shows the window as a modal dialog owned by AutoCAD, so the call returns only when
            // the window closes.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(window);
        }

        #endregion
    }
}
