using System.Collections.Generic;
using System.Text;
using mgdeventapi;
using Rennetor.NData;

namespace IxteTia
{
    /// <summary>
    /// Makes the renderer events the server's answers carry (NRendererEvent.factory): an event of
    /// a type that collects its binary blocks.
    /// </summary>
    public class RendererEventFactory : IRendererEventFactory
    {
        private static readonly RendererEventFactory instance = new RendererEventFactory();

        public static RendererEventFactory GetInstance() => instance;

        public IRendererEvent createEvent(int eventType) => new RendererEvent(eventType);
    }

    /// <summary>
    /// A renderer event of the server: its type and its data; the data's first text line names the
    /// renderer target it is meant for.
    /// </summary>
    public class RendererEvent : IRendererEvent
    {
        private readonly List<byte> data = new List<byte>();

        public RendererEvent(int eventType)
        {
            EventType = eventType;
        }

        public int EventType { get; private set; }

        public byte[] Data => data.ToArray();

        public void Deserialize(byte[] block) => data.AddRange(block);

        public MgdRendererEvent ToMgdEvent()
        {
            string text = Encoding.UTF8.GetString(Data);
            int end = text.IndexOf('\n');
            return new MgdRendererEvent
            {
                RendererEventType = (MgdRendererEventType)EventType,
                EventTargetTag = end < 0 ? text : text.Substring(0, end)
            };
        }

        public void Dispose() => data.Clear();
    }
}
