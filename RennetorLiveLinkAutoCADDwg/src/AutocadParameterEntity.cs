using Autodesk.AutoCAD.DatabaseServices;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    /// <summary>
    /// Holds parameter information for a parameter stored in the DWG.
    /// </summary>
    public class AutocadParameterEntity : IAutocadParameterEntity
    {
        #region IAutocadParameterEntity Members

        /// <summary>
        /// Native AutoCAD identifiers; the string Handle and ObjectID further down hold the same
        /// kind of data as text.
        /// </summary>
        public Handle AcadHandle { get; set; }

        public ObjectId AcadObjectId { get; set; }

        public string Name { get; set; }

        public string AutocadExpression { get; set; }

        /// <summary>
        /// The AutoCAD and Rennetor sides each keep their own expression and unit, so a value can
        /// be converted in either direction.
        /// </summary>
        public string RennetorExpression { get; set; }

        public string AutocadUnit { get; set; }

        public string RennetorUnit { get; set; }

        public string ParameterType { get; set; }

        public string RennetorName { get; set; }

        public string NominalValue { get; set; }
        /// <summary>
        /// Selectable says whether the parameter may be transferred; Selected says whether the user
        /// chose it.
        /// </summary>
        public bool IsSelectedForTransfer { get; set; }
        public bool IsUserParameter { get; set; }
        public bool IsSelectableForTransfer { get; set; }
        #endregion

        public string RoundedExpression { get; set; }

        public string Handle { get; set; }

        public string ObjectID { get; set; }

        public bool HasExtensionDictionary { get; set; }

        /// <summary>
        /// Set when the entity carries the marker read from configuration
        /// (RennetorParameterSynchronizationMarker).
        /// </summary>
        public bool HasSynchronizationTag { get; set; }

        public string SynchronizationVersion { get; set; }
    }
}
