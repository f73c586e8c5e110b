/*
 * Holds task names and task times as two separate arrays.
 */
namespace Rennetor.NData
{
    public class NTimeInfo
    {
        public string[] TaskNames { get; set; }
        public double[] TaskTimes { get; set; }
    }
}
