using System.Runtime.InteropServices;

namespace Rennetor {
    /// <summary>
    /// Calls into the NVIDIA driver library; on machines without it the P/Invoke throws and the
    /// call is swallowed.
    /// </summary>
    internal class OptimusEnabler
    {

        [DllImport("nvapi64.dll",
           EntryPoint = "NvAPI_Initialize")]
        private static extern int NvAPI_Initialize();

        /// <summary>
        /// Initializes the NVIDIA API, ignoring any failure (e.g. when nvapi64.dll is missing).
        /// </summary>
        public static void Initialize()
        {
            // Catches everything, including DllNotFoundException and EntryPointNotFoundException,
            // so the launch continues on non-NVIDIA systems.
            try
            {
                NvAPI_Initialize();
            }
            catch { }
        }

    }

}
