/*
 * Parameter help given as a count with arrays of method signatures and descriptions.
 */
namespace Rennetor.NData {

    public class NMethodParamInfo {
        public int Count {
            get;
            set;
        }

        public string[] MethodSignature {
            get;
            set;
        }

        public string[] MethodDescription {
            get;
            set;
        }
    }
}
