/*
 * Runs an 'Action' instruction from an XML X-file by first working out which context the action
 * targets and then calling the matching routine on the shared x object or on the open dialog. The
 * context comes from an explicit 'context' attribute or, failing that, from whichever tag
 * attribute is present. Section and widget actions go to context.XDlg, so a Dialog instruction
 * must have opened one first. Any 'menutag' value refreshes the matching menu before the action
 * fires.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    public class XMLPlayerAction : XMLPlayerStatement
    {
        /// <summary>
        /// UNASSIGNED is the starting value before resolution; it can only survive resolution
        /// through an explicit context="unassigned".
        /// </summary>
        private enum ActionContext { DEFAULT, LOCAL, MATERIAL, SECTION, WIDGET, WINDOW, UNASSIGNED };
        private static ActionContext DEFAULT_CONTEXT = ActionContext.DEFAULT;

        public override void run(XElement element, XMLPlayerContext context)
        {
            XAttribute actionTag = element.Attribute(GetXMLXName("tag"));
            if (actionTag == null)
            {
                throw new ArgumentException("Invalid 'Action' instruction: Missing 'tag' attribute.");
            }

            ActionContext actionContext = ActionContext.UNASSIGNED;
            XAttribute contextAtt = element.Attribute(GetXMLXName("context"));
            XAttribute sectionTagAtt = element.Attribute(GetXMLXName("sectiontag"));
            XAttribute widgetTagAtt = element.Attribute(GetXMLXName("widgettag"));
            XAttribute windowTagAtt = element.Attribute(GetXMLXName("windowtag"));
			XAttribute menuTagAtt = element.Attribute(GetXMLXName("menutag"));

            // Precedence: an explicit 'context' wins, then sectiontag, then widgettag, then
            // windowtag, else DEFAULT. For example, with both sectiontag and widgettag and no
            // context, SECTION is chosen. 'menutag' plays no part in this choice.
            if (contextAtt != null)
            {
                try
                {
                    // Parsing ignores case, so "Window" and "window" both give WINDOW. Any parse
                    // failure is rethrown as an ArgumentException that quotes the raw value.
                    actionContext = (ActionContext)Enum.Parse(typeof(ActionContext), contextAtt.Value, true);
                }
                catch (Exception)
                {
                    throw new ArgumentException("Invalid 'Action' instruction: Invalid value of optional 'context' attribute in XML X-file: '" + contextAtt.Value + "'.");
                }
            }
            else if (sectionTagAtt == null && widgetTagAtt == null && windowTagAtt == null) // default: none of the optional attributes present
            {
                actionContext = DEFAULT_CONTEXT;
            }
            else if (sectionTagAtt != null)
            {
                actionContext = ActionContext.SECTION;
            }
            else if (widgetTagAtt != null)
            {
                actionContext = ActionContext.WIDGET;
            }
            else if (windowTagAtt != null)
            {
                actionContext = ActionContext.WINDOW;
            }

            // Only section and widget actions need a dialog. Default, local, material and window
            // actions go through x instead.
            if ((actionContext == ActionContext.SECTION || actionContext == ActionContext.WIDGET) &&
                context.XDlg == null)
            {
                throw new ArgumentException("Invalid 'Action' instruction of type '" + actionContext.ToString().ToLowerInvariant() + "': No dialog context.");
            }
            // A present but empty 'menutag' is rejected whatever the context. An absent one simply
            // skips the menu refresh.
            if (menuTagAtt != null && menuTagAtt.Value.Length == 0)
            {
                throw new ArgumentException("Invalid 'Action' instruction of type '" + actionContext.ToString().ToLowerInvariant() + "': Empty 'menutag' attribute.");
            }
            switch (actionContext)
            {
                case ActionContext.DEFAULT:
                    if (menuTagAtt != null)
                    {
                        // The toolbar menu is refreshed before the action runs. When a menu tag is
                        // given, the three-argument call passes the lowercase context name
                        // "default".
                        x.refreshMenuInToolbar(menuTagAtt.Value);
                        x.action(actionTag.Value, DEFAULT_CONTEXT.ToString().ToLowerInvariant(), menuTagAtt.Value);
                    }
                    else
                    {
                        x.action(actionTag.Value);
                    }
                    break;
                // Local and material share one branch and pass their own lowercase name, "local"
                // or "material", as the context argument.
                case ActionContext.LOCAL:
                case ActionContext.MATERIAL:
                    if (menuTagAtt != null)
                    {
                        x.refreshMenuInToolbar(menuTagAtt.Value);
                    }
                    x.action(actionTag.Value, actionContext.ToString().ToLowerInvariant());
                    break;
                case ActionContext.SECTION:
                    if (menuTagAtt != null)
                    {
                        context.XDlg.sectionMenuRefresh(sectionTagAtt.Value, menuTagAtt.Value);
                    }
                    context.XDlg.sectionAction(sectionTagAtt.Value, actionTag.Value);
                    break;
                case ActionContext.WIDGET:
                    if (menuTagAtt != null)
                    {
                        context.XDlg.widgetMenuRefresh(widgetTagAtt.Value, menuTagAtt.Value);
                    }
                    context.XDlg.widgetAction(widgetTagAtt.Value, actionTag.Value);
                    break;
                case ActionContext.WINDOW:
                    // The 'windowtag' check happens here because context="window" can be given
                    // explicitly without any windowtag attribute.
                    if (windowTagAtt == null || windowTagAtt.Value.Length == 0)
                    {
                        throw new ArgumentException("Invalid 'Action' instruction of type '" + actionContext.ToString().ToLowerInvariant() + "': Required attribute 'windowtag' missing.");
                    }
                    if (menuTagAtt != null)
                    {
                        x.refreshMenuInLocalToolbar(windowTagAtt.Value, menuTagAtt.Value);
                    }
                    x.windowAction(windowTagAtt.Value, actionTag.Value);
                    break;
                // UNASSIGNED reaches this branch.
                default:
                    throw new NotImplementedException("No support implemented for 'Action' instruction of type '" + contextAtt.Value + "'.");
            }
        }
    }
}
