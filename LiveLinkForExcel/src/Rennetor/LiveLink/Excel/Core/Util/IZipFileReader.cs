/*
 * Lists the entries of a zip archive as ICompressedFileMetaData, then takes an entry back to
 * extract it into a directory or to return its bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Rennetor.LiveLink.Excel.Core.Util
{
    public interface IZipFileReader
    {
        Boolean ExtractZipFileEntry(ICompressedFileMetaData fileEntry, string extractDirectory);
        byte[] GetZipFileEntry(ICompressedFileMetaData fileEntry);
        List<ICompressedFileMetaData> ReadZipCompressedFile(FileInfo compressedFile);
        byte[] ReadZipFileEntry(Stream infile, ICompressedFileMetaData fileEntry);
    }
}
