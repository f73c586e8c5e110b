/*
 * Declares one call that takes a root string and a string array of material tags and returns a
 * string.
 */
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IMaterialsHelper
    {
        string UniqueTag(string root, string[] materialtags);
    }
}
