using System;
using Rennetor.CommunicationUtil;

namespace Rennetor.Command {
  /// <summary>Command used to send clipboard text from the GUI to the server. The text
  /// is sent as an attachment.
  /// </summary>
  public class ClipboardResponseCommand : BridgeCommand  {
    private System.IO.MemoryStream mem;
    /// <summary>Constructor
    /// </summary>
    /// <param name="text">The clipboard text</param>
    public ClipboardResponseCommand(String text): base(CommandType.CLIPBOARDRESPONSE) {
      this.AddAttachment("ClipBoardText");
      mem = new System.IO.MemoryStream();
      // The leading byte 1 is written before the serialized text, so the attachment size counts it
      // too.
      mem.WriteByte(1);
      DataTypeSerializer.writeString(mem, text);
      // The stream is rewound so GetAttachmentBlock reads from the start; ClipBoardSize is the
      // full stream length, including the leading byte.
      mem.Position = 0;
      this.AddParameter("ClipBoardSize", mem.Length);
    }

    /// <summary>
    /// Returns the next chunk of at most blockSize bytes. Once the stream is exhausted it returns
    /// an empty array, never null.
    /// </summary>
    public override byte[] GetAttachmentBlock(string tag, int blockSize) {
      long left = mem.Length - mem.Position;
      int readSize = left > blockSize ? blockSize : (int)left;
      byte[] pictureBlock = new byte[readSize];
      mem.Read(pictureBlock, 0, readSize);
      return pictureBlock;
    }
    /// <summary>
    /// Non-blocking: the client does not wait for a server reply to this command.
    /// </summary>
    public override bool IsBlocking() {
      return false;
    }
  }
}
