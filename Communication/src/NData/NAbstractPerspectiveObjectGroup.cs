/*
 * Abstract perspective object that adds relative and absolute size arrays.
 */
namespace Rennetor.NData {
    public abstract class NAbstractPerspectiveObjectGroup : NPerspectiveObject {

        public double[] RelativeSize { get; set; }
        public double[] AbsoluteSize { get; set; }
    }
}
