/*
 * Lists the entries of a ZIP archive and pulls single entries out of it, parsing the format by
 * hand from a file stream. ReadZipCompressedFile finds the end-of-central-directory record by
 * scanning backward from the end of the file. When the 32-bit directory offset there is all ones,
 * it follows the zip64 locator instead. It then walks the central directory and builds one
 * CompressedFileMetaData per distinct name. ReadZipFileEntry takes one of those records and a
 * caller-owned stream, seeks to the entry's local header and returns the stored or inflated bytes.
 * GetZipFileEntry and ExtractZipFileEntry open the container named in the record, call
 * ReadZipFileEntry, and turn any failure into null or false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;


namespace Rennetor.LiveLink.Excel.Core.Util
{

    /// <summary>
    /// Keeps no state between calls besides constants. Every method except ReadZipFileEntry opens
    /// and closes its own stream on the container.
    /// </summary>
    public class ZipFileReader : IZipFileReader
    {
        /// <summary>
        /// Each signature is compared with four file bytes packed into an int through BitArray,
        /// which keeps the file's little-endian order. So the bytes 50 4B 01 02 match
        /// GlobalSignature.
        /// </summary>
        private const int EndOfCentralDirectorySignature = 0x06054b50;
        private const int Zip64EndOfCentralDirectoryLocatorSignature = 0x07064b50;
        private const int Zip64EndOfCentralDirectorySignature = 0x06064b50;
        private const int GlobalSignature = 0x02014b50;
        private const int LocalHeaderFileSignature = 0x04034b50;
        /// <summary>
        /// Header id of the zip64 extended information block inside an entry's extra field.
        /// </summary>
        private const short Zip64ExtraFieldSignature = 1;
        /// <summary>
        /// Largest uncompressed-to-compressed size ratio that ReadZipFileEntry accepts. For
        /// example, a 100-byte compressed entry may declare at most 103200 bytes uncompressed.
        /// </summary>
        private const int MaxDeflateExpansionRatio = 1032;

        /// <summary>
        /// Method to extract file information for multiple files in a zip container.
        /// The zip file container only allows appending files to end of zip container
        /// and not to the beginning. Therefore, all files need to be processed and saved
        /// before saving the zip file container, so the header offset positions
        /// are accurate.
        /// </summary>
        /// <param name="compressedFile">Zip file container</param>
        /// <returns>List of file entry information found in the zip file container.</returns>
        ///
        public List<ICompressedFileMetaData> ReadZipCompressedFile(FileInfo compressedFile)
        {
            // Filled as records are parsed. It is returned only when the whole walk ends without
            // an exception.
            var compressedFiles = new List<ICompressedFileMetaData>();
            try
            {
                // Names already added, used to keep only the first central directory record for
                // each name.
                var foundFiles = new List<string>();
                using (var fstream = File.OpenRead(compressedFile.FullName))
                {

                    var foundCentralDirectory = false;
                    var foundEndOfCentralDirectory = false;
                    var foundEndOfCentralDirectory64 = false;
                    var foundEndOfCentralDirectoryLocator64 = false;
                    byte[] lenBytes2Find;
                    int bytesRead;
                    BitArray b;
                    // One-element buffer shared by both backward scans; each CopyTo overwrites its
                    // single value.
                    int[] lenAsInt = new int[1];
                    // Only a variable-length comment can follow the end record, so the scan starts
                    // four bytes before the end and steps back one byte at a time. Position 0
                    // itself is never tested. With no match, foundEndOfCentralDirectory stays
                    // false and the directory search later starts at offset 0.
                    for (var position = fstream.Length - 4; position > 0; position--)
                    {
                        fstream.Position = position;
                        lenBytes2Find = new byte[4];
                        bytesRead = fstream.Read(lenBytes2Find, 0, lenBytes2Find.Length);
                        if (bytesRead != 4) break;
                        b = new BitArray(lenBytes2Find);
                        b.CopyTo(lenAsInt, 0);

                        if (lenAsInt[0] == EndOfCentralDirectorySignature)
                        {
                            foundEndOfCentralDirectory = true;
                            // Skips the two disk numbers, both entry counts and the directory
                            // size, 12 bytes in all, to reach the 4-byte central directory offset.
                            fstream.Position = fstream.Position + 2;
                            fstream.Position = fstream.Position + 2;
                            fstream.Position = fstream.Position + 2;
                            fstream.Position = fstream.Position + 2;
                            fstream.Position = fstream.Position + 4;
                            var centralDirOffset = new byte[4];
                            fstream.Read(centralDirOffset, 0, 4);
                            var lenFileEntry = new int[1];
                            b = new BitArray(centralDirOffset);
                            b.CopyTo(lenFileEntry, 0);
                            // An offset of -1 (all bits set) means the real offset is in the zip64
                            // record. The stream returns to the signature so that the locator scan
                            // below starts from there.
                            if (lenFileEntry[0] == -1)
                            { //zip64 EOCD
                                foundEndOfCentralDirectory64 = true;
                                fstream.Position = position;
                                break; //now find zip64 end of central directory locator
                            }
                            var commentLen2Read = new byte[2];
                            fstream.Read(commentLen2Read,0,2);
                            var commentIntLen = new int[1];
                            b = new BitArray(commentLen2Read);
                            b.CopyTo(commentIntLen, 0);
                            var commentBytes2Read = new byte[commentIntLen[0]];
                            fstream.Read(commentBytes2Read,0,commentIntLen[0]);
                            var comment = Encoding.ASCII.GetString(commentBytes2Read);
                            // Jumps to the start of the central directory given by the 32-bit
                            // offset; the forward search below begins here.
                            fstream.Position = lenFileEntry[0];
                            break;
                        }
                    }

                    if (foundEndOfCentralDirectory64)
                    {
                        // The locator precedes the end-of-central-directory record, so this scan
                        // also runs backward, starting at that record's own signature.
                        for (var position = fstream.Position; position > 0; position--)
                        {
                            fstream.Position = position;
                            lenBytes2Find = new byte[4];
                            bytesRead = fstream.Read(lenBytes2Find, 0, lenBytes2Find.Length);
                            if (bytesRead != 4) break;
                            b = new BitArray(lenBytes2Find);
                            b.CopyTo(lenAsInt, 0);
                            if (lenAsInt[0] == Zip64EndOfCentralDirectoryLocatorSignature)
                            {
                                // The 8-byte field after the disk number is the absolute offset of
                                // the zip64 end-of-central-directory record, and the stream then
                                // seeks there.
                                fstream.Position = fstream.Position + 4; //skip disk start number
                                var centralStartEntryOffset = new byte[8];
                                fstream.Read(centralStartEntryOffset, 0, 8);
                                var lenFileEntry = new long[1];
                                lenFileEntry[0] = BitConverter.ToInt64(centralStartEntryOffset, 0);
                                fstream.Position = fstream.Position + 4; //skip total number of disks
                                fstream.Position = lenFileEntry[0];
                                lenBytes2Find = new byte[4];
                                bytesRead = fstream.Read(lenBytes2Find, 0, lenBytes2Find.Length);
                                if (bytesRead != 4) break;
                                b = new BitArray(lenBytes2Find);
                                b.CopyTo(lenAsInt, 0);
                                // A wrong signature at that offset leaves
                                // foundEndOfCentralDirectoryLocator64 false, which sends the
                                // central directory search to offset 0.
                                if (lenAsInt[0] != Zip64EndOfCentralDirectorySignature)
                                {
                                    foundEndOfCentralDirectoryLocator64 = false;
                                    break;
                                }
                                //zip64 end of central directory record found
                                foundEndOfCentralDirectoryLocator64 = true;
                                // These skips cover 44 bytes of fixed fields, so the next 8 bytes
                                // read are the central directory offset, at byte 48 of the record.
                                fstream.Position = fstream.Position + 8; //size of zip64 eocd record
                                fstream.Position = fstream.Position + 2; //creator version started
                                fstream.Position = fstream.Position + 2; //version to extract container
                                fstream.Position = fstream.Position + 4; //number of this disk
                                fstream.Position = fstream.Position + 4; //disk where central dir starts
                                fstream.Position = fstream.Position + 8; //number of central dir record in this disk
                                fstream.Position = fstream.Position + 8; //total number of central directory records on all disks
                                fstream.Position = fstream.Position + 8; //size of this central directory
                                centralStartEntryOffset = new byte[8];
                                fstream.Read(centralStartEntryOffset, 0, 8);
                                lenFileEntry = new long[1];
                                lenFileEntry[0] = BitConverter.ToInt64(centralStartEntryOffset, 0);
                                fstream.Position = lenFileEntry[0];
                                break;
                            }
                        }
                    }

                    if (!foundEndOfCentralDirectory) fstream.Position = 0;
                    if (foundEndOfCentralDirectory64 && !foundEndOfCentralDirectoryLocator64) fstream.Position = 0;

                    // Each pass reads and advances four bytes, so a signature is matched only at
                    // the start position plus a multiple of four. After a correct jump, the first
                    // read matches. The loop stops once fewer than five bytes remain.
                    while (fstream.Position + 4 < fstream.Length)
                    {
                        var lenBytesToFind = new byte[4];
                        var bytesReadToFind = fstream.Read(lenBytesToFind, 0, lenBytesToFind.Length);
                        if (bytesReadToFind != 4) break;
                        var b1 = new BitArray(lenBytesToFind);
                        var lenAsInt1 = new int[1];
                        b1.CopyTo(lenAsInt1, 0);
                        if (lenAsInt1[0] == GlobalSignature)
                        {
                            foundCentralDirectory = true;
                            break;
                        }
                    }
                    if (foundCentralDirectory)
                    {
                        // Each pass starts right after a central directory signature. It skips 16
                        // bytes (version, flags, method, time, date and CRC), then reads the
                        // compressed size, uncompressed size, and the name, extra and comment
                        // lengths. After skipping 8 more bytes it reads the local header offset:
                        // 42 bytes before the name.
                        var nopeCentralDirectoryFound = false;
                        while (!nopeCentralDirectoryFound)
                        {
                            fstream.Position = fstream.Position + 2;
                            fstream.Position = fstream.Position + 2;
                            fstream.Position = fstream.Position + 2;
                            fstream.Position = fstream.Position + 2;
                            fstream.Position = fstream.Position + 2;
                            fstream.Position = fstream.Position + 2;
                            fstream.Position = fstream.Position + 4;
                            var bb = new byte[4];
                            fstream.Read(bb, 0, 4);
                            BitArray b2 = new BitArray(bb);
                            int[] compressedSizeAsInt = new int[1];
                            b2.CopyTo(compressedSizeAsInt, 0);

                            var fileLength = new byte[4];
                            fstream.Read(fileLength, 0, 4);
                            var lenAsInt2 = new int[1];
                            b2 = new BitArray(fileLength);
                            b2.CopyTo(lenAsInt2, 0);
                            //////file name length
                            var minorLength = new byte[2];
                            fstream.Read(minorLength, 0, 2);
                            var minorLenAsInt = new int[1];
                            b2 = new BitArray(minorLength);
                            b2.CopyTo(minorLenAsInt, 0);

                            //////extra field length
                            var extraFieldLength = new byte[2];
                            fstream.Read(extraFieldLength, 0, 2);
                            var extraFieldLengthAsInt = new int[1];
                            b2 = new BitArray(extraFieldLength);
                            b2.CopyTo(extraFieldLengthAsInt, 0);

                            //////file comment length
                            var trailingZeroLength = new byte[2];
                            fstream.Read(trailingZeroLength, 0, 2);
                            var trailingZeroLengthAsInt = new int[1];
                            b2 = new BitArray(trailingZeroLength);
                            b2.CopyTo(trailingZeroLengthAsInt, 0);

                            fstream.Position = fstream.Position + 2; //skip disk number where file starts
                            fstream.Position = fstream.Position + 2; //skip internal file attributes
                            fstream.Position = fstream.Position + 4; //skip external file attributes

                            var offsetAsBytes = new byte[4];
                            fstream.Read(offsetAsBytes, 0, 4);
                            var offsetAsInt = new int[1];
                            b2 = new BitArray(offsetAsBytes);
                            b2.CopyTo(offsetAsInt, 0);
                            //////file name

                            var fileNameLength2Read = new byte[minorLenAsInt[0]];
                            fstream.Read(fileNameLength2Read, 0, minorLenAsInt[0]);
                            // ASCII decoding turns every byte above 127 into '?'. The duplicate
                            // check and the returned FileName both use this decoded form.
                            var fileName = Encoding.ASCII.GetString(fileNameLength2Read);
                            long? uncompressedSize64Bits = null;
                            long? compSize64Bits = null;
                            long? relativeOffset64Bits = null;
                            // A 32-bit field of -1 has its real value in the zip64 extra field.
                            // That field holds only the flagged values, ordered uncompressed size,
                            // compressed size, offset, so the reads below follow that order and
                            // skip unflagged ones.
                            if (compressedSizeAsInt[0] == -1 || lenAsInt2[0] == -1 || offsetAsInt[0] == -1)
                            {
                                //find the zip64 extra field holding the 64 bit values
                                var markCurrentPosition = fstream.Position;
                                var headerID = new byte[2];
                                fstream.Read(headerID, 0, headerID.Length);
                                var extraFieldId = BitConverter.ToInt16(headerID, 0);
                                // Only the first block of the extra field is examined. If it is
                                // not the zip64 block, the 64-bit values stay null.
                                if (extraFieldId == Zip64ExtraFieldSignature)
                                {
                                    //size of extra field
                                    var extraFieldBytes = new byte[2];
                                    fstream.Read(extraFieldBytes, 0, extraFieldBytes.Length);
                                    var extraFieldSize = BitConverter.ToInt16(extraFieldBytes, 0);
                                    if (extraFieldSize >= 8 && lenAsInt2[0] == -1)
                                    {
                                        var uncompressedBytes = new byte[8];
                                        fstream.Read(uncompressedBytes, 0, 8);
                                        uncompressedSize64Bits = BitConverter.ToInt64(uncompressedBytes, 0);
                                    }

                                    if (compressedSizeAsInt[0] == -1)
                                    {
                                        var compressedBytes = new byte[8];
                                        fstream.Read(compressedBytes, 0, 8);
                                        compSize64Bits = BitConverter.ToInt64(compressedBytes, 0);
                                    }

                                    if (offsetAsInt[0] == -1)
                                    {
                                        var relativeOffsetBytes = new byte[8];
                                        fstream.Read(relativeOffsetBytes, 0, 8);
                                        relativeOffset64Bits = BitConverter.ToInt64(relativeOffsetBytes, 0);
                                    }
                                }
                                // Seeking from the saved start by the declared extra length
                                // realigns the stream, however much the block held and whatever
                                // blocks follow it.
                                fstream.Position = markCurrentPosition + extraFieldLengthAsInt[0];
                            }
                            else
                            {
                                fstream.Position = fstream.Position + extraFieldLengthAsInt[0]; //skip the field
                            }
                            // Skips the entry comment so the stream lands on the next four-byte
                            // signature.
                            fstream.Position = fstream.Position + trailingZeroLengthAsInt[0];

                            // A later record with a name already seen is parsed but dropped, so
                            // the list keeps the first occurrence of each name.
                            if (!foundFiles.Contains(fileName))
                            {
                                foundFiles.Add(fileName);
                                var compressedFileMetaData = new CompressedFileMetaData(compressedFile)
                                    {
                                        FileName = fileName,
                                        RelativeOffset = offsetAsInt[0],
                                    };
                                // The 32-bit properties keep -1 when a 64-bit value applies, and
                                // ReadZipFileEntry checks for -1 to choose between them. Without a
                                // zip64 block, the 64-bit properties are left unset.
                                if (relativeOffset64Bits.HasValue) compressedFileMetaData.RelativeOffset64 = relativeOffset64Bits.Value;
                                compressedFileMetaData.CompressedSize = compressedSizeAsInt[0];
                                if (compSize64Bits.HasValue) compressedFileMetaData.CompressedSize64 = compSize64Bits.Value;
                                compressedFileMetaData.UncompressedSize = lenAsInt2[0];
                                if (uncompressedSize64Bits.HasValue) compressedFileMetaData.UncompressedSize64 = uncompressedSize64Bits.Value;
                                compressedFiles.Add(compressedFileMetaData);
                            }

                            // The next signature decides the walk. Another central directory
                            // record loops with the position just past it; anything else, or a
                            // short read, ends the list.
                            var bytesRead1 = new byte[4];
                            var b3 = fstream.Read(bytesRead1, 0, bytesRead1.Length);
                            if (b3 != 4)
                            {
                                break;
                            }
                            BitArray bits = new BitArray(bytesRead1);
                            var validHeader = new int[1];
                            bits.CopyTo(validHeader, 0);
                            if (validHeader[0] != GlobalSignature)
                            {
                                nopeCentralDirectoryFound = true;
                            }

                            if (validHeader[0] != EndOfCentralDirectorySignature) continue;
                                foundEndOfCentralDirectory = true;                               
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs and rethrows, so a failure never returns a partial list as the whole.
                Debug.WriteLine(e.Message);
                throw;
            }

            return compressedFiles;
        }
        
        /// <summary>
        /// Seeks the caller's stream to the entry's local header, skips the header using the local
        /// name and extra lengths, and returns a buffer of exactly the declared uncompressed size.
        /// The stream is left open, positioned after the bytes read.
        /// </summary>
        public byte[] ReadZipFileEntry(Stream infile, ICompressedFileMetaData fileEntry)
        {
            //valid header signature at offset 0 should exist
            //local header fields
            long compressedSize = fileEntry.CompressedSize != -1
                                      ? fileEntry.CompressedSize
                                      : fileEntry.CompressedSize64;
            // A value of -1 selects the 64-bit property. Any other negative value stays negative
            // and is rejected by the check below.
            long uncompressedSize = fileEntry.UncompressedSize != -1
                                        ? fileEntry.UncompressedSize
                                        : fileEntry.UncompressedSize64;
            // Rejects sizes before anything is read. The compressed size must fit in the stream,
            // and the uncompressed size may be at most 1032 times the compressed size, so a 0-byte
            // compressed entry must declare 0. This throw is outside the try and is not written to
            // Debug output.
            if (compressedSize < 0 || compressedSize > infile.Length ||
                uncompressedSize < 0 || uncompressedSize > compressedSize * MaxDeflateExpansionRatio)
            {
                throw new InvalidDataException(string.Format("Invalid size recorded for file {0}.",
                                                             fileEntry.FileName));
            }
            // Sized from the declared value bounded above. The returned array always has this
            // length.
            var fileDataExtracted = new Byte[uncompressedSize];
            try
            {
                //or fileEntry.RelativeOffset64
                if (fileEntry.RelativeOffset != -1)
                {
                    infile.Position = fileEntry.RelativeOffset;
                }
                else
                {
                    infile.Position = fileEntry.RelativeOffset64;
                }
                var actualInfo = new byte[4];
                infile.Read(actualInfo, 0, actualInfo.Length);
                var b = new BitArray(actualInfo);
                int[] headerInt = new int[1];
                b.CopyTo(headerInt, 0);
                // The four bytes at the entry's offset must be a local file header signature;
                // otherwise the entry is rejected.
                if (headerInt[0] != LocalHeaderFileSignature)
                {
                    throw new ApplicationException(string.Format("File header not found for file {0}.",
                                                                 fileEntry.FileName));
                }
                infile.Read(new byte[2], 0, 2);
                var info2Decode0 = new byte[2];
                infile.Read(info2Decode0, 0, 2);
                b = new BitArray(info2Decode0);
                var encrypted = b[0];
                var compressionType = b[3];
                // Compression method: 0 is treated as stored, and any other value is inflated with
                // DeflateStream.
                var decodedInfo0 = new byte[2];
                infile.Read(decodedInfo0, 0, 2);
                b = new BitArray(decodedInfo0);
                int[] compression1 = new int[1];
                b.CopyTo(compression1, 0);
                // Skips the last modification time, date and CRC-32.
                infile.Position = infile.Position + 8;

                // The local compressed size is read past. The data length comes from fileEntry,
                // which holds the central directory sizes.
                var fileLength = new byte[4];
                infile.Read(fileLength, 0, 4);
                b = new BitArray(fileLength);
                int[] lenAsInt = new int[1];
                b.CopyTo(lenAsInt, 0);
                var lengthFileFound = lenAsInt[0];

                // These four bytes are the local uncompressed size, also read past.
                var fileRawDate = new byte[4];
                infile.Read(fileRawDate, 0, 4);

                var fileNamelen2Read = new byte[2];
                infile.Read(fileNamelen2Read, 0, 2);
                int[] fileNamelenInt = new int[1];
                b = new BitArray(fileNamelen2Read);
                b.CopyTo(fileNamelenInt, 0);

                var extraFieldLen2Read = new byte[2];
                infile.Read(extraFieldLen2Read, 0, 2);
                int[] extraLenInt = new int[1];
                b = new BitArray(extraFieldLen2Read);
                b.CopyTo(extraLenInt, 0);

                var fileNameB2Read = new byte[fileNamelenInt[0]];
                infile.Read(fileNameB2Read, 0, fileNamelenInt[0]);
                var fileNameFound = Encoding.ASCII.GetString(fileNameB2Read);
                // The local extra field length can differ from the central one, so it is taken
                // from this header to find where the data starts.
                infile.Position = infile.Position + extraLenInt[0];

                var compressedDataEntry = new Byte[compressedSize];
                infile.Read(compressedDataEntry, 0, compressedDataEntry.Length);
                // Stored data is copied up to the shorter of the two lengths. If fewer bytes were
                // stored than declared, the rest of the result stays zero.
                if (compression1[0] == 0)
                {
                    Array.Copy(compressedDataEntry, fileDataExtracted,
                               Math.Min(compressedDataEntry.Length, fileDataExtracted.Length));
                }
                else
                using (var msStream = new MemoryStream(compressedDataEntry))
                {
                    using (var decompressionStream = new DeflateStream(msStream, CompressionMode.Decompress))
                    {
                        var totalRead = 0;
                        // Inflates straight into the result until it is full or the stream ends.
                        // Any data past the declared size is left unread.
                        while (totalRead < fileDataExtracted.Length)
                        {
                            var bytesRead = decompressionStream.Read(fileDataExtracted, totalRead,
                                                                     fileDataExtracted.Length - totalRead);
                            if (bytesRead == 0) break;
                            totalRead += bytesRead;
                        }
                        // A stream that ends early throws here, and the catch below logs and
                        // rethrows it.
                        if (totalRead != fileDataExtracted.Length)
                        {
                            throw new ApplicationException("Data wasn't decompressed correctly.");
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Debug.WriteLine(e.Message);
                throw;
            }
            return fileDataExtracted;
        }

        public bool ExtractZipFileEntry(ICompressedFileMetaData fileEntry, string extractDirectory)
        {
            // The directory is created outside the try, so a failure here propagates instead of
            // returning false.
            if (!Directory.Exists(extractDirectory))
            {
                Directory.CreateDirectory(extractDirectory);
            }
            try
            {
                byte[] file2Save;
                using (var fileContainerStream = File.OpenRead(fileEntry.ContainerFile))
                {
                    file2Save = ReadZipFileEntry(fileContainerStream, fileEntry);
                    fileContainerStream.Close();
                }
                // Backslashes become '/' so that Path.GetFileName drops folder parts on any
                // platform, and entries sharing a file name in different folders overwrite each
                // other. A folder entry ending in '/' yields an empty name: Path.Combine returns
                // the directory itself, File.Create throws, and false is returned.
                var fileName = Path.Combine(extractDirectory,
                                            Path.GetFileName(fileEntry.FileName.Replace('\\', '/')));
                using (var fileToWriteTo = File.Create(fileName))
                {
                    fileToWriteTo.Write(file2Save, 0, file2Save.Length);
                    fileToWriteTo.Close();
                }
            }
            catch(Exception)
            {
                // Any failure while reading or writing, including a rejected size, becomes false
                // without logging.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null instead of throwing when the container cannot be opened or the entry fails
        /// any check in ReadZipFileEntry.
        /// </summary>
        public byte[] GetZipFileEntry(ICompressedFileMetaData fileEntry)
        {
            byte[] fileExtracted;
            try
            {
                using (var fileContainerStream = File.OpenRead(fileEntry.ContainerFile))
                {
                    fileExtracted = ReadZipFileEntry(fileContainerStream, fileEntry);
                }
            }
            catch(Exception e)
            {
                Debug.WriteLine(e.Message);
                return null;
            }
            return fileExtracted;
        }
    }
}
