using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    /// <summary>
    /// Settings for an interpolation tied to a worksheet range and dataset.
    /// </summary>
    public class InterpolationCommentData : IInterpolationCommentData
    {
        /// <summary>
        /// Interpolation expression
        /// </summary>
        public String Expression
        {
            get;
            set;
        }

        /// <summary>
        /// Associated Range
        /// </summary>
        public String Range
        {
            get;
            set;
        }

        /// <summary>
        /// Associated Dataset
        /// </summary>
        public string DataSet
        {
            get;
            set;
        }


        /// <summary>
        /// Parameter Set
        /// </summary>
        public int ParameterSetSelected
        {
            get;
            set;
        }

        /// <summary>
        /// SDIM e.g X-Y
        /// </summary>
        public string Sdim
        {
            get;
            set;
        }

        /// <summary>
        /// Include a Header Row
        /// </summary>
        public bool IncludeHeader
        {
            get;
            set;
        }
    }
}
