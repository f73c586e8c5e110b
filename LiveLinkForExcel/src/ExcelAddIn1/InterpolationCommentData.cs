using System;

namespace ExcelAddIn1
{
    /// <summary>
    /// Plain data holder for one comment's link settings; nothing is validated here, so empty
    /// strings, a null range or any parameter set index pass through unchanged and callers must
    /// check them before evaluating.
    /// </summary>
    public class InterpolationCommentData : IInterpolationCommentData
    {
        /// <summary>
        /// The 'Expression' associated with this comment
        /// </summary>
        public string Expression { get; set; }
        /// <summary>
        /// The 'Excel Cell range' associated with this comment
        /// </summary>
        public string Range { get; set; }
        /// <summary>
        /// The 'dataset' associated with this comment
        /// </summary>        
        public string DataSet { get; set; }
        /// <summary>
        /// The selected parameter set
        /// </summary>        
        public int ParameterSetSelected { get; set; }
        /// <summary>
        /// The sdim value associated with this comment
        /// </summary>        
        public string Sdim { get; set; }
        /// <summary>
        /// The value of the include header field
        /// </summary>
        public bool IncludeHeader { get; set; }
    }
}
