// Stand-in for the solver server (not to be had here): a command as the client's
// BridgeCommand.ToCommandString writes it, with its attachments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace RennetorServer
{
    public class ClientCommand
    {
        /// <summary>The CommandType name, e.g. CONNECT.</summary>
        public string Type { get; private set; }
        public int CommandID { get; private set; }
        public Dictionary<string, string[]> Parameters { get; private set; }
        public int NAttachments { get; set; }
        internal int CompletedAttachments { get; set; }
        public Dictionary<string, MemoryStream> Attachments { get; private set; }
        public Connection Connection { get; set; }
        /// <summary>Binary blocks sent after the answer, by binary ID.</summary>
        public List<KeyValuePair<int, byte[]>> AnswerAttachments { get; private set; }

        public Session Session { get { return Connection.Session; } }

        /// <summary>
        /// Reads &lt;RENNETOR type=".." commandID=".."&gt;&lt;Name&gt;&lt;string&gt;value&lt;/string&gt;...&lt;/Name&gt;...
        /// </summary>
        public static ClientCommand Parse(string text)
        {
            XElement root = XElement.Parse(text);
            return new ClientCommand
            {
                Type = (string)root.Attribute("type"),
                CommandID = (int)root.Attribute("commandID"),
                Parameters = root.Elements().ToDictionary(e => e.Name.LocalName, e => e.Elements().Select(v => v.Value).ToArray()),
                Attachments = new Dictionary<string, MemoryStream>(),
                AnswerAttachments = new List<KeyValuePair<int, byte[]>>()
            };
        }

        /// <summary>The parameter's first value, or null.</summary>
        public string Get(string name)
        {
            string[] values;
            return Parameters.TryGetValue(name, out values) && values.Length > 0 ? values[0] : null;
        }

        public bool GetBool(string name)
        {
            return "true".Equals(Get(name), StringComparison.OrdinalIgnoreCase);
        }
    }
}
