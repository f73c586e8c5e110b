/*
 * Describes one entry in a zip container. The container's full path is fixed at construction from
 * FileInfo.FullName, and the entry name, offset and sizes are stored in both 32-bit and 64-bit
 * forms. LocalisationResolver treats an entry as non-empty when either uncompressed size is
 * non-zero.
 */
using System.IO;

namespace LLutil
{
    public class CompressedFileMetaData : ICompressedFileMetaData
    {
        public CompressedFileMetaData(FileInfo zipFile)
        {
            ContainerFile = zipFile.FullName;
        }

        public string ContainerFile  {get; private set;}
        public string FileName {get; set;}
        public int RelativeOffset {get; set;}
        public int CompressedSize {get; set;}
        public int UncompressedSize {get; set;}
        public long RelativeOffset64 { get; set; }
        public long CompressedSize64 { get; set; }
        public long UncompressedSize64 { get; set; }
    }
}
