namespace Rennetor.NData
{
    /// <summary>
    /// Create an image of an equation.
    /// </summary>
    public class NCreateEquationImageFile : NFileTransfer
    {
        /// <summary>
        /// Target directory for the downloaded file.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// The equation. See EquationImage.m
        /// </summary>
        public string Equation { get; set; }
    }
}
