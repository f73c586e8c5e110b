namespace Rennetor.NData
{
    public class NDisconnectInfo
    {
        public string ModelPath { get; set; }
        /// <summary>
        /// Array of licenses found invalid.
        /// 
        /// This has the same effect that the mph-file has been moved
        /// so to somewhere it can not be loaded because the model 
        /// has not been licensed for that type.
        /// </summary>
        public string[] Licenses { get; set; }

        /// <summary>
        /// Set of blocked licenses on the client.
        /// </summary>
        public string[] BlockedLicenses { get; set; }
        /// <summary>
        /// Not documented here; another license-name array sent with the disconnect.
        /// </summary>
        public string[] NoTestLicenses { get; set; }
    }
}
