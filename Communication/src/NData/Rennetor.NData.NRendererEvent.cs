/*
 * Wraps one renderer event whose payload arrives as binary data under BinaryID. When the static
 * factory is set, it creates the IRendererEvent for EventType on the first matching block, and
 * later matching blocks are deserialized into that same object. Dispose releases the created
 * event, and GetCopy returns a copy without it so that each copy builds its own.
 */
using System;
namespace Rennetor.NData {
    public class NRendererEvent : IDisposable {
        public static IRendererEventFactory factory;

        public void Dispose() {
            if (this.Event != null) {
                this.Event.Dispose();
            }
        }

        public IRendererEvent Event{ get; set; }

        public int BinaryID { get; set; }

        public int EventType {get; set; }

        public void StoreBinaryData(int ID, byte[] binaryData) {
            if(this.BinaryID == ID) {
                if (this.Event == null && factory != null) {
                    this.Event = factory.createEvent(this.EventType);
                }
                if(this.Event != null) {
                    this.Event.Deserialize(binaryData);
                }
            }
        }

        public NRendererEvent GetCopy() {
            NRendererEvent copy = (NRendererEvent)this.MemberwiseClone();
            copy.Event = null;
            return copy;
        }
    }
}
