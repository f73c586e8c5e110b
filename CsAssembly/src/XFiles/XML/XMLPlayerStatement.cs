/*
 * Base class for XML X-file instructions. run handles one element, onClose is an overridable hook
 * that does nothing by default, and setX stores the object that subclasses use through the
 * protected field x.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RallaVik;

namespace IxteTia.XFiles.XML
{
	public abstract class XMLPlayerStatement {
		protected X x;

		public abstract void run(XElement element, XMLPlayerContext context);

		public XMLPlayerStatement() {
		}
		public void setX(X x) {
			this.x = x;
		}
		public virtual void onClose(XElement element, XMLPlayerContext context) {
			// empty default implementation.
		}

		/// <summary>
		/// Attribute names are looked up in the XMLX namespace, so an attribute without that
		/// namespace is not found.
		/// </summary>
		public static XName GetXMLXName(string localName) {
			return XName.Get(localName, XMLX.XMLXNameSpace);
		}

		/*
		 * Return true if skipping this statement according to the locale attribute.
		 */
		protected static bool LocaleSkip(XElement element) {
			XAttribute locattr = element.Attribute(GetXMLXName("locale"));
			if (null != locattr) {
				string locindoc = locattr.Value;
				if (!FlLocale.AllLocales.Contains(locindoc)) {
					throw new ArgumentException("Invalid 'Comment' instruction: Invalid value of optional 'locale' attribute in XML X-file: '" + locattr + ".");
				}
				if (locindoc != FlLocale.getLocale()) return true;
			} else {
				// Without a locale attribute the statement runs only under en_US.
				if (FlLocale.getLocale() != "en_US") return true;
			}
			return false;
		}
	}
}
