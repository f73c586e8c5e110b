/*
 * Abstract base for perspective objects, each carrying a view tag.
 */
namespace Rennetor.NData {

    public abstract class NPerspectiveObject {
        public string ViewTag { get; set; }
    }
}
