using System.Collections.Generic;
using System.IO;

namespace LLutil
{
    public interface IZipFileReader
    {
        /// <summary>
        /// Returns false if the entry could not be written to extractDirectory.
        /// </summary>
        bool ExtractZipFileEntry(ICompressedFileMetaData fileEntry, string extractDirectory);

        byte[] GetZipFileEntry(ICompressedFileMetaData fileEntry);

        /// <summary>
        /// Lists the entries of the archive without reading their data.
        /// </summary>
        List<ICompressedFileMetaData> ReadZipCompressedFile(FileInfo compressedFile);

        /// <summary>
        /// Read the data for a zip entry. 
        /// 
        /// This function probably shouldn's be part of the public interface, unless you want to test it.
        /// Use GetZipFileEntry() instead.
        /// 
        /// </summary>
        /// <param name="infile">The zip file open for reading</param>
        /// <param name="fileEntry">The file entry in the zip file to read</param>
        byte[] ReadZipFileEntry(Stream infile, ICompressedFileMetaData fileEntry);

    }
}
