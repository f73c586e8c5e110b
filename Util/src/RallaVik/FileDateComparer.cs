/*
 * Orders files by last write time converted to UTC file time, earliest first; equal timestamps
 * compare as 0.
 */
using System.IO;
using System.Collections.Generic;

namespace RallaVik {
    public class FileDateComparer : IComparer<FileInfo> {

    public int Compare(FileInfo o1, FileInfo o2)
    {
		long t1 = o1.LastWriteTime.ToFileTimeUtc();
		long t2 = o2.LastWriteTime.ToFileTimeUtc();
		if (t1 < t2)
		{
			return -1;
		}
		else if (t1 > t2)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

    }
}
