/*
 * One factory method that builds an ImageInfo from a file path and an equation string.
 */
namespace Communication.Util {
    public interface IImageFileHandler {
        ImageInfo CreateEquationImageFile(string filePath, string equation);
    }
}
