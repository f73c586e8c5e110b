using System;
using System.Xml.Linq;


namespace IxteTia.XFiles.XML {
    /// <summary>
    /// Implementation of the XML X-file statement used to initialize file level variables.
    /// </summary>
    public class XMLPlayerXFile : XMLPlayerStatement {

        /// <summary>
        /// Process 'XFile' statement.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="context"></param>
        public override void run(XElement element, XMLPlayerContext context) {
            string name = x.getXInfo().Name;
            context.Name = name;

            // Replace everything except name in the fully qualified class name with current X file name. (Must match because assertNumericsEquals skips all statements corresponding to X file classes.)
            string testClass = x.getXInfo().TestClass;
            if (testClass != null) {
                // A class name without a dot gives index -1, so the result is just "xfiles." plus
                // the name.
                context.TestClass = testClass.Substring(0, testClass.LastIndexOf('.')+1) + "xfiles." + name; // Replace X with xfiles so we would access it directly.
            }
        }
    }
}
