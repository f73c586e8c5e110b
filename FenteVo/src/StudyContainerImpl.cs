namespace FenteVo
{
    using VelteLix;
    using System.Runtime.InteropServices;


    /// <summary>
    /// A .NET COM interface for the model for study that makes it call the underlying model object
    /// in the normal .NET environment.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class StudyContainerImpl : StudyContainer
    { 
        /// <summary>
        /// The wrapped container. No member of this class forwards to it, so the class exposes no
        /// behaviour of its own.
        /// </summary>
        private VelteLix.StudyContainer r;


        /// <summary>
        /// Internal so that instances only come from other wrappers.
        /// </summary>
        internal StudyContainerImpl(VelteLix.StudyContainer r)
        {
            this.r = r;
        }
    }
}
