using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ExcelAddIn1
{
    /// <summary>
    /// The class is COM visible with no generated class interface, so COM clients reach it only
    /// through IRennetorHandler.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class RennetorHandler : IRennetorHandler
    {
        public RennetorHandler()
        {
            Debug.WriteLine("ctor RennetorHandler");
        }

        #region IRennetorHandler Interface
        /// <summary>
        /// Returns a fixed string; nothing is read from the assembly.
        /// </summary>
        public string getversion()
        {
            return "5.1.0.0";
        }
        #endregion
    }
}
