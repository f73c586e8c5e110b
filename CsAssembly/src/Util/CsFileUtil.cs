/*
 * Reads a text file into an array of lines, converting IOException into CsException, and deletes a
 * file, reporting whether it is gone afterwards.
 */
using System.IO;
using System.Collections.Generic;

namespace IxteTia.Util
{
    public class CsFileUtil
    {
        public static string[] ReadTextFile(string filePath)
        {
            List<string> result = new List<string>();
            StreamReader reader = null;
            try
            {
                // ReadLine strips line terminators and returns null at end of file, which ends the
                // loop.
                reader = File.OpenText(filePath);
                while (true)
                {
                    string line = reader.ReadLine();
                    if (line == null)
                        break;
                    result.Add(line);
                }
            }
            catch (IOException e)
            {
                // Only IOException, including file-not-found, is converted; other exceptions such
                // as access denial propagate unchanged.
                throw new RallaVik.CsException(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return result.ToArray();
        }

        public static bool DeleteFile(FileInfo file)
        {
            // A null file counts as already deleted and returns true.
            if (file != null)
            {
                file.Delete();
                return !file.Exists;
            }
            return true;
        }
    }
}
