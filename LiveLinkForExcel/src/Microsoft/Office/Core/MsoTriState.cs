using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    #pragma warning disable 

    /// <summary>
    /// MsoTriState.
    /// </summary>
    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoTriState")]
    public enum MsoTriState
    {
        /// <summary>
        /// msoTrue = -1.
        /// </summary>
        msoTrue = -1,
        /// <summary>
        /// msoFalse = 0.
        /// </summary>
        msoFalse = 0,
        /// <summary>
        /// msoCTrue = 1.
        /// </summary>
        msoCTrue = 1,
        /// <summary>
        /// msoTriStateToggle = -3.
        /// </summary>
        msoTriStateToggle = -3,
        /// <summary>
        /// msoTriStateMixed = -2.
        /// </summary>
        msoTriStateMixed = -2,
    }
}
