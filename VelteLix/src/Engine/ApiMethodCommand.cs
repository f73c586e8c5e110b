/*
 * Builds an APIMETHOD command that asks the server to run a named method on one model entity,
 * identified by model ID, object ID and, when present, location. Arguments are serialized once in
 * the constructor into an in-memory stream, which GetAttachmentBlock then hands out in successive
 * chunks.
 */
namespace VelteLix.Engine
{
    using global::Rennetor.Command;
    using System.IO;

    internal class ApiMethodCommand : BridgeCommand
    {
        private MemoryStream mem;

        internal ApiMethodCommand(PrimitiveModelEntityImpl entity, string method, object[] args)
            : base(BridgeCommand.CommandType.APIMETHOD)
        {
            AddParameter("ModelID", entity.ModelID);
            AddParameter("ObjectID", entity.ObjectID);
            if (entity.ObjectLocation != null)
            {
                AddParameter("ObjectLocation", entity.ObjectLocation);
            }
            AddParameter("Method", method);
            // The attachment and its byte count are added only when there are arguments.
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
            // Each call returns at most blockSize bytes from the current position; 2500 bytes read
            // in blocks of 1024 come back as 1024, 1024 and 452, and later calls return empty
            // arrays.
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
