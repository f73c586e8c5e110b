using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML {
    /// <summary>
    /// Implementation family of X file statements for tree manipulation.
    /// </summary>
    internal class XMLPlayerTree : XMLPlayerStatement {

        /// <summary>
        /// Enumerated set of tree tool types.
        /// </summary>
        enum ActionType { CLEAR, COLLAPSE, DELETE, EXPAND, SELECT };

        /// <summary>
        /// Define the type of action to take.
        /// </summary>
        static ActionType DEFAULT_ACTION = ActionType.SELECT;

        /// <summary>
        /// Roots that a relative 'nodebase' path can be resolved against.
        /// </summary>
        enum NodeBase { APPLICATIONS, DOC, PARTS, ROOT };

        /// <summary>
        /// Execute 'Tree' statement, supported types are:
        /// &lt;Tree tag="xtag" nodepath="node_details" /&gt;
        /// &lt;TreeClear tag="xtag" /&gt;
        /// &lt;TreeCollapse tag="xtag" nodepath="node_details" /&gt;
        /// &lt;TreeExpand tag="xtag" nodepath="node_details" /&gt;
        /// &lt;TreeSelect tag="xtag" nodes="node_details" /&gt;
        /// </summary>
        /// <param name="element"></param>
        /// <param name="context"></param>
        public override void run(XElement element, XMLPlayerContext context) {
            // An element named just "Tree" leaves an empty suffix and falls back to SELECT.
            string actionStr = element.Name.LocalName.Substring("Tree".Length);
            ActionType action;
            if (actionStr.Length == 0) { // Use default value for optiona 'type' attribute.
                action = DEFAULT_ACTION;
            } else { // Parse value of type attribute.
                try {
                    action = (ActionType) Enum.Parse(typeof(ActionType), actionStr, true);
                } catch (ArgumentException) {
                    throw new ArgumentException("Invalid tree instruction: Invalid element name in XML X-file: '" + actionStr + "'.");
                }
            }
            XAttribute tagAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("tag"));
            if (tagAtt == null || tagAtt.Value.Length == 0) { // Evaluate required 'tag' attribute.
                throw new ArgumentException("Invalid 'Tree' instruction: Required 'tag' attribute missing.");
            }

            if (context.XDlg == null) { // Ensure model-specific graphics context (associated with a combination of this player and a Model object) exists.
                throw new ArgumentException("Invalid 'Tree' instruction: No dialog context.");
            }

            XAttribute nodepathAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("nodepath"));
            XAttribute nodesAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("nodes"));
            XAttribute nodebaseAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("nodebase"));
            // 'nodepath' takes priority over 'nodes' when both are present; paths are separated by
            // single spaces, so a path cannot contain a space.
            string[] nodepaths = null;
            if (nodepathAtt != null) {
                nodepaths = nodepathAtt.Value.Split(' ');
            } else if (nodesAtt != null) {
                nodepaths = nodesAtt.Value.Split(' ');
            }

            if (nodebaseAtt != null) {
                try {
                    NodeBase nb = (NodeBase) Enum.Parse(typeof(NodeBase), nodebaseAtt.Value, true);
                    // APPLICATIONS, DOC and PARTS use the library root named by the lowercase enum
                    // name; ROOT uses the main root.
                    String nbRoot = "";
                    switch (nb) {
                    case NodeBase.APPLICATIONS:
                    case NodeBase.DOC:
                    case NodeBase.PARTS:
                        nbRoot = RallaVik.SystemUtil.GetLibraryRoot(nb.ToString().ToLowerInvariant());
                        break;
                    case NodeBase.ROOT:
                        nbRoot = RallaVik.SystemUtil.GetCsRoot();
                        break;
                    }

                    // Update all nodepaths to compose full paths to where to select.
                    for (int i = 0; i < nodepaths.Length; i++) {
                        // "_root" is a special node name and is passed on unchanged rather than
                        // joined to the base.
                        if (nodepaths[i] != "_root") {
                            // Forward slashes in the script become the platform's separator, so
                            // "a/b" becomes "a\b" on Windows, joined under the base root.
                            nodepaths[i] = System.IO.Path.Combine(nbRoot, nodepaths[i].Replace('/', System.IO.Path.DirectorySeparatorChar));
                        }
                    }
                } catch (ArgumentException) {
                    // This catch also wraps any ArgumentException raised while building the paths,
                    // not just the parse error.
                    throw new ArgumentException("Invalid tree instruction: Illegal value of optional 'nodebase' attribute: " + nodebaseAtt.Value);
                }
            }
            switch (action) {
            case ActionType.CLEAR:
                // Clearing is done as a selection of zero nodes.
                context.XDlg.treeSelect(tagAtt.Value, new string[0]);
                break;
            case ActionType.DELETE:
                // DELETE and SELECT need 'nodes'; a 'nodepath' attribute alone does not satisfy
                // them.
                if (nodesAtt == null) {
                    throw new ArgumentException("Invalid 'TreeDelete' instruction: Required attribute 'nodes' not specified.");
                }
                context.XDlg.treeDeleteNode(tagAtt.Value, nodepaths);
                break;
            case ActionType.EXPAND:
                if (nodepathAtt == null) {
                    throw new ArgumentException("Invalid 'TreeExpand' instruction: Required attribute 'nodepath' not specified.");
                }
                context.XDlg.treeExpandPath(tagAtt.Value, nodepaths);
                break;
            case ActionType.SELECT:
                if (nodesAtt == null) {
                    throw new ArgumentException("Invalid 'TreeSelect': Required attribute 'nodes' not specified.");
                }
                context.XDlg.treeSelect(tagAtt.Value, nodepaths);
                break;
            case ActionType.COLLAPSE:
                // COLLAPSE is accepted and validated but has no effect.
                break;
            }
        }
    }
}
