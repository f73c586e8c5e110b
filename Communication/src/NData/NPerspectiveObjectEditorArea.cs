/*
 * Perspective group that holds one editor view and a list of singleton views, all
 * NPerspectiveObjectView; the list starts empty.
 */
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NPerspectiveObjectEditorArea : NAbstractPerspectiveObjectGroup
    {
        public List<NPerspectiveObjectView> SingletonViews { get; set; }
        public NPerspectiveObjectView EditorView { get; set; }
        
        public NPerspectiveObjectEditorArea()
        {
            SingletonViews = new List<NPerspectiveObjectView>();
        }
    }
}
