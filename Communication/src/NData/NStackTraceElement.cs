using System.Collections.Generic;
using System.Text;

namespace Rennetor.NData
{
    /// <summary>
    /// Stack trace for error dialogs.
    /// </summary>
    public class NStackTraceElement
    {
        /// <summary>
        /// Fully qualified class name containing the execution point.
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// Name of method containing execution point.
        /// </summary>
        public string MethodName { get; set; }

        /// <summary>
        /// Name of the file containing the execution point, 
        /// or null if unknwon.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Line number of the execution point, or -1 if unknown.
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// Gives "Class.Method(File:Line)". A negative LineNumber gives "Class.Method(Unknown
        /// source)" and ignores FileName. A null name adds nothing to the builder.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder(ClassName);
            b.Append(".").Append(MethodName).Append("(");
            if (LineNumber >= 0)
                b.Append(FileName).Append(":").Append(LineNumber);
            else
                b.Append("Unknown source");
            b.Append(")");
            return b.ToString();
        }
    }
}
