/*
 * Builds a material tag from a root and a number so that it does not overlap existing tags.
 */
using System.Linq;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    /// <summary>
    /// Class for helping with material handling
    /// </summary>
    public class MaterialsHelper : IMaterialsHelper
    {
        /// <summary>
        /// Tries root+1, root+2 and so on, and rejects a candidate when any existing tag occurs
        /// inside it; e.g. root "mat" with ["mat1","mat2"] gives "mat3". Null or empty input gives
        /// root+"1".
        /// </summary>
        public string UniqueTag(string root, string[] materialtags)
        {
            string tag = root + 1;
            if (materialtags != null)
            {
                if (materialtags.Length > 0)
                {
                    for (int i = 0; i < materialtags.Length; i++)
                    {
                        tag = root + (i + 1);
                        if (!materialtags.Any(tag.Contains))
                        {
                            return tag;
                        }
                    }
                    // When every candidate is rejected, the result is root plus the count plus
                    // one, which is returned without being tested.
                    tag = root + (materialtags.Length + 1);
                }
            }
            return tag;
        }
    }
}
