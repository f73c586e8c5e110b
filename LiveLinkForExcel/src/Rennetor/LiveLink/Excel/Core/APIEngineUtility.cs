using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    /// <summary>
    /// The host and port the client API is connected to (missing from the sources; as ModelUtility
    /// forwards to VelteLix's ModelUtil, this forwards to its APIEngine).
    /// </summary>
    public class APIEngineUtility : IAPIEngine
    {
        public string Host()
        {
            return VelteLix.Engine.APIEngine.Host();
        }

        public string Port()
        {
            return VelteLix.Engine.APIEngine.Port();
        }
    }
}
