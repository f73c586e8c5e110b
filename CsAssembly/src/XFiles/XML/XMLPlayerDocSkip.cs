/*
 * Calls docSkip(true) on the object set through setX when the element runs, and docSkip(false) on
 * close.
 */
using System.Xml.Linq;
using RallaVik;

namespace IxteTia.XFiles.XML
{
	public class XMLPlayerDocSkip : XMLPlayerStatement {
		public override void run(XElement element, XMLPlayerContext context) {
			x.docSkip(true);
		}
		public override void onClose(XElement element, XMLPlayerContext context) {
			x.docSkip(false);
		}
	}
}
