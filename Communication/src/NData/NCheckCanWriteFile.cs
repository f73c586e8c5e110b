/*
 * NFileTransfer request that carries one client path and nothing else.
 */
namespace Rennetor.NData
{
    public class NCheckCanWriteFile : NFileTransfer
    {
        public string ClientPath { get; set; }

        public NCheckCanWriteFile() { }
    }
}
