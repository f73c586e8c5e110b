namespace Rennetor.LiveLink.AutoCAD
{
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    /// <summary>
    /// A drawing parameter as the parameter dialog shows it and as values come back from the
    /// solver: one row of the selector, grouped by ParameterType.
    /// </summary>
    public class ConstraintParameter : IParameterEntity
    {
        public string Name { get; set; }

        public string AutocadExpression { get; set; }

        public string RennetorExpression { get; set; }

        public string AutocadUnit { get; set; }

        public string RennetorUnit { get; set; }

        public string ParameterType { get; set; }

        public string RennetorName { get; set; }

        public string NominalValue { get; set; }

        public bool IsSelectedForTransfer { get; set; }

        public bool IsUserParameter { get; set; }

        public bool IsSelectableForTransfer { get; set; }

        public string RoundedExpression { get; set; }

        public string Handle { get; set; }

        public string ObjectID { get; set; }

        public bool HasExtensionDictionary { get; set; }

        public bool HasSynchronizationTag { get; set; }

        public string SynchronizationVersion { get; set; }
    }
}
