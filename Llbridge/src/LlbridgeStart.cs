using System;
using System.IO;

public partial class Llbridge
{
    /// <summary>
    /// The bridge is set up from the config.xml beside its library, in the LiveLink's plug-in
    /// folder, when the adaptor first calls it.
    /// </summary>
    static Llbridge()
    {
        readCondigFileAndInitialize(Path.Combine(Path.GetDirectoryName(typeof(Llbridge).Assembly.Location), "config.xml"));
    }

    /// <summary>Writes one line to the log file in the debug folder.</summary>
    private static void saveDebugInfo(string message, bool append)
    {
        using (StreamWriter writer = new StreamWriter(Path.Combine(_debugFolder, _logFile), append))
        {
            writer.WriteLine(message);
        }
    }
}
