using System.Collections.Generic;
using System.IO;

namespace RallaVik {
    /// <summary>
    /// The connection a client offers by default (the connect dialog, ModelUtil.connect()): read
    /// from connection.properties in the settings folder, as key=value lines (hostname, porttype,
    /// encryptedport, unencryptedport, encryption). What the file does not hold stays unset.
    /// </summary>
    public class ConnectionPreferences {
        public string HostName { get; private set; }
        public int PortType { get; private set; }
        public string EncryptedPort { get; private set; }
        public string UnEncryptedPort { get; private set; }
        public bool Encryption { get; private set; }

        public static ConnectionPreferences GetConnectionPreferences() {
            var values = new Dictionary<string, string>();
            string filename = SystemUtil.getSettingsDirName() + "/connection.properties";
            if (File.Exists(filename)) {
                foreach (string line in File.ReadAllLines(filename)) {
                    int sep = line.IndexOf('=');
                    if (!line.StartsWith("#") && sep >= 0) {
                        values[line.Substring(0, sep).Trim()] = line.Substring(sep + 1).Trim();
                    }
                }
            }
            string value;
            int portType;
            return new ConnectionPreferences {
                HostName = values.TryGetValue("hostname", out value) ? value : null,
                PortType = values.TryGetValue("porttype", out value) && int.TryParse(value, out portType) ? portType : 0,
                EncryptedPort = values.TryGetValue("encryptedport", out value) ? value : null,
                UnEncryptedPort = values.TryGetValue("unencryptedport", out value) ? value : null,
                Encryption = values.TryGetValue("encryption", out value) && value == "true"
            };
        }
    }
}
