/*
 * Builds an APIUTILMETHOD command for a named utility method that is not tied to any entity,
 * serializing its arguments into a stream that GetAttachmentBlock reads back in chunks.
 */
namespace VelteLix.Engine
{
    using global::Rennetor.Command;
    using global::Rennetor.CommunicationUtil;
    using System.IO;

    internal class ApiUtilCommand : BridgeCommand
    {
        private MemoryStream mem;

        /// <summary>
        /// args holds alternating type codes and values, the layout
        /// PrimitiveDataTypeSerializer.Serialize expects.
        /// </summary>
        internal ApiUtilCommand(string method, object[] args)
            : base(BridgeCommand.CommandType.APIUTILMETHOD)
        {
            AddParameter("Method", method);
            if (args.Length > 0)
            {
                AddAttachment("Arguments");
                byte[] bytes = PrimitiveDataTypeSerializer.Serialize(args);
                mem = new MemoryStream(bytes);
                AddParameter("ArgSize", bytes.Length);
            }
        }

        public override byte[] GetAttachmentBlock(string tag, int blockSize)
        {
            // The chunk size is capped by the bytes remaining, so the final chunk can be shorter
            // than blockSize.
            long bytesLeft = (mem.Length - mem.Position);
            int size = (int)(bytesLeft > blockSize ? blockSize : bytesLeft);
            byte[] buf = new byte[size];
            mem.Read(buf, 0, size);
            return buf;
        }

        public override bool IsAPICommand()
        {
            return true;
        }
    }
}
