namespace Rennetor.NData
{
    /// <summary>
    /// Specifies a desktop tag and a view tag.
    /// These two tags specify a container (which resides within a desktop)
    /// which contains widgets. These widgets will show up as tabs in the
    /// view when the view becomes active.
    /// </summary>
    public class NViewTag
    {
        /// <summary>
        /// The view container that contains the widgets.
        /// </summary>
        public string ViewContainer { get; set; }

        /// <summary>
        /// The tag of the newly selected view.
        /// </summary>
        public string ViewTag { get; set; }
    }
}
