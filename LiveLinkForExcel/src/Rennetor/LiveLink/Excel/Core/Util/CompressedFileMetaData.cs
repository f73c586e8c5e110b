/*
 * Describes one entry inside a compressed container file. The container's full path is fixed at
 * construction. The entry's name, offset and sizes, in both 32-bit and 64-bit form, are set
 * independently afterwards.
 */
using System.IO;

namespace Rennetor.LiveLink.Excel.Core.Util
{
    public class CompressedFileMetaData : ICompressedFileMetaData
    {
        public CompressedFileMetaData(FileInfo zipFile)
        {
            // A null zipFile throws NullReferenceException here.
            ContainerFile = zipFile.FullName;
        }

        #region Implementation of ICompressedFileMetaData

        public string ContainerFile { get; private set; }
        public string FileName { get; set; }
        public int RelativeOffset { get; set; }
        public int CompressedSize { get; set; }
        public int UncompressedSize { get; set; }
        public long RelativeOffset64 { get; set; }
        public long CompressedSize64 { get; set; }
        public long UncompressedSize64 { get; set; }
        #endregion
    }
}
