/*
 * Plain settable holder for one sweep's type, parameter names, parameter values and range, all
 * kept as strings.
 */
using System;

namespace Rennetor.LiveLink.Excel.Core
{
    public class SweepData
    {
        public string SweepType { get; set; }
        public string ParameterNames { get; set; }
        public string ParameterValues { get; set; }
        public string Range { get; set; }
    }
}
