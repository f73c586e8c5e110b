namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using Core.Interfaces;

    /// <summary>
    /// Com Visible handler class for use with Excel Macros
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class RennetorHandler : IRennetorHandler
    {
        /// <summary>
        /// COM creates this type from macros, so it needs a public parameterless constructor.
        /// </summary>
        public RennetorHandler()
        {
            Debug.WriteLine("ctor RennetorHandler");
        }

        public string getversion()
        {
            // The version string is fixed in code and is not read from the assembly.
            return "5.2.1.0";
        }
    }
}
