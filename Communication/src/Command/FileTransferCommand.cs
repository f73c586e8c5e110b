/*
 * A non-blocking FILETRANSFER command. GetAttachmentBlock ignores the tag and size, returns all of
 * Data at once, and leaves an empty array for later calls.
 */
namespace Rennetor.Command
{
    public class FileTransferCommand : BridgeCommand {

        public byte[] Data { get; set; }

        public FileTransferCommand() : base(CommandType.FILETRANSFER) {
        }

        public override bool IsBlocking() {
            return false;
        }

        public override byte[] GetAttachmentBlock(string name, int blockSize) {
            var content = Data;
            Data = new byte[0];
            return content;
        }

    }
}
