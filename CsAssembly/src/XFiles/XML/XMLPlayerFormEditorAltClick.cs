/*
 * Alt-clicks the form-editor entity named by the required entitypath attribute, or ctrl-alt-clicks
 * it when ctrl is set.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
	class XMLPlayerFormEditorAltClick : XMLPlayerStatement
	{
		public override void run(XElement element, XMLPlayerContext context) {
			string elementName = element.Name.LocalName;
			XAttribute entityPathAttr = element.Attribute(XMLPlayerStatement.GetXMLXName("entitypath"));
			if (null == entityPathAttr) {
				throw new ArgumentException("Invalid '" + elementName + "' instruction: Missing 'entitypath' attribute.");
			}

			XAttribute ctrlAttr = element.Attribute(XMLPlayerStatement.GetXMLXName("ctrl"));
			// Only the exact, case-sensitive value 'true' selects ctrl-alt-click; 'True' or any
			// other value gives a plain alt-click.
			if (null != ctrlAttr && ctrlAttr.Value == "true") {
				context.XDlg.formEditorCtrlAltClick(entityPathAttr.Value);
			} else {
				context.XDlg.formEditorAltClick(entityPathAttr.Value);
			}
		}
	}
}
