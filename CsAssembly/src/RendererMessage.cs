using System;
using System.Collections.Generic;

namespace IxteTia
{
    /// <summary>
    /// A message of the renderer to the server: its type, whether the desktop waits for the
    /// answer, and its bytes, sent in chunks (RendererMessageCommand). Messages with the same
    /// merge id replace each other while they wait to be sent.
    /// </summary>
    public class RendererMessage
    {
        private readonly bool blocking;
        private readonly byte[] data;
        private readonly int mergeId;

        public RendererMessage(string messageType, bool blocking, byte[] data, int mergeId)
        {
            MessageType = messageType;
            this.blocking = blocking;
            this.data = data ?? new byte[0];
            this.mergeId = mergeId;
        }

        public string MessageType { get; private set; }

        public bool isBlocking() => blocking;

        public int getMessageMergeId() => mergeId;

        /// <summary>
        /// The bytes in chunks of at most chunkSize bytes; an empty message gives no chunk.
        /// </summary>
        public List<byte[]> Serialize(int chunkSize)
        {
            List<byte[]> chunks = new List<byte[]>();
            for (int offset = 0; offset < data.Length; offset += chunkSize)
            {
                byte[] chunk = new byte[Math.Min(chunkSize, data.Length - offset)];
                Array.Copy(data, offset, chunk, 0, chunk.Length);
                chunks.Add(chunk);
            }
            return chunks;
        }
    }
}
