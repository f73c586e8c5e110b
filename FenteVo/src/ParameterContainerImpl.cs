/*
 * Both methods return r's answer directly: hasParam gives a bool for one name, and param gives r's
 * string array, with no dispatch or conversion.
 */
namespace FenteVo 
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM-visible wrapper that forwards parameter queries to a VelteLix.ParameterContainer.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ParameterContainerImpl : ParameterContainer
    {
        /// <summary>
        /// Set once by the internal constructor and read by both methods.
        /// </summary>
        private VelteLix.ParameterContainer r;

        internal ParameterContainerImpl(VelteLix.ParameterContainer r)
        {
            this.r = r;
        }

        public bool hasParam(string pname)
        {
            return r.hasParam(pname);
        }
        public string[] param()
        {
            return r.param();
        }
    }
}
