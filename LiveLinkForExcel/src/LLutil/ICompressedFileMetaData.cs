/*
 * Carries a compressed entry's file name, container file, sizes and relative offset. Each size and
 * the offset come as both an int and a long.
 */
namespace LLutil
{
    public interface ICompressedFileMetaData
    {
        int CompressedSize { get; set; }
        long CompressedSize64 { get; set; }

        /// <summary>
        /// ContainerFile is read-only, unlike every other member here.
        /// </summary>
        string ContainerFile { get; }
        string FileName { get; set; }

        int RelativeOffset { get; set; }
        long RelativeOffset64 { get; set; }

        int UncompressedSize { get; set; }
        long UncompressedSize64 { get; set; }
    }
}
