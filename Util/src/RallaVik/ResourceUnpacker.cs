/*
 * Extracts selected prefixes from a zip archive into a target directory through a native library,
 * and skips prefixes already extracted from the same archive version. A ".timestamp" file in the
 * target directory records the archive's last write time on its first line and one extracted
 * prefix per following line. The working directory is switched to the target for the native calls
 * and restored in a finally block.
 */
namespace RallaVik {
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

public class ResourceUnpacker
{
	/// <summary>
	/// Returned instead of a native result code when the zip file is missing.
	/// </summary>
	public const int ARCHIVE_DOES_NOT_EXIST = 200;

	private static ISet<string> unpacked = new HashSet<string>();

	public static int CopyFromArchive(string zipFilename, string targetDir, string prefix, int minLength) {
		return CopyFromArchive(zipFilename, targetDir, new string[]{prefix}, minLength);
	}

	public static int CopyFromArchive(string zipFilename, string targetDir, string prefix, int minLength, bool forceReplace) {
		return CopyFromArchive(zipFilename, targetDir, new string[]{prefix}, minLength, forceReplace);
	}

	public static int CopyFromArchive(string zipFilename, string targetDir, string[] prefixes, int minLength) {
		return CopyFromArchive(zipFilename, targetDir, prefixes, minLength, false);
	}

	public static int CopyFromArchive(string zipFilename, string targetDir, string[] prefixes, int minLength, bool forceReplace)	{
		string zipPrefix = zipFilename + "/";

		//Test if archive exists
		if(!File.Exists(zipFilename))
			return ARCHIVE_DOES_NOT_EXIST;

		// Save current directory
		string currentDir = Directory.GetCurrentDirectory();

		//Target directory
		if(!File.Exists(targetDir))
			Directory.CreateDirectory(targetDir);

		//Test if already extracted
		const string timestampFilename = ".timestamp";
		string timestampPath = targetDir + "/" + timestampFilename;
		string archiveTimestamp = null;
		HashSet<string> alreadyUnpacked = new HashSet<string>();
		HashSet<string> toUnpack = new HashSet<string>();
		if (File.Exists(timestampPath)) {
			try	{
				string[] lines = File.ReadAllLines(timestampPath);
				if (lines.Length > 0) {
					archiveTimestamp = lines[0];
					for (int i=1; i<lines.Length; i++)
						alreadyUnpacked.Add(lines[i]);
				}
			} catch (IOException) {
				// Ignore
			}
		}
		DateTime zipTS = File.GetLastWriteTime(zipFilename);
		bool cacheValid = false;
		DateTime putativeArchiveTimestamp;
		// A missing or empty timestamp file leaves archiveTimestamp null, so parsing fails and the
		// cache counts as invalid.
		if (DateTime.TryParse(archiveTimestamp, CultureInfo.InvariantCulture, DateTimeStyles.None, out putativeArchiveTimestamp)) {
			// The tolerance is 10,000,000 ticks, which is one second, because the "s" format drops
			// fractions. For example, a write time of 12:00:00.4 is stored as 12:00:00, a
			// difference of 0.4 s, so the cache is still valid.
			cacheValid = Math.Abs(zipTS.Ticks - putativeArchiveTimestamp.Ticks) < 10000000;
		}
		if (!cacheValid) {
			alreadyUnpacked.Clear();
		}
		foreach (string prefix in prefixes)
		{
			// A prefix is extracted when forced, when it is not listed, or when the archive
			// changed.
			if (forceReplace || !alreadyUnpacked.Contains(prefix) || !cacheValid) {
				//This fix is to circumvent the need to extract the entire zip each time there is a change but also non everything all the time
				toUnpack.Add(prefix);
			}
		}
		//Everything already extracted?
		System.Int32 extractRes;
		if (toUnpack.Count == 0)
			return 0;

		// Made absolute while the old working directory still applies, since relative paths would
		// break after the change below.
		zipFilename = Path.GetFullPath(zipFilename);
		timestampPath = Path.GetFullPath(timestampPath);
		Directory.SetCurrentDirectory(targetDir);



		try
		{
			Boolean tempCopy = true;
			//Check filenames encodings
			var lis = zipFilename;
			foreach (var elem in lis)
			{
				// Any character outside 32–127 makes the code work from a local copy of the
				// archive instead of the original path.
				if (elem < 32 || elem > 127)
				{
						//We need to make a copy of the archive to an iso-8859-1 filename based
						tempCopy = false;
						break;
				}
			}

			//Make a temporary copy of the archive if its name contains non-valid characters like äöüÄÖÜŠŽŒŚÁÀÂÉÈÊÎÏÔŸÚÙÑÇÆ
			string archiveCopy = null;
			if (!tempCopy) {
				// Only the bare file name is kept, so the copy lands in the target directory,
				// which is now the working directory.
				archiveCopy = new FileInfo(zipFilename).Name;
				File.Copy(zipFilename,archiveCopy,true);
				zipFilename = archiveCopy;
			}					

			if (!cacheValid) {
				// Write timestamp file
				try {
					// Restarts the timestamp file with the current archive time, which discards
					// the old prefix list.
					File.WriteAllLines(timestampPath, new string[] {
						zipTS.ToString("s", CultureInfo.InvariantCulture)
					});
					// Save already unpacked info
					foreach (string prefix in alreadyUnpacked) {
						File.AppendAllLines(timestampPath, new string[] { prefix } );
					}
				} catch (IOException) {
					// Ignore
				}
			}
			extractRes = 0;
			foreach (string prefix in toUnpack)
			{
				// Only the last nonzero native code is kept in extractRes, and a failed prefix is
				// not recorded, so it is retried next time.
				int prefixRes = CopyFromArchive(zipFilename, prefix, minLength);
				if (prefixRes != 0)
					extractRes = prefixRes;
				if (prefixRes == 0 )
				{
					unpacked.Add(zipPrefix + prefix);
					// Already unpacked
					try {
						// Recording the prefix lets later calls skip it while the archive time
						// still matches.
						File.AppendAllLines(timestampPath, new string[] { prefix } );
					} catch (IOException) {
						// Ignore
					}
				}
				
			}
			
			if (archiveCopy != null) {
				//Remove archive copy if any
				var copyInfo = new FileInfo(archiveCopy);
				// The read-only flag is cleared first so that the delete does not fail on a
				// read-only copy.
				copyInfo.IsReadOnly = false;
				File.Delete(archiveCopy);
			}

			return extractRes;
		}
		finally
		{
			// Restore previous working directory (important!)
			Directory.SetCurrentDirectory(currentDir);
		}
	}

	[DllImport("NativeUnpack.dll",CallingConvention = CallingConvention.Cdecl)]
	private static extern int CopyFromArchive(string zipFilename, string prefix, int minLength);

	[DllImport("NativeUnpack.dll",CallingConvention = CallingConvention.Cdecl)]
	public static extern int CreateArchive(string zipFilename, int nFiles, string[] files, string[] paths);
	
	[DllImport("NativeUnpack.dll",CallingConvention = CallingConvention.Cdecl)]
	private static extern int IsInArchive2(string zipFilename, string filename);
	
	
	/// <summary>
	/// Switches to the archive's folder so the native call gets a bare file name, and returns false
	/// when the file does not exist.
	/// </summary>
	public static bool IsInArchive(string zipFilename, string filename) {
		if (!File.Exists(zipFilename)) {
			return false;
		}

		var zipFileInfo = new FileInfo(zipFilename);
		var zipDir = zipFileInfo.Directory;
		string currentDir = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(zipDir.ToString());
		var result = IsInArchive2(zipFileInfo.Name, filename) != 0;
		Directory.SetCurrentDirectory(currentDir);
		return result;

	}
}
}
