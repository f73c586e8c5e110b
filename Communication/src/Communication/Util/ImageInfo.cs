namespace Communication.Util {
    /// <summary>
    /// Size and resolution of an image file that an IImageFileHandler created; ErrorString is set
    /// instead when the equation could not be rendered.
    /// </summary>
    public class ImageInfo {
        public int Width { get; set; }
        public int Height { get; set; }
        public int Dpi { get; set; }
        public string ErrorString { get; set; }
    }
}
