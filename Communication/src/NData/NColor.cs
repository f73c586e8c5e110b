/*
 * Holds an RGBA color plus an optional system color type and name. It offers a text dump of the
 * components and a parser that turns Type into a SystemType.
 */
using System;
using System.Linq;
using System.Text;

namespace Rennetor.NData {
    public class NColor {

        public enum SystemType {
            LIST_BACKGROUND,
            TEXT_FOREGROUND,
            TEXT_DISABLED_FOREGROUND,
            NULL
        };

        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
        public int Alpha { get; set; }
        public String Type { get; set; }
        public String Name { get; set; }

        /// <summary>
        /// The dump shows only the four numeric components, not Type or Name.
        /// </summary>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("RGB : ").Append(this.Red).Append(", ").Append(this.Green).Append(", ").Append(this.Blue).Append("\n");
            sb.Append("Alpha: ").Append(this.Alpha).Append("\n");
            return sb.ToString();
        }

        /// <summary>
        /// A null Type maps to NULL. Otherwise the match ignores case, so "list_background" gives
        /// LIST_BACKGROUND, and an unknown name throws ArgumentException.
        /// </summary>
        public SystemType SystemColorType() {
            if (Type == null) {
                return SystemType.NULL;
            }
            return (SystemType)Enum.Parse(typeof(SystemType), Type, true);
        }
    }
}
