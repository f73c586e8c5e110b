using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// The files a CAD add-in stored in an .mph archive, under its save-data folder.
    /// </summary>
    public interface IMphFile
    {
        string FilePath { get; }

        /// <summary>The stored files' names in the archive, e.g. "savedata/info.xml".</summary>
        List<string> GetStoredFileNames();

        /// <summary>Writes the stored file to the folder, under its own file name.</summary>
        void ExtractFile(string storedFileName, string destinationFolder);
    }

    public class MphFile : IMphFile
    {
        private readonly string saveDataFolder;

        public MphFile(string fileName, string saveDataFolder)
        {
            FilePath = fileName;
            this.saveDataFolder = saveDataFolder;
        }

        public string FilePath { get; private set; }

        private List<ZipFile.CompressedFileEntry> StoredEntries()
        {
            bool readError;
            return ZipFile.ZipFile.ReadZipCompressedFile(new FileInfo(FilePath), out readError)
                .Where(entry => entry.FileName.StartsWith(saveDataFolder + "/")).ToList();
        }

        public List<string> GetStoredFileNames()
        {
            return StoredEntries().Select(entry => entry.FileName).ToList();
        }

        public void ExtractFile(string storedFileName, string destinationFolder)
        {
            ZipFile.CompressedFileEntry entry = StoredEntries().First(e => e.FileName == storedFileName);
            File.WriteAllBytes(Path.Combine(destinationFolder, Path.GetFileName(storedFileName)), ZipFile.ZipFile.GetZipFileEntry(entry));
        }
    }
}
