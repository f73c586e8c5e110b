/*
 * One block of a file transfer whose bytes arrive separately under BinaryID. StoreBinaryData keeps
 * only a non-empty payload whose ID matches, and GetCopy drops the bytes, so a copy has to be
 * filled again.
 */
using Util;
namespace Rennetor.NData {
    public class NFileDataBlock: NFileTransfer{
        public int BinaryID { get; set; }
        public byte[] Data { get; set; }

        public override void StoreBinaryData(int ID, byte[] binaryData) {
            if(this.BinaryID == ID && binaryData.Length > 0) {
                this.Data = binaryData;
            }
        }

        public override NFileTransfer GetCopy() {
            var copy = (NFileDataBlock)base.MemberwiseClone();
            copy.Data = null;
            return copy;
        }
    }
}
