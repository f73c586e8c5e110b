/*
 * Describes one entry of a compressed container: its file name, sizes and relative offset, each in
 * both int and long form, plus the container it belongs to.
 */
namespace Rennetor.LiveLink.Excel.Core.Util
{
    public interface ICompressedFileMetaData
    {
        int CompressedSize { get; set; }
        long CompressedSize64 { get; set; }
        /// <summary>
        /// ContainerFile has no setter, unlike every other member here.
        /// </summary>
        string ContainerFile { get; }
        string FileName { get; set; }
        int RelativeOffset { get; set; }
        long RelativeOffset64 { get; set; }
        int UncompressedSize { get; set; }
        long UncompressedSize64 { get; set; }
    }
}
