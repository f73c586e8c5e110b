/*
 * Lists and reads ZIP archive entries by parsing the records by hand, using System.IO.Compression
 * only to inflate data. ReadZipCompressedFile scans backwards from the end for the
 * end-of-central-directory record. It follows the zip64 locator when the 32-bit directory offset
 * is 0xFFFFFFFF, then walks the central directory headers into CompressedFileMetaData objects.
 * ReadZipFileEntry takes one such entry, seeks to its local header in an open stream and returns
 * the stored or inflated bytes. ExtractZipFileEntry and GetZipFileEntry open the entry's container
 * file and wrap ReadZipFileEntry; the first writes a file and returns success, the second returns
 * the bytes or null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.IO.Compression;

namespace LLutil
{
    /// <summary>
    /// Has no fields; each method opens or receives its own stream, so one instance can be reused
    /// across archives.
    /// </summary>
    public class ZipFileReader : IZipFileReader
    {
        /// <summary>
        /// Returns one metadata object per distinct file name, in central directory order.
        /// Multi-byte fields are decoded by wrapping the bytes in a BitArray and copying the bits
        /// into an int, which yields the little-endian value: bytes 50 4B 05 06 become 0x06054b50.
        /// A 4-byte field of FF FF FF FF therefore reads as -1, and that is how the zip64 markers
        /// are detected below.
        /// </summary>
        public List<ICompressedFileMetaData> ReadZipCompressedFile(FileInfo compressedFile)
        {
            
            List<ICompressedFileMetaData> metadata = new List<ICompressedFileMetaData>();
            try
            {
                List<string> fileNames = new List<string>();

                using (FileStream inzipfile = File.OpenRead(compressedFile.FullName))
                {
                    bool endOfCDfound = false;
                    bool zip64header = false;
                    bool locator64found = false;
                    bool zip64ECDfound=false;

                    // Only a comment of up to 65535 bytes can follow the end record. Stepping back
                    // one byte at a time from the last possible signature position therefore meets
                    // the last occurrence of the signature first.
                    for (long i = inzipfile.Length - 4; i > 0; i--)
                    {
                        inzipfile.Position = i;
                        byte[] intbuffer = new byte[4];

                        int byterr = inzipfile.Read(intbuffer, 0, intbuffer.Length);

                        //read each int and check if the signature matches End of Central Directory
                        if (byterr != 4)
                            break;

                        BitArray intarr = new BitArray(intbuffer);
                        int[] val = new int[1];
                        intarr.CopyTo(val, 0);

                        //zip32header
                        if (val[0] == 0x06054b50)
                        {
                            endOfCDfound = true;

                            //read end of central dir properties

                            //diskNumber
                            inzipfile.Position = inzipfile.Position + 2;

                            //number of the disk with the start of CD
                            inzipfile.Position = inzipfile.Position + 2;

                            //Total number of entries in CD on this disk
                            inzipfile.Position = inzipfile.Position + 2;

                            //Total number of entries in CD
                            inzipfile.Position = inzipfile.Position + 2;

                            //Size of CD
                            inzipfile.Position = inzipfile.Position + 4;

                            //Offset of start of CD relative to the beginning of the archive
                            byte[] offsetendbuffer = new byte[4];
                            // After the signature, four 2-byte fields and the 4-byte directory
                            // size have been skipped, so this reads the directory offset at 16
                            // bytes into the record.
                            inzipfile.Read(offsetendbuffer, 0, 4);
                            int[] valo=new int[1];
                            intarr = new BitArray(offsetendbuffer);
                            intarr.CopyTo(valo, 0);

                            //if the value is -1, zip64 is true
                            if (valo[0] == -1)
                            {
                                // An offset of 0xFFFFFFFF, read as -1, means the real value is in
                                // the zip64 records. The position goes back to the signature so
                                // that the locator search starts here and moves backwards.
                                zip64header = true;
                                inzipfile.Position = i;
                                break;
                            }

                            //Comment length
                            byte[] commbuffer = new byte[2];
                            // The 2-byte comment length reads as an unsigned value from 0 to
                            // 65535, and that many comment bytes are consumed.
                            inzipfile.Read(commbuffer, 0, 2);
                            int[] commval = new int[1];
                            intarr = new BitArray(commbuffer);
                            intarr.CopyTo(commval, 0);


                            //comments
                            byte[] comm = new byte[commval[0]];
                            inzipfile.Read(comm, 0, commval[0]);
                            string comments = Encoding.ASCII.GetString(comm);


                            // The uint cast keeps offsets between 2 and 4 GB positive. A stored
                            // 0x90000000 reads as a negative int but becomes position 2415919104.
                            inzipfile.Position = (uint)valo[0];
                            break;
                        }
                    }


                    //read zip64 EOCD locator information
                    if (zip64header)
                    {
                        // The zip64 locator sits just before the end record, so the search walks
                        // backwards from the end record's position.
                        for(long i= inzipfile.Position;i>0;i--)
                        {
                            inzipfile.Position = i;

                            byte[] intbuffer = new byte[4];
                             int byterr = inzipfile.Read(intbuffer, 0, intbuffer.Length);

                            if (byterr != 4)
                                break;

                            BitArray intarr = new BitArray(intbuffer);
                            int[] val = new int[1];
                            intarr.CopyTo(val, 0);

                            ////read locator64 file
                            ////zip64header
                            if (val[0] == 0x07064b50)
                            {
                                //skip the disk with the start of the zip64 EOCD
                                inzipfile.Position = inzipfile.Position + 4;

                                // After a 4-byte disk number, the locator holds the 8-byte
                                // absolute position of the zip64 end record. BitConverter reads it
                                // in the machine's byte order, which matches ZIP's little-endian
                                // order on little-endian hardware.
                                byte[] beg64=new byte[8];
                                inzipfile.Read(beg64, 0, 8);
                                long[] begofz64 = new long[1];
                                begofz64[0] = BitConverter.ToInt64(beg64, 0);

                                //skip total disks
                                inzipfile.Position = inzipfile.Position + 4;


                                // Jumps to the zip64 end record. If its signature does not match,
                                // zip64ECDfound stays false and the directory search later starts
                                // from byte 0.
                                inzipfile.Position = begofz64[0];

                                intbuffer = new byte[4];
                                 byterr = inzipfile.Read(intbuffer, 0, intbuffer.Length);

                                if (byterr != 4)
                                    break;

                                intarr = new BitArray(intbuffer);
                                val = new int[1];
                                intarr.CopyTo(val, 0);

                                if (val[0] != 0x06064b50)
                                {
                                    zip64ECDfound = false;
                                    break;
                                }

                                zip64ECDfound = true;

                                //size of zip64 EOCD
                                inzipfile.Position = inzipfile.Position + 8;

                                //version made by
                                inzipfile.Position = inzipfile.Position + 2;

                                //version needed to extract
                                inzipfile.Position = inzipfile.Position + 2;

                                //number of this disk
                                inzipfile.Position = inzipfile.Position + 4;

                                //number of the disk with the start of the central directory
                                inzipfile.Position = inzipfile.Position + 4;

                                //total number of entries in the central directory on this disk
                                inzipfile.Position = inzipfile.Position + 8;

                                //The total number of entries in the central directory
                                inzipfile.Position = inzipfile.Position + 8;

                                //size of the central directory
                                inzipfile.Position = inzipfile.Position + 8;

                                //offset of start of central directory with respect to the starting disk number
                                byte[] offsetz64buffer = new byte[8];
                                // The skips above pass 44 bytes: size, two versions, two disk
                                // numbers, two entry counts and directory size. This leaves the
                                // 8-byte directory offset at 48 bytes into the record.
                                inzipfile.Read(offsetz64buffer, 0, 8);
                                long[] valoz64 = new long[1];
                                valoz64[0] = BitConverter.ToInt64(offsetz64buffer, 0);

                                inzipfile.Position = valoz64[0];
                                break;
                                
                            }
                        }
                    }




                    //move to the central directory
                    if (!endOfCDfound)
                        inzipfile.Position = 0;

                    // When no end record was found, or a zip64 archive's zip64 end record was not
                    // found, the header search below starts at byte 0 instead of at the directory
                    // offset.
                    if(zip64header)
                        if (!zip64ECDfound)
                            inzipfile.Position = 0;

                    //the first int is 33639248
                    while (inzipfile.Position+4<inzipfile.Length && !locator64found)
                    {
                        // Reads whole 4-byte words from the current position. At the directory
                        // offset the first read matches, leaving the stream just past the
                        // signature, where the field parsing below expects it.
                        byte[] intbuffer = new byte[4];
                        int byterr = inzipfile.Read(intbuffer, 0, intbuffer.Length);

                        if (byterr != 4)
                            break;

                        BitArray intarr = new BitArray(intbuffer);
                        int[] val = new int[1];
                        intarr.CopyTo(val, 0);


                        if (val[0] == 0x02014b50)
                        {
                            //one CDH record
                            locator64found = true;
                        }
                    }

                    // Each pass parses the fixed 42 bytes after a central directory signature,
                    // then the name, extra field and comment, and ends by reading the next
                    // signature.
                    if (locator64found)
                    {
                        bool cduplocator = false;

                        while (cduplocator == false)
                        {
                            //skipping other members of the structure
                            inzipfile.Position = inzipfile.Position + 2;//version
                            inzipfile.Position = inzipfile.Position + 2;//version need 
                            inzipfile.Position = inzipfile.Position + 2;//flags
                            inzipfile.Position = inzipfile.Position + 2;//compression
                            inzipfile.Position = inzipfile.Position + 2;//last mod time
                            inzipfile.Position = inzipfile.Position + 2;//last mod date
                            inzipfile.Position = inzipfile.Position + 4;//CRC 32
                            // Compressed and uncompressed sizes are read as 32-bit ints.
                            // 0xFFFFFFFF reads as -1 and marks a value held in the zip64 extra
                            // field.
                            byte[] cszbuffer = new byte[4];
                            inzipfile.Read(cszbuffer, 0, 4);
                            int[] csz = new int[1];
                            BitArray intarr = new BitArray(cszbuffer);
                            intarr.CopyTo(csz, 0);

                            byte[] unczbuffer = new byte[4];
                            inzipfile.Read(unczbuffer, 0, 4);
                            int[] uncz = new int[1];
                            intarr = new BitArray(unczbuffer);
                            intarr.CopyTo(uncz, 0);

                            // The name, extra field and comment lengths are 2-byte unsigned
                            // values, so each is between 0 and 65535.
                            byte[] fnbuffer = new byte[2];
                            inzipfile.Read(fnbuffer, 0, 2);
                            int[] fnsz = new int[1];
                            intarr = new BitArray(fnbuffer);
                            intarr.CopyTo(fnsz, 0);

                            byte[] efbuffer = new byte[2];
                            inzipfile.Read(efbuffer, 0, 2);
                            int[] efsz = new int[1];
                            intarr = new BitArray(efbuffer);
                            intarr.CopyTo(efsz, 0);

                            byte[] fcbuffer = new byte[2];
                            inzipfile.Read(fcbuffer, 0, 2);
                            int[] fcsz = new int[1];
                            intarr = new BitArray(fcbuffer);
                            intarr.CopyTo(fcsz, 0);


                            inzipfile.Position = inzipfile.Position + 2;//disk number
                            inzipfile.Position = inzipfile.Position + 2;//internal file attributes
                            inzipfile.Position = inzipfile.Position + 4;//external file attributes

                            // This is the offset of the entry's local header; -1 here also defers
                            // to the zip64 extra field.
                            byte[] offsetbuffer = new byte[4];
                            inzipfile.Read(offsetbuffer, 0, 4);
                            int[] offset = new int[1];
                            intarr = new BitArray(offsetbuffer);
                            intarr.CopyTo(offset, 0);

                            //read file name
                            byte[] fn = new byte[fnsz[0]];
                            inzipfile.Read(fn, 0, fnsz[0]);
                            // Names are decoded as UTF-8; ASCII names decode the same either way.
                            string filename = Encoding.UTF8.GetString(fn);

                            //read extra field,64
                            long? sz64 = null;
                            long? csz64 = null;
                            long? offset64 = null;

                            // The extra field is inspected only when a 32-bit field holds the
                            // marker. Only its first block is read, and 64-bit values are taken
                            // only when that block's ID is 1, the zip64 block.
                            if (csz[0] == -1 || uncz[0] == -1 || offset[0] == -1)
                            {
                                long begef = inzipfile.Position;

                                //read header id
                                byte[] hbuffer = new byte[2];
                                inzipfile.Read(hbuffer, 0, hbuffer.Length);
                                short[] headerid = new short[1];
                                headerid[0] = BitConverter.ToInt16(hbuffer, 0);

                                if (headerid[0] == 1)
                                {
                                    //data size
                                    byte[] sizebyte = new byte[2];
                                    inzipfile.Read(sizebyte, 0, sizebyte.Length);
                                    short[] szshort = new short[1];
                                    szshort[0] = BitConverter.ToInt16(sizebyte, 0);

                                    // Zip64 values come in a fixed order: uncompressed size,
                                    // compressed size, then offset. Each is present only when its
                                    // 32-bit field is -1, so the reads follow that order. If only
                                    // the offset is -1, the first 8 data bytes are the offset.
                                    if (szshort[0] >= 8 && uncz[0] == -1)
                                    {
                                        //file data
                                        byte[] dbuffer = new byte[8];
                                        inzipfile.Read(dbuffer, 0, 8);
                                        sz64 = BitConverter.ToInt64(dbuffer, 0);
                                    }


                                    if (csz[0] == -1)
                                    {
                                        //file data
                                        byte[] dbuffer = new byte[8];
                                        inzipfile.Read(dbuffer, 0, 8);
                                        csz64 = BitConverter.ToInt64(dbuffer, 0);
                                    }

                                    if (offset[0] == -1)
                                    {
                                        //file data
                                        byte[] dbuffer = new byte[8];
                                        inzipfile.Read(dbuffer, 0, 8);
                                        offset64 = BitConverter.ToInt64(dbuffer, 0);
                                    }
                                }

                                // Jumping to the start of the extra field plus its length realigns
                                // the stream however many bytes were read above. With a 28-byte
                                // extra field, the stream ends up 28 bytes past begef.
                                inzipfile.Position = begef + efsz[0];
                            }
                            else
                            {
                                //just move to the comments
                                inzipfile.Position = inzipfile.Position + efsz[0];
                            }

                            // Skips the file comment, leaving the stream on the next record's
                            // signature.
                            inzipfile.Position = inzipfile.Position + fcsz[0];

                            // A name that appears again later in the directory is dropped, so the
                            // first record for each name wins.
                            if (!fileNames.Contains(filename))
                            {
                                fileNames.Add(filename); //save file without duplicates
                                // The 32-bit fields are stored even when they are -1.
                                // ReadZipFileEntry checks for -1 to decide whether to use the
                                // 64-bit property instead.
                                CompressedFileMetaData ziphead = new CompressedFileMetaData(compressedFile) { FileName = filename, RelativeOffset = offset[0] };
                                if (offset64 != null)
                                {
                                    ziphead.RelativeOffset64 = (long)offset64;
                                }

                                ziphead.CompressedSize = csz[0];
                                if (csz64 != null)
                                {
                                    ziphead.CompressedSize64 = (long)csz64;
                                }

                                ziphead.UncompressedSize = uncz[0];
                                if (sz64 != null)
                                {
                                    ziphead.UncompressedSize64 = (long)sz64;
                                }

                                metadata.Add(ziphead);
                            }


                            byte[] intbuf = new byte[4];
                            int byttr = inzipfile.Read(intbuf, 0, intbuf.Length);

                            //read the next int and check if another central directory record follows
                            if (byttr != 4)
                                break;

                            intarr = new BitArray(intbuf);
                            int[] lval = new int[1];
                            intarr.CopyTo(lval, 0);

                            // Any other signature ends the loop, including the end record's. A
                            // short read also ends it through the break above.
                            if (lval[0] != 0x02014b50)
                            {
                                cduplocator = true;
                            }


                            if (lval[0] == 0x06054b50)
                            {
                                endOfCDfound = true;
                            }
                        }
                    }
                }
            }

            //in case of locked file it doesn't temper others so manage the locked file

            catch (Exception e)
            {
                // Any exception, such as a locked or truncated file, ends the parse and is passed
                // on, so a partial list is never returned as the whole.
                Debug.WriteLine(e.Message);
                throw;
            }

            return metadata;
        }

        /// <summary>
        /// Reads the local header at the entry's offset and inflates its data. Sizes come from the
        /// central directory metadata, because with flag bit 3 set the local header may hold zeros.
        /// Every failure is logged and passed on to the caller.
        /// </summary>
        public byte[] ReadZipFileEntry(System.IO.Stream infile, ICompressedFileMetaData fileEntry)
        {
                    //uncompress it 
            byte[] uncomp = new byte[0];
            long uncompressedSize;
            // Uses the 32-bit size unless it holds the -1 marker. The uint cast turns a size above
            // 2 GB that was read as a negative int back into its unsigned value: -1610612736
            // becomes 2684354560.
            if (fileEntry.UncompressedSize != -1)
            {
                 uncompressedSize = (uint)fileEntry.UncompressedSize;
            }
            else
            {
                uncompressedSize = fileEntry.UncompressedSize64; 
            }
           
           try
            {
            // A negative value can only come from the 64-bit field, since the uint cast above
            // never yields one.
            if (uncompressedSize < 0)
            {
                throw new Exception(string.Format("Invalid uncompressed size for file {0}.", fileEntry.FileName));
            }

                //read the file
            if (fileEntry.RelativeOffset != -1)
                infile.Position = (uint)fileEntry.RelativeOffset;
            else
            {
                //zip64
                infile.Position = fileEntry.RelativeOffset64;
            }

            //begin of the header id
            byte[] headbuffer = new byte[4];
            // The position was chosen by the same -1 rule, using RelativeOffset or
            // RelativeOffset64. A local header signature must be found there, otherwise an
            // exception is thrown.
            infile.Read(headbuffer, 0, headbuffer.Length);
            BitArray intarr = new BitArray(headbuffer);
            int[] val = new int[1];
            intarr.CopyTo(val, 0);

            //check if the signature matches the local file header
            if (val[0] != 0x04034b50)
            {
                throw new Exception(string.Format("File header not found for file {0}.", fileEntry.FileName));
            }

            //version needed to extract
            byte[] versionbuffer = new byte[2];
            infile.Read(versionbuffer, 0, 2);

                //general bit flag
            byte[] flag = new byte[2];
            infile.Read(flag, 0, 2);
            intarr = new BitArray(flag);
            bool fourtenencryp = intarr[0];
            bool undepfourtenflag=intarr[3];

            //compression method
            byte[] cmbuffer = new byte[2];
            // The compression method decides below between returning the bytes as stored (0) and
            // inflating them.
            infile.Read(cmbuffer, 0, 2);
            intarr = new BitArray(cmbuffer);
            int[] val2 = new int[1];
            intarr.CopyTo(val2, 0);

            //we don't need other stuff
            infile.Position = infile.Position + 8;// last mod time
            // last mod date
            // CRC-32

            //compressed size
            byte[] csbuffer = new byte[4];
            infile.Read(csbuffer, 0, 4);
            intarr = new BitArray(csbuffer);
            int[] val3 = new int[1];
            intarr.CopyTo(val3, 0);

            byte[] skipbuffer = new byte[4];
            infile.Read(skipbuffer, 0, 4);

            //file name length
            byte[] fnbuffer =  new byte[2];
            // The file name and extra field lengths are needed to skip those fields and reach the
            // data that follows.
            infile.Read(fnbuffer, 0 , 2);
            int[] val4 = new int[1];
            intarr = new BitArray(fnbuffer);
            intarr.CopyTo(val4, 0);

            //extra field length
            byte[] efbuffer = new byte[2];
            infile.Read(efbuffer, 0, 2);
            int[] val5 = new int[1];
            intarr = new BitArray(efbuffer);
            intarr.CopyTo(val5, 0);

            //get the file name
            byte[] fn = new byte[val4[0]];
            infile.Read(fn, 0, val4[0]);
            string filename = System.Text.Encoding.ASCII.GetString(fn);

            //skip extra field data
            infile.Position = infile.Position + val5[0];



            long compressedSize;
            // The compressed size follows the same -1 rule and uint cast as the uncompressed size.
            if (fileEntry.CompressedSize != -1)
            {
                compressedSize = (uint)fileEntry.CompressedSize;
            }
            else
            {
                compressedSize = fileEntry.CompressedSize64;
            }

            // The size must fit in what remains of the stream after the header. This also keeps
            // the allocation below within the file's remaining length.
            if (compressedSize < 0 || compressedSize > infile.Length - infile.Position)
            {
                throw new Exception(string.Format("Invalid compressed size for file {0}.", fileEntry.FileName));
            }

            byte[] compressedbyte = new byte[compressedSize];

            //read the next sequence as compressed data
            infile.Read(compressedbyte, 0,  compressedbyte.Length);

            //stored entries hold the data as is
            if (val2[0] == 0)
                return compressedbyte;

            // Any method other than 0 is inflated as raw Deflate data without a zlib header, which
            // is how ZIP stores method 8.
            using (MemoryStream inputStream = new MemoryStream(compressedbyte))
            {
                using (DeflateStream zlibStream = new DeflateStream(inputStream, CompressionMode.Decompress))
                using (MemoryStream outputStream = new MemoryStream())
                {
                    byte[] chunk = new byte[81920];
                    long remaining = uncompressedSize;
                    int byteread;
                    // Each read asks for at most the bytes still expected, so the output never
                    // exceeds uncompressedSize. For example, 200000 bytes arrive as 81920, 81920
                    // and 36160. A zero-byte read ends the loop early.
                    while (remaining > 0 && (byteread = zlibStream.Read(chunk, 0, (int)Math.Min(chunk.Length, remaining))) > 0)
                    {
                        outputStream.Write(chunk, 0, byteread);
                        remaining -= byteread;
                    }
                    // A stream that ends early leaves the output short. The throw is logged below
                    // and passed on.
                    if (outputStream.Length != uncompressedSize)
                        throw new Exception("Data wasn't decompressed correctly.");
                    uncomp = outputStream.ToArray();
                }
            }
           }

            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                throw;
            }

            return uncomp;
        }


        /// <summary>
        /// Writes one entry into extractDirectory and reports success. The directory is created
        /// before the try, so a failure there throws instead of returning false. Any later failure,
        /// in reading or in writing, returns false.
        /// </summary>
        public bool ExtractZipFileEntry(ICompressedFileMetaData fileEntry, string extractDirectory)
        {
            if (!Directory.Exists(extractDirectory))
            {
                Directory.CreateDirectory(extractDirectory);
            }

            byte[] uncomp;
            
            try
            {
                //if zip file is locked
                using (FileStream inzipfile = File.OpenRead(fileEntry.ContainerFile))
                {
                    // A failure to read the entry throws, so no file is written and false is
                    // returned.
                    uncomp = this.ReadZipFileEntry(inzipfile,  fileEntry);
                    inzipfile.Close();
                }

               

                //write the file
                string filetodump = null;

                // Only the part after the last "/" is kept, so folders inside the archive are
                // flattened: "data/sub/a.txt" becomes a.txt in extractDirectory. Entries with the
                // same file name in different folders replace one another, since File.Create
                // overwrites an existing file.
                if (fileEntry.FileName.Contains("/"))
                {
                    filetodump = Path.Combine(extractDirectory, fileEntry.FileName.Substring(fileEntry.FileName.LastIndexOf("/") + 1));
                }
                else
                {
                    // Names without "/" go through Path.GetFileName, which on Windows also strips
                    // any part up to a backslash.
                    filetodump = Path.Combine(extractDirectory, Path.GetFileName(fileEntry.FileName));
                }

                using (FileStream outfile = File.Create(filetodump))
                {
                    outfile.Write(uncomp, 0, uncomp.Length);
                    outfile.Close();
                }



            }

            catch (Exception)
            {
              
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns null when the container cannot be opened or the entry cannot be decoded.
        /// </summary>
        public byte[] GetZipFileEntry(ICompressedFileMetaData fileEntry)
        {
            byte[] ret;
            try
            {
                // Opens the container named in the metadata on each call and closes it when the
                // read ends, whether it succeeds or throws.
                using (FileStream inzipfile = File.OpenRead(fileEntry.ContainerFile))
                {
                    ret = this.ReadZipFileEntry(inzipfile, fileEntry);            
                }
                
            }

                catch (Exception e)
                {
                    Debug.WriteLine(e.Message);

                    
                    return null;
                }

                return ret;
        }
    }
}
