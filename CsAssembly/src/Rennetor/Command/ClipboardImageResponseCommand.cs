/*
 * Builds a non-blocking CLIPBOARDIMAGERESPONSE command, not tied to a main window, carrying a
 * TempImgSuccess flag and an ImgPath.
 */
using System;

namespace Rennetor.Command {
        
    public class ClipboardImageResponseCommand : BridgeCommand {
        public ClipboardImageResponseCommand(Boolean tempImgSuccess, String imgPath) : base(CommandType.CLIPBOARDIMAGERESPONSE) {
            AddParameter("TempImgSuccess", tempImgSuccess);
            AddParameter("ImgPath", imgPath);
        }

        public override bool IsBlocking() {
            return false;
        }
    }
}
