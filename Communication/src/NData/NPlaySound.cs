/*
 * NFileTransfer request that carries the client path of a sound to play.
 */
namespace Rennetor.NData
{
    public class NPlaySound : NFileTransfer
    {
        public string ClientPath { get; set; }

        public NPlaySound()
        {

        }
    }
}
