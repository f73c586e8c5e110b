/*
 * Runs one of the external CAD reader executables as a child process and turns its outcome into a
 * temporary .x_t output file, a unit code, a scale factor and a warning list. runExternalImport
 * resolves the input path and builds the command line and environment through getCmdLine and
 * getProcess. It then polls the process while ImportProcessListener turns stdout into progress
 * updates and sorts stderr into errors, warnings, unit code, scale factor and missing linked
 * parts. After the process ends, or is killed on cancel, the listener threads are joined before
 * their collected state is read. Reader-reported errors are thrown before the exit code is
 * checked, and a non-zero exit code is explained from the log file's "Translation Result" line.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading;
using System.Collections.Specialized;

using RallaVik;
using Rennetor.Logging;

namespace Rennetor.NativeCommunication
{
	/** 
	 *  This class is only used by CadImport. It invokes the CAD importer tools to 
	 *  import CAD files.
	 *  The relevant points in the sequence are:
	 * 
	 *  1. Check if the CAD file is properly opened and valid.
	 * 
	 *  2. Invoke the CAD file importer.
	 *  Call setProgress with value from the intermediate file to update the progress 
	 *  of file importing.
	 *  We can let the user to conscel the (long) importing now.
	 * 
	 *   3. Transfer the result of the importer, i.e. the temp CAD file to client. The 
	 *   later will use the temp CAD file to get all the shape definitions.
	 *   
	 *   5. Read warning/error logs from the intermediate file. Error message will 
	 *   be shown by a pop-up message box. And the importer will abort at this point.
	 */
	class ExternalCadImport
	{
		/// <summary>
		/// Supplies the cancel flag polled while the reader runs, receives progress values, and has
		/// its status bar overrider removed once the process is finished.
		/// </summary>
		CadOperation cadOperation;

		public ExternalCadImport(CadOperation cadOperation)
		{
			this.cadOperation = cadOperation;        
		}

		/** Run the CAD import in a separate native process. */
		public string[][] runExternalImport(string fileToRead, string cadType, string modelPath,
		                                    string modelSearchDir, string[] cadProp, string tmpLogFile) 
		{
			// A path that does not exist as given is resolved against the model path and search
			// directory; if that fails too, File_not_found is thrown with the name as given.
			if (!File.Exists(fileToRead)) 
			{
				FileInfo f = SystemUtil.ResolveExternalFile(fileToRead, modelPath, modelSearchDir);
				if (f != null && f.Exists) 
				{
					fileToRead = f.FullName;
				} 
				else 
				{
					CsException ex1 = new CsException("File_not_found");
					ex1.AddParameterPair("Filename", fileToRead);
					throw ex1;
				}
			}
			// Set a temp file name first
			string tmpFileName = SystemUtil.GetTempFilePath("tmp", ".x_t");
			// Defaults that are replaced on success by the values the listener collected from the
			// reader.
			string unitCode = "-1";
			string scaleFactor = "1.0";
			string[] warnings = new string[0];

			string acisToPSlogFile = null;
			try 
			{
				// Put the errors and warnings to a rt-file.
				acisToPSlogFile = tmpLogFile + "_acisToPS" ;
			} 
			catch (IOException) 
			{
				throw new CsException("Error_writing_intermediate_file");
			}
		
			// Use this native call command while importing files with using the parameter.
			Logger.Log( "Running external import: " + cadType + " Filename: " + fileToRead);
		
			try 
			{
				String tempDir = SystemUtil.GetTempDir();
				String[] cmdLine = getCmdLine(cadType, cadProp, fileToRead, tmpFileName, tmpLogFile);
				// getProcess sets UseShellExecute to false, which the stream redirection below
				// requires; both redirections must be set before Start.
				Process p = getProcess(cmdLine, tempDir, cadType);
				p.StartInfo.RedirectStandardOutput = true;
				p.StartInfo.RedirectStandardError = true;
				p.Start();

				int exitCode = -1;
				// The listener reads both output streams on its own threads, so the child cannot
				// block on a full pipe while this thread polls.
				ImportProcessListener listener = new ImportProcessListener(cadOperation);
				try
				{
					listener.StartListen(p);
					// Waits at most 100 ms per round so a cancel click is noticed quickly; the
					// loop ends when the process exits or cancel is set.
					while (!p.HasExited) 
					{
						int sleepFreq = 100; //millisecs
						if (p.WaitForExit(sleepFreq) || cadOperation.CancelButtonClicked) 
						{
							break;
						}
						p.Refresh();
					}
					// ExitCode is read only when not cancelled; after a cancel it stays -1 and the
					// cancel exception below is thrown instead.
					if (!cadOperation.CancelButtonClicked) 
					{
						exitCode = p.ExitCode;
					}
				}
				finally
				{
					// A process still running here, after cancel or an exception, is killed so its
					// streams end and the listener threads can finish; StopListen joins them, so
					// the listener fields are complete before they are read below.
					if(!p.HasExited)
						p.Kill();
					listener.StopListen();
				}

				cadOperation.RemoveStatusBarOverrider();

				// Cancel is reported as a CsException with the <CANCEL> message before any reader
				// output is examined.
				if (cadOperation.CancelButtonClicked) 
				{
					throw new CsException("<CANCEL>");
				}

				// This may throw on its own when the importer printed "[RENNETOR] Exception: "
				// lines, even with exit code 0; that error takes precedence over the exit-code
				// check.
				warnings = listener.HandleErrorsAndWarnings(fileToRead);

				if (exitCode != 0)
				{
					// The log's last "Translation Result" value picks the message: the
					// unsupported-version text gets its own key, any other value except Success
					// becomes a Detail, and no value or Success with a failing exit code counts as
					// an internal error.
					string res = getTranslationResult(tmpLogFile);

					if ("File version is not supported" == res)
					{
						throw new CsException("File_version_is_not_supported");
					}
					else if (res != null && !"Success".Equals(res)) 
					{
						CsException ex = new CsException("Failed_to_import_file");
						ex.AddParameterPair("Detail", res);
						throw ex;
					}
					else 
					{
						throw new CsException("Internal_error_CAD_import");
					}
				}

				// Last values the reader printed on stderr, or "-1" and "1.0" if it printed none.
				unitCode = listener.GetUnitCode();
				scaleFactor = listener.GetScaleFactor();
			} 
			finally 
			{
				// Delete the intermediate log file, leftover after the translator terminated abnormally.
				File.Delete(acisToPSlogFile);
			}
			Logger.Log("Created the temporary CAD file: '" + tmpFileName + "' on client");
			// Return the log and CAD file.
			String[]v ={ tmpLogFile };
			// Result layout: [unit code], [scale factor], [temp CAD file], warnings, [log file];
			// each single value sits in its own one-element array.
			String[][] rv ={ new[]{ unitCode }, new[]{ scaleFactor}, new[]{ tmpFileName}, warnings, v};
			return rv;
		}

		/// <summary>
		/// Builds the process from the two-part command line (executable, argument string) and runs
		/// it hidden in the temp directory. Its environment gets the product library directories in
		/// front of PATH, a license file setting and reader-specific variables.
		/// </summary>
		Process getProcess(string[] cmdLine, string tempDir, string cadType)
		{
			Process p = new Process();
			p.StartInfo.FileName = cmdLine[0];
			p.StartInfo.Arguments = cmdLine[1];
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.WorkingDirectory = tempDir;
			p.StartInfo.CreateNoWindow = true;
		
			// The PATH key is looked up ignoring case, so the existing entry is extended rather
			// than a second one added.
			var pathName = getPathName(p.StartInfo.EnvironmentVariables);
			string path = p.StartInfo.EnvironmentVariables[pathName];
			// Each prepend puts its directory in front, so the final search order is
			// acis/code/bin, the cadimport architecture directory, the lib architecture directory,
			// then the inherited PATH.
			path = prependPathString(path, getLibPath(cadType));
			path = prependPathString(path, getArchPath(cadType, "ext/cadimport"));
			// The extra path is required to find all the DLLs for 3dm.
			path = prependPathString(path, getArchPath(cadType, "ext/cadimport") + "acis/code/bin");
			p.StartInfo.EnvironmentVariables[pathName] = path;

			// A non-empty LMCOMSOL_LICENSE_FILE from the environment is passed through unchanged;
			// otherwise a value is derived from properties below.
			string lic = SystemUtil.GetEnvironmentVariable("LMCOMSOL_LICENSE_FILE");
			if (lic == null || lic.Length == 0) 
			{
				string cLic = SystemUtil.GetProperty("cs.c");
				if (cLic != null && cLic.Length > 0) 
				{
					SystemUtil.SetEnvironmentVariable("LMCOMSOL_LICENSE_FILE", cLic);
					SystemUtil.SetProperties(
						new List<string>{ "fl.license_file",  cLic } );
				} 
				// fl.license_file is a pretention from usertestapp
				{
					// This block is not an else branch: it runs whenever the variable was empty
					// and reads fl.license_file, which the cs.c branch above may have just passed
					// to SetProperties. If that is empty it falls back to license/license.dat
					// under the product root.
					string flLic = SystemUtil.GetProperty("fl.license_file");
					if (flLic == null || flLic.Length == 0) 
					{
						string csRoot = SystemUtil.GetCsRoot();
						flLic =  csRoot + "/license/license.dat";
						SystemUtil.SetProperties(
							new List<string>{ "fl.license_file",  flLic});
						SystemUtil.SetEnvironmentVariable("LMCOMSOL_LICENSE_FILE", flLic);
					}
					lic = flLic;
				}
			}
		
			p.StartInfo.EnvironmentVariables["LMCOMSOL_LICENSE_FILE"]=lic;

			// The multithreading library in main Acis turned flaky for us on certain Intel processors.
			p.StartInfo.EnvironmentVariables["KMP_DUPLICATE_LIB_OK"]="TRUE";
			// Removed from the child's environment copy only.
			p.StartInfo.EnvironmentVariables.Remove("KMP_AFFINITY");

			// Copied only when set, so an unset variable is not written as an empty value.
			string lm_project = SystemUtil.GetEnvironmentVariable("LM_PROJECT");
			if (lm_project != null ) 
			{
				p.StartInfo.EnvironmentVariables["LM_PROJECT"]=lm_project;
			}
			
			addEnvSettings(cadType, p.StartInfo.EnvironmentVariables);
			
	        return p;
		}

        /// <summary>
        /// Returns the existing key that equals "path" ignoring case, or "Path" when there is none.
        /// </summary>
        private static string getPathName(StringDictionary env)
        {
            foreach (DictionaryEntry ent in env)
            {
                string key = (string) ent.Key;
                if (key.ToLower() == "path")
                {
                    return key;
                }
            }
            return "Path";
        }

        /// <summary>
        /// Produces {executable, arguments}: the importer path, then the three file options, then
        /// the user options, joined by single spaces.
        /// </summary>
        private string[] getCmdLine(string cadType, string[] cadProp, string inputFile, 
            string outputFile, string logFile)
        {
            List<string> cmd = new List<string>();

            // First our native module importer:
            string[] importer = getImportCommand(cadType);
            for (int i = 0; i < importer.Length; i++) 
            {
                cmd.Add(importer[i]);
            }

            // Hex encoding keeps paths with spaces from splitting the space-joined argument
            // string.
            cmd.Add("--input-file-hex=" + encodeString(inputFile));
            cmd.Add("--output-file-hex=" + encodeString(outputFile));
            cmd.Add("--log-file-hex=" + encodeString(logFile));

            // Add user configured parameters last in case duplicates of the options we 
            // managed above.
            foreach (string userOpt in cadProp) 
            {
                cmd.Add(userOpt);
            }
            
            StringBuilder cmdString = new StringBuilder(200);
            // Starts at 1 because cmd[0] is the executable, returned separately as the file name.
            for (int i = 1; i < cmd.Count; i++) 
            {
                if (i > 1) 
                {
                    cmdString.Append(" ");
                }
                cmdString.Append(cmd[i]);
            }
		
            return new String[]{ cmd[0], cmdString.ToString() };
        }
	
        /// <summary>
        /// Maps each supported CAD type name, compared exactly and case-sensitively, to its reader
        /// in the bin architecture directory; any other name throws Internal_error_CAD_import.
        /// </summary>
        string[] getImportCommand(string cadType)
        {
            if ("AutoCAD" == cadType) 
            {
                return new[]{getBinPath(cadType) + "readautocad"};
            } 
            else if ("CatiaV5" == cadType) 
            {
                return new[]{getBinPath(cadType) + "readcatiav5"};
            } 
            else if ("Iges" == cadType) 
            {
                return new[]{getBinPath(cadType) + "readiges"};
            } 
            else if ("Inventor" == cadType) 
            {
                return new[]{getBinPath(cadType) + "readinventor"};
            } 
            else if ("ProE" == cadType) 
            {
                return new[]{getBinPath(cadType) + "readproenx"};
            } 
            else if ("Sat" == cadType) 
            {
                return new[] { getBinPath(cadType) + "readsat" };
            } 
            else if ("SolidWorks" == cadType) 
            {
                return new[]{getBinPath(cadType) + "readsolidworks"};
            } 
            else if ("Step" == cadType) 
            {
                return new[]{getBinPath(cadType) + "readstep"};
            } 
            else 
            {
                throw new CsException("Internal_error_CAD_import");             
            }
        }

        /// <summary>
        /// Only the cs.compiler property matters: "alt" selects /win64_alt/, anything else,
        /// including unset, gives /win64/; the slashes on both ends let callers concatenate
        /// directly.
        /// </summary>
        static string getExeArchDir(string cadType)
        {
            if (SystemUtil.GetProperty("cs.compiler", "").Equals("alt"))
            {
                return "/win64_alt/";
            }
            return "/win64/";
        }

        /// <summary>
        /// Adds variables only for CatiaV5 and Sat; other types get no extra settings.
        /// </summary>
        static void addEnvSettings(string cadType, StringDictionary env)
        {
            if ("CatiaV5" == cadType) 
            {
                // The reader needs to setenv to this one, so create it now.
                env["DISPLAY"] = ":0.0";
            } 
            else if ("Sat" == cadType) 
            {
                env["P_SCHEMA"] = SystemUtil.GetCsRoot() + "/ext/cadimport/schema";

            }
        }
    
        /// <summary>
        /// Example: newPath "ext/cadimport" gives &lt;root&gt;/ext/cadimport/win64/ with the
        /// default architecture.
        /// </summary>
        static string getArchPath(string cadType, string newPath)
        {
            return SystemUtil.GetCsRoot() + "/" + newPath + getExeArchDir(cadType);
        }

        static string getBinPath(string cadType) 
        {
            return SystemUtil.GetCsRoot() + "/bin" + getExeArchDir(cadType);
        }

        static string getLibPath(string cadType)
        {
            string csRoot = SystemUtil.GetCsRoot();
            var exeArchDir = getExeArchDir(cadType);
            var lib = csRoot + "/lib" + exeArchDir;
            return lib;
        }

        /// <summary>
        /// Writes each UTF-16 code unit as four lowercase hex digits, so "C:" becomes "0043003a"
        /// and the output is four times the input length.
        /// </summary>
        static string encodeString(string s)
        {
            StringBuilder sb = new StringBuilder(200);
            for (int i = 0; i < s.Length; i++) 
            {
                int c = s[i];
                string hex = c.ToString("x4");
                sb.Append(hex);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Joins with ';'; a null or empty old value yields just the new path, with no trailing
        /// separator.
        /// </summary>
        static string prependPathString(string oldPath, string newPath)
        {
            if (oldPath != null && oldPath.Length > 0) 
            {
                return newPath + ";" + oldPath;
            }
            return newPath;
        }

        /// <summary>
        /// Scans the whole log and returns the text after the colon of the last "Translation
        /// Result" line, or null when there is none; read errors, including a missing file, become
        /// CsException.
        /// </summary>
        static string getTranslationResult(string logFile)
        {
            string result = null;
            StreamReader r = null;
            try
            {
                r = File.OpenText(logFile);

                while (true)
                {
                    string line = r.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    if (line.StartsWith("Translation Result")) 
                    {
                        // \W* skips spaces and punctuation around the colon, so "Translation
                        // Result : Success" yields "Success".
                        Regex re = new Regex("^Translation Result\\W*:\\W*(?<res>.*)");
                        foreach (Match m in re.Matches(line))
                        {
                            result = m.Groups["res"].Value;
                        }
                    }
                }
            }
            catch (IOException e)
            {
                throw new CsException(e.Message);
            }
            finally
            {
                if (r != null)
                {
                    r.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Collects the reader's output on two background threads; callers read its fields only
        /// after StopListen has joined both threads.
        /// </summary>
        class ImportProcessListener
        {
            Thread stdErrThread;
            Thread stdOutThread;
            HashSet<string> missingFiles = new HashSet<string>();
            List<string> errBuf = new List<string>();
            string unitCode = "-1";
            string scaleFactor = "1.0";
            CadOperation cadOperation;

            public ImportProcessListener(CadOperation cadOperation)
            {
                this.cadOperation = cadOperation;
            }

            public void StartListen(Process process)
            {
                stdErrThread = new Thread(() => 
                    {   threadStdErrLoop(process.StandardError);
                    });
                stdErrThread.Start();

                stdOutThread = new Thread(() =>
                    {   threadStdOutLoop(process.StandardOutput);
                    });
                stdOutThread.Start();
            }

            /// <summary>
            /// Blocks until each stream reaches its end, which follows the process exiting or being
            /// killed.
            /// </summary>
            public void StopListen()
            {
                stdErrThread.Join();
                stdOutThread.Join();
            }

            /// <summary>
            /// An IOException just ends the loop, the same as reaching the end of the stream.
            /// </summary>
            void threadStdErrLoop(StreamReader stream)
            {
                try
                {
                    while (true)
                    {
                        string line = stream.ReadLine();
                        if (line == null)
                        {
                            break;
                        }
                        handleStdErr(line);
                    }
                }
                catch (IOException)
                {}
            }

            void threadStdOutLoop(StreamReader stream)
            {
                try
                {
                    while (true)
                    {
                        string line = stream.ReadLine();
                        if (line == null)
                        {
                            break;
                        }
                        handleStdOut(line);
                    }
                }
                catch (IOException)
                {}
            }

            /// <summary>
            /// Routes each stderr line by prefix. Debug lines go to the log and known reader noise
            /// is dropped. Tagged lines set the missing parts, unit code or scale factor, and every
            /// other line is kept in errBuf for HandleErrorsAndWarnings.
            /// </summary>
            void handleStdErr(string line)
            {
                if (line.StartsWith("[CSDEBUG] "))
                {
                    // 10 is the length of "[CSDEBUG] ", so only the text after the tag is logged.
                    Logger.Log("readcad: " + line.Substring(10));
                }
                else if (line.StartsWith("[E] "))
                {
                    // Reader catches CATIA exceptions by usig standard CATCH blocks and reports info
                    // in this format. Suppressed as they usually are not useful.
                } 
                else if (line.Contains("building late types")
                    || line.Contains("cannot find CATContainer"))
                {
                    /// Suppressed missing CATIA keys. Not an important warning.
                } 
                else if (line.StartsWith("Error in dictionary") 
                    || line.StartsWith("EnoDictionary")
                    || line.StartsWith("Can not add interface")
                    || line.StartsWith("The interface name is already defined")
                    || line.StartsWith("Check dictionaries")
                    || line.StartsWith("Cannot open library")
                    || line.StartsWith("EnoDicData")
                    || line.Contains("CATMfPartExtMLK")
                    || line.StartsWith("ERROR: field[0] in")
                    || line.StartsWith("ERROR, IID usage")) 
                {
                    // CATIA C++ Runtime error messages that can be ignored
                } 
                else if (line.StartsWith("[RENNETOR] MISSING-PART: ")) 
                {
                    // A HashSet, so a part reported several times is listed once.
                    missingFiles.Add(line.Substring("[RENNETOR] MISSING-PART: ".Length));
                } 
                else if (line.StartsWith("[RENNETOR] LENGTH UNIT: ")) 
                {
                    // Later lines overwrite earlier ones; the text is kept as a string without
                    // parsing.
                    unitCode = line.Substring("[RENNETOR] LENGTH UNIT: ".Length);
                } 
                else if (line.StartsWith("[RENNETOR] SCALE FACTOR: ")) 
                {
                    scaleFactor = line.Substring("[RENNETOR] SCALE FACTOR: ".Length);
                }
                else if (line.StartsWith("[RENNETOR] TYPE: ")) 
                {
                    // ignored (just for diagnosing purpose!)
                } 
                else if (line.Contains("OMP:")) 
                {
                    // ignored
                } 
                else 
                {
                    errBuf.Add(line);
                }
            }

            /// <summary>
            /// Each stdout line that parses as a number is halved and reported as progress, so 0.8
            /// becomes 0.4; any other line is ignored.
            /// </summary>
            void handleStdOut(string line)
            {
                try
                {
                    double c = 0.5 * double.Parse(line);
                    cadOperation.SetProgress(c);
                }
                catch (Exception)
                {}
            }

            /// <summary>
            /// Splits errBuf into errors, the lines tagged "[RENNETOR] Exception: ", and warnings,
            /// the other non-empty lines; any error makes it throw, otherwise it returns the
            /// warnings.
            /// </summary>
            public string[] HandleErrorsAndWarnings(string fileName)
            {
                List<string> errs = new List<string>();
                List<string> warns = new List<string>();
                foreach (string str in errBuf)
                {
                    string line = str;
                    if (line.StartsWith("[RENNETOR] Exception: ")) 
                    {
                        line = line.Substring("[RENNETOR] Exception: ".Length);
                        if (line.Length > 0) 
                        {
                            errs.Add(line);
                        }
                    } 
                    else if (line.Length > 0) 
                    {
                        warns.Add(line);
                    }
                }

                if (errs.Count > 0) 
                {
                    // The first error becomes the message; each later one is split at its first
                    // colon into name and value, so "Entity:face 3" adds the pair ("Entity", "face
                    // 3").
                    CsException ex = new CsException(errs[0]);
                    for (int n = 1; n < errs.Count; n++) 
                    {
                        if (errs[n] != null && errs[n].Length > 0) 
                        {
                            int i = errs[n].IndexOf(':');
                            if (i == -1) 
                            {
                                // No colon, just add the message:
                                ex.AddParameterPair("Detail", errs[n]);
                            } 
                            else 
                            {
                                // Add a new parameter for RENNETOR exception detail.
                                ex.AddParameterPair(
                                    errs[n].Substring(0,i), errs[n].Substring(i+1));
                            }
                        }
                    }

                    // On error, warnings are attached as Detail parameters rather than returned,
                    // followed by the file name.
                    foreach (string a in warns)
                    {
                        ex.AddParameterPair("Detail", a);
                    }
                    ex.AddParameterPair("Filename", fileName); 

                    throw ex;

                }

                // Add the dynamically discovered missing files so they can be seen from 
                // the list.
                List<string> warningsMain = new List<string>();
                // Each warning is returned with a leading "#"; missing parts form one extra entry
                // whose first line is the Linked_part_files_not_found_X# key, followed by one file
                // name per line.
                foreach (string a in warns)
                {
                    warningsMain.Add("#" + a);
                }
                if (missingFiles.Count > 0) 
                {
                    string missingFilesStr = "Linked_part_files_not_found_X#\n" 
                        + string.Join("\n", missingFiles);
                    warningsMain.Add(missingFilesStr);
                }
                return warningsMain.ToArray();
            }

            public String GetUnitCode()
            {
                return unitCode;
            }

            public String GetScaleFactor()
            {
                return scaleFactor;
            }
        }
    }
}
