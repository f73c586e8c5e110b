/*
 * Settings for a single view in a perspective layout: docking and display flags, a floating
 * default, a content type and a style tag.
 */
namespace Rennetor.NData
{
    public class NPerspectiveObjectView : NPerspectiveObject
    {
        public bool Detachable { get; set; }
        public string DefaultFloating { get; set; }
        public bool CanAutoHide { get; set; }
        public bool ShowTitle { get; set; }
        public bool Persistent { get; set; }
        public bool AlwaysOpenOnServer { get; set; }
        public bool Optional { get; set; }
        public bool Temporary { get; set; }
        public bool ShowAtStartup { get; set; }
        public string ContentType { get; set; }
        public string StyleTag { get; set; }
        
        public NPerspectiveObjectView()
        {// Default values:
            // Only CanAutoHide and Optional default to true; every other flag starts false and
            // every string starts null.
            CanAutoHide = true;
            Optional = true;
        }
    }
}
