using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    #pragma warning disable

    /// <summary>
    /// MsoAppLanguageID.
    /// </summary>
    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoAppLanguageID")]
    public enum MsoAppLanguageID
    {
        /// <summary>
        /// msoLanguageIDInstall = 1.
        /// </summary>
        msoLanguageIDInstall = 1,
        /// <summary>
        /// msoLanguageIDUI = 2.
        /// </summary>
        msoLanguageIDUI = 2,
        /// <summary>
        /// msoLanguageIDHelp = 3.
        /// </summary>
        msoLanguageIDHelp = 3,
        /// <summary>
        /// msoLanguageIDExeMode = 4.
        /// </summary>
        msoLanguageIDExeMode = 4,
        /// <summary>
        /// msoLanguageIDUIPrevious = 5.
        /// </summary>
        msoLanguageIDUIPrevious = 5,
    }
    /// <summary>
    /// LanguageSettings.
    /// </summary>
    [ComImport, Guid("000C0353-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface LanguageSettings : _IMsoDispObj
    {
        /// <summary>
        /// LanguageId
        /// </summary>
        /// <param name="Id">MsoAppLanguageID.</param>
        /// <returns>Int.</returns>
        [IndexerName("LanguageID")]
        int this[[In] MsoAppLanguageID Id] { [DispId(1)] get; }
    }
}
