using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML {
    /// <summary>
    /// Implementation of XML X-file statement 'Table'.
    /// </summary>
    internal class XMLPlayerTable : XMLPlayerStatement {

        /// <summary>
        /// Execute 'Table' statement; a way of switching between graphics tables.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="context"></param>
        public override void run(XElement element, XMLPlayerContext context) {
            // The tag may be any non-empty string; an empty value is rejected the same as a
            // missing attribute.
            XAttribute tagAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("tag"));
            if (tagAtt == null || tagAtt.Value.Length == 0) { // Evaluate required attribute 'tag'.
                throw new ArgumentException("Invalid 'Table' instruction: Non-empty 'tag' attribute missing.");
            }
            // Table-cell statements nested inside read this tag, so it must be set before children
            // run.
            context.TableTag = tagAtt.Value;

            // Process optional attribute 'localizedcols'.
            XAttribute localizedColsAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("localizedcols"));
            if (localizedColsAtt != null) {
                // Without this attribute any earlier value is kept until onClose clears it.
                context.LocalizedColsString = localizedColsAtt.Value;
            }
        }

        /// <summary>
        /// Ordinary run-method executed when statement exit (close gets executed after child processing).
        /// </summary>
        /// <param name="element"></param>
        /// <param name="context"></param>
        public override void onClose(XElement element, XMLPlayerContext context) {
            // Clearing the table context here makes a table-cell statement outside a 'Table'
            // element fail with a missing-table error.
            context.TableTag = null;
            context.LocalizedColsString = null;
            base.onClose(element, context);
        }
    }
}
