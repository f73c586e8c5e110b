namespace MineLia.Controls
{
    /// <summary>
    /// The layout of one perspective, kept by the window per perspective type.
    /// </summary>
    public class PerspectiveDefinition
    {
        public PerspectiveUtil.PerspectiveType Type { get; set; }
    }
}
