/*
 * Wraps a renderer message as a RENDERERMESSAGE command with one attachment named Bytes. The
 * message is serialized into chunks once, in the constructor, and GetAttachmentBlock hands out one
 * chunk per call.
 */
using System.Collections.Generic;
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class RendererMessageCommand : BridgeCommand {

        #region Fields
        /// <summary>
        /// A struct enumerator kept in a mutable field, so each MoveNext advances the stored
        /// position between calls.
        /// </summary>
        List<byte[]>.Enumerator bytes;
        bool isBlocking;

        #endregion
        #region Constructors

        public RendererMessageCommand(RendererMessage msg) 
            : base(CommandType.RENDERERMESSAGE)
        {

            AddParameter("MessageType", msg.MessageType);
            AddAttachment("Bytes");
            isBlocking = msg.isBlocking();
            bytes = msg.Serialize(1000000).GetEnumerator();
            MessageMergeId = msg.getMessageMergeId();
        }
        #endregion
        #region Methods
        public override byte[] GetAttachmentBlock(string name, int blockSize) {
            if (!bytes.MoveNext()) {
                // Once the chunks run out, this call and every later call return an empty array.
                return new byte[0];
            }
            return bytes.Current;
        }

        public override bool IsBlocking() {
            return isBlocking;
        }
        #endregion
    }
}
