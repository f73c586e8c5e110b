/*
 * Base for main window commands that may ship clipboard text as an attachment. AddClipBoardText
 * checks whether the clipboard holds XML of the expected pasted form. If so, it serializes that
 * XML into a memory stream and declares the attachment, and GetAttachmentBlock then hands the
 * stream out in chunks. AddClipBoardText must run before GetAttachmentBlock, since it creates the
 * stream.
 */
using System;
using System.IO;
using Rennetor.Command;
using Rennetor.CommunicationUtil;

namespace IxteTia.Bridge {
    public class MainWindowClipBoardCommand : MainWindowCommand {
        private MemoryStream mem;

        public MainWindowClipBoardCommand(MainWindow mainWindow, BridgeCommand.CommandType type) : base(mainWindow, type) {}

        protected void AddClipBoardText() {
            try {
                string text = System.Windows.Clipboard.GetText();

                if (isCopyPasteXML(text)) {
                    AddAttachment("ClipBoardText");

                    mem = new MemoryStream();
                    // The stream starts with a single byte 1 before the serialized string, and
                    // ClipBoardSize counts that byte too.
                    mem.WriteByte(1);
                    DataTypeSerializer.writeString(mem, text);
                    // Rewinding lets GetAttachmentBlock read from the start.
                    mem.Position = 0;

                    AddParameter("ClipBoardSize", mem.Length);
                }

            }
            catch (Exception) {}
        }

        /// <summary>
        /// Each call returns the next chunk of at most blockSize bytes and advances the stream. For
        /// example, 10000 bytes in 4096-byte blocks give 4096, 4096, 1808, then empty arrays.
        /// </summary>
        public override byte[] GetAttachmentBlock(string tag, int blockSize) {
            long restLength = mem.Length - mem.Position;

            int length = restLength > blockSize ? blockSize : (int)restLength;
            byte[] buff = new byte[length];

            mem.Read(buff, 0, length);

            return buff;
        }


        private static System.Text.RegularExpressions.Regex pasteEmfXmiPattern = new System.Text.RegularExpressions.Regex(
                                                                    "xmi:XMI xmi:version=\"[\\d\\.]+\"[^>]*>\\s*");

        private static System.Text.RegularExpressions.Regex firstPasteEmfElementPattern = new System.Text.RegularExpressions.Regex(
                                                                    "com\\.rennetor\\.mph(\\.\\w+)*-v\\d+:\\w+ xmi:version=\"[\\d\\.]+\"[^>]*>\\s*");
        // This attribute is optional.
        private static System.Text.RegularExpressions.Regex firstPasteEmfXmiElementPattern = new System.Text.RegularExpressions.Regex(
                                                                    "com\\.rennetor\\.mph(\\.\\w+)*-v\\d+:\\w+ [^>]*>\\s*");

        /*
         * Checks if the copy pasted nodes are XML
         */
        private bool isCopyPasteXML(string text) {
            // Severely minimized version of the startsWith regex.

            if (text==null||!text.StartsWith("<?xml ")) return false;               
            // Starting at index 1 skips the "<" of the XML declaration; each pass takes the text
            // between one "<" and the next as a node.
            int start = 1;
            int end = text.IndexOf('<',start);
            bool readyToRecoverXmi = false;
            // Nodes starting with "?" are skipped. An xmi:XMI root arms a looser check for the
            // next element, an element matching the versioned pattern accepts, and anything else
            // rejects.
            while (end>=0) {
                start = end+1;
                end = text.IndexOf('<',start);
                string node = text.Substring(start,end-start);

                // The node could be the XML version, process instruction, don't know what that means though.
                if (node.StartsWith("?")) continue; 
                else if (pasteEmfXmiPattern.IsMatch(node))               
                    readyToRecoverXmi = true;   
                else if (readyToRecoverXmi && firstPasteEmfXmiElementPattern.IsMatch(node)) return true;
                else if (firstPasteEmfElementPattern.IsMatch(node)) return true;                                  
                else break;
            }
            return false;
        }

    }
    
}
