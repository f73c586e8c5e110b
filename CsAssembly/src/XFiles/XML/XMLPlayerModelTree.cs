/*
 * Handles the model-tree family of instructions, whose action comes from the element name's
 * suffix. It checks the 'nodes' attribute and then clears, collapses, expands or selects through
 * x. Only selection accepts several space-separated nodes.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    public class XMLPlayerModelTree : XMLPlayerStatement
    {
        private enum ActionType { CLEAR, COLLAPSE, EXPAND, SELECT, UNASSIGNED };
        private static ActionType DEFAULT_ACTION = ActionType.SELECT;

        public override void run(XElement element, XMLPlayerContext context)
        {
            string instruction = element.Name.LocalName;
            // The first nine characters of the name are dropped. "ModelTreeExpand" becomes
            // "Expand", and a bare "ModelTree" becomes empty, which means SELECT. A name shorter
            // than nine characters makes Substring throw.
            string actionType = instruction.Substring(9);
            ActionType action;
            if (actionType.Length == 0)
            {
                action = DEFAULT_ACTION;
            }
            else
            {
                try
                {
                    action = (ActionType)Enum.Parse(typeof(ActionType), actionType, true);
                }
                catch (Exception)
                {
                    throw new ArgumentException("Unsupported model-tree instruction: '" + instruction + "'.");
                }
            }

            XAttribute nodesAtt = element.Attribute(GetXMLXName("nodes"));
            // 'nodes' is optional only for CLEAR.
            if (nodesAtt == null && action != ActionType.CLEAR)
            {
                throw new ArgumentException("Invalid 'ModelTree' instruction of type '" + actionType + "': Missing 'nodes' attribute.");
            }

            string[] nodes = nodesAtt != null ? nodesAtt.Value.Split(' ') : new string[0];

            // For example, nodes="a b" is accepted for a select but rejected for expand or
            // collapse.
            if (action != ActionType.SELECT && nodes.Length > 1)
            {
                throw new ArgumentException("Invalid 'ModelTree' instruction of type '" + actionType + "': Multiselect not supported.");
            }

            switch (action)
            {
                case ActionType.CLEAR:
                    // Clearing is done by selecting the single node "/".
                    x.modelTree(new string[] { "/" });
                    break;
                case ActionType.COLLAPSE:
                    x.collapseTree(nodesAtt.Value);
                    break;
                case ActionType.EXPAND:
                    x.expandTree(nodesAtt.Value);
                    break;
                case ActionType.SELECT:
                    x.modelTree(nodes);
                    break;
                default:
                    throw new ArgumentException("No support for model-tree instruction of type '" + instruction + "'.");
            }
        }
    }
}
