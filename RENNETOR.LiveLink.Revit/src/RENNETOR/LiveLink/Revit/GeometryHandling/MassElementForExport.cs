namespace RENNETOR.LiveLink.Revit.GeometryHandling
{
    using RENNETOR.LiveLink.Revit.Interfaces;

    /// <summary>
    /// This class is used to identify a Revit mass element which is composed of either massing floors or massing
    /// zones. The key data of this class is the element Id which is passed to the C# API to get the corresponding
    /// mass element.
    /// </summary>
    public class MassElementForExport : IMassElementForExport
    {
        /// <summary>
        /// Gets or sets the element ID
        /// </summary>
        public int ElementId { get; set; }

        /// <summary>
        /// Gets or sets the unique id
        /// </summary>
        public string UniqueId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to create a selection. This can be for references or
        /// in case the element is part of an assembly like it is the case for massing elements.
        /// </summary>
        public bool CreateSelection { get; set; }
    }
}
