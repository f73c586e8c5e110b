/*
 * Holds one sweep entry's type, parameter names, parameter values and range, all as plain strings.
 */
namespace ExcelAddIn1
{
    public class SweepData
    {
        public string SweepType { get; set; }
        public string ParameterNames { get; set; }
        public string ParameterValues { get; set; }
        public string Range { get; set; }
    }
}
