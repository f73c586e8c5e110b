using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace ZipFile
{
    /// <summary>
    /// An entry of a zip archive (an .mph file) by its archive and its full name in it.
    /// </summary>
    public class CompressedFileEntry
    {
        public string ContainerFile { get; set; }
        public string FileName { get; set; }
    }

    /// <summary>
    /// Reads zip archives such as .mph files, through System.IO.Compression.
    /// </summary>
    public static class ZipFile
    {
        /// <summary>
        /// The archive's entries, without their data. A file that is missing or no zip archive
        /// gives an empty list and readError.
        /// </summary>
        public static List<CompressedFileEntry> ReadZipCompressedFile(FileInfo compressedFile, out bool readError)
        {
            var entries = new List<CompressedFileEntry>();
            readError = false;
            try
            {
                using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(compressedFile.FullName))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                        entries.Add(new CompressedFileEntry { ContainerFile = compressedFile.FullName, FileName = entry.FullName });
                }
            }
            catch (Exception)
            {
                readError = true;
            }
            return entries;
        }

        /// <summary>
        /// The entry's data, uncompressed.
        /// </summary>
        public static byte[] GetZipFileEntry(CompressedFileEntry fileEntry)
        {
            using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(fileEntry.ContainerFile))
            using (Stream stream = archive.GetEntry(fileEntry.FileName).Open())
            using (var data = new MemoryStream())
            {
                stream.CopyTo(data);
                return data.ToArray();
            }
        }
    }
}
