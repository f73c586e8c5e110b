/*
 * Holds a table's header row together with its marker comment, as built by
 * ParameterTable.GetHeaderAndComment.
 */
using System;

namespace Rennetor.LiveLink.Excel.Core.Core
{
    public class ParameterHeaderAndComment
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", 
            Justification = "Consumer should also be able to modify array")]
        public string[] Header { get; private set; }
        public string Comment { get; private set; }

        public ParameterHeaderAndComment (String[] header, String comment)
        {
            // The caller's array reference is stored as is, so later changes to that array show
            // through Header.
            Header = header;
            Comment = comment;
        }
    }
}
