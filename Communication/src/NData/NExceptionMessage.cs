/*
 * One entry of an NException's MessageList, with its parameters stored as string arrays.
 */
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NExceptionMessage
    {
        public string Message { get; set; }
        public List<string[]> ParameterPairs { get; set; }

        public NExceptionMessage()
        {
            ParameterPairs = new List<string[]>();
        }
    }
}
