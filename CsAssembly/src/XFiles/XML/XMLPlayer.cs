/*
 * Loads an XML X-file, splices in optional pre- and post-hook files, and replays the elements
 * against an X-file by handing each element to a statement object looked up in a static table. The
 * constructor reads the root's reset and startfile attributes and merges the hook elements. SetX
 * then supplies the X instance before RunX, because dispatch passes that instance to every
 * statement and STOP and SKIP use it directly. RunX walks the tree depth-first through
 * ProcessElement, calling a statement's run, then its children, then its onClose. currentElement
 * tracks the element being processed, so GetErrorMessage can describe where a failure happened.
 */
using System;
using System.IO;
using System.Linq;
using Rennetor.Logging;
using RallaVik;
using System.Xml.Linq;
using System.Text;
using System.Collections.Generic;
using static IxteTia.XFiles.XML.XMLPlayerStatement;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// The XML X-file player.
    /// </summary>
    public class XMLPlayer : XRunnable
    {
        ///<summary>Hook file suffix for running X-file scripts before other X-file scripts</summary>
        public static string PREHOOK_SUFFIX = "__pre";
        ///<summary>Hook file suffix for running X-file scripts after other X-file scripts</summary>
        public static string POSTHOOK_SUFFIX = "__post";

        /// <summary>List of supported instructions</summary>
        private static Dictionary<XMLX.Element, XMLPlayerStatement> statements = new Dictionary<XMLX.Element, XMLPlayerStatement>();

        /// <summary>The X-file we are running</summary>
        private X x = null;
        /// <summary>Path to X-file</summary>
        private string filePath;
        /// <summary>The root XML element</summary>
        private XElement rootElement;

        /// <summary>
        /// Element most recently entered by ProcessElement, null until RunX starts. It stays on the
        /// failing element after an exception, so GetErrorMessage can print it.
        /// </summary>
        private XElement currentElement = null;

        // Statement initializer
        static XMLPlayer()
        {
            // Instantiate all XML X-file player statements

            // Keep in alphabetic order

            AddStatement(XMLX.Element.ACTION, new XMLPlayerAction());
            // Each registration creates its own instance, even where several elements share a
            // statement class. The table is static, so all players share these instances. STOP and
            // SKIP are not registered because ProcessElement handles them itself.
            AddStatement(XMLX.Element.AUTOANSWER, new XMLPlayerSetAutoAnswer());
            AddStatement(XMLX.Element.BUTTON, new XMLPlayerButton());
            AddStatement(XMLX.Element.CADCLOSE, new XMLPlayerCadClose());
            AddStatement(XMLX.Element.CHOICE, new XMLPlayerChoice());
            AddStatement(XMLX.Element.COMMENT, new XMLPlayerComment());
            AddStatement(XMLX.Element.DESKTOP, new XMLPlayerDesktop());
            AddStatement(XMLX.Element.DIALOG, new XMLPlayerDialog());
            AddStatement(XMLX.Element.DISPLAYTABLECOLUMN, new XMLPlayerDisplayTableColumn());
            AddStatement(XMLX.Element.DOCSKIP, new XMLPlayerDocSkip());
            AddStatement(XMLX.Element.EDITOR, new XMLPlayerEditor());
            AddStatement(XMLX.Element.FILECHOOSER, new XMLPlayerFileChooser());
            AddStatement(XMLX.Element.FORMEDITORALTCLICK, new XMLPlayerFormEditorAltClick());
            AddStatement(XMLX.Element.FORMEDITORCLEARGRIDSELECTION, new XMLPlayerFormEditorGridSelect());
            AddStatement(XMLX.Element.FORMEDITORCLEARKEEPCOLSELECTION, new XMLPlayerFormEditorGridSelect());
            AddStatement(XMLX.Element.FORMEDITORCLEARKEEPROWSELECTION, new XMLPlayerFormEditorGridSelect());
            AddStatement(XMLX.Element.FORMEDITORFIXEDCOLUMNWIDTH, new XMLPlayerFormEditorFixedSize());
            AddStatement(XMLX.Element.FORMEDITORFIXEDROWHEIGHT, new XMLPlayerFormEditorFixedSize());
            AddStatement(XMLX.Element.FORMEDITORGRIDTABLEHEIGHT, new XMLPlayerFormEditorResize());
            AddStatement(XMLX.Element.FORMEDITORGRIDTABLEWIDTH, new XMLPlayerFormEditorResize());
            AddStatement(XMLX.Element.FORMEDITORHORIZONTALMARGIN, new XMLPlayerFormEditorMargin());
            AddStatement(XMLX.Element.FORMEDITORMOVETOCELL, new XMLPlayerFormEditorMoveWidget());
            AddStatement(XMLX.Element.FORMEDITORMOVEWIDGET, new XMLPlayerFormEditorMoveWidget());
            AddStatement(XMLX.Element.FORMEDITORRESIZEHEIGHT, new XMLPlayerFormEditorResize());
            AddStatement(XMLX.Element.FORMEDITORRESIZEWIDTH, new XMLPlayerFormEditorResize());
            AddStatement(XMLX.Element.FORMEDITORSELECTGRIDCELLS, new XMLPlayerFormEditorGridSelect());
            AddStatement(XMLX.Element.FORMEDITORSELECTGRIDCOLUMN, new XMLPlayerFormEditorGridSelect());
            AddStatement(XMLX.Element.FORMEDITORSELECTGRIDCOLUMNADD, new XMLPlayerFormEditorGridSelect());
            AddStatement(XMLX.Element.FORMEDITORSELECTGRIDCOLUMNREMOVE, new XMLPlayerFormEditorGridSelect());
            AddStatement(XMLX.Element.FORMEDITORSELECTGRIDROW, new XMLPlayerFormEditorGridSelect());
            AddStatement(XMLX.Element.FORMEDITORSELECTGRIDROWADD, new XMLPlayerFormEditorGridSelect());
            AddStatement(XMLX.Element.FORMEDITORSELECTGRIDROWREMOVE, new XMLPlayerFormEditorGridSelect());
            AddStatement(XMLX.Element.FORMEDITORSELECTGRIDTABLE, new XMLPlayerFormEditorGridSelect());
            AddStatement(XMLX.Element.FORMEDITORSELECTWIDGET, new XMLPlayerFormEditorSelect());
            AddStatement(XMLX.Element.FORMEDITORSELECTWIDGETS, new XMLPlayerFormEditorSelect());
            AddStatement(XMLX.Element.FORMEDITORVERTICALMARGIN, new XMLPlayerFormEditorMargin());
            AddStatement(XMLX.Element.FORMEDITORWIDGETHEIGHT, new XMLPlayerFormEditorWidgetSize());
            AddStatement(XMLX.Element.FORMEDITORWIDGETWIDTH, new XMLPlayerFormEditorWidgetSize());
            AddStatement(XMLX.Element.FORMSECTIONCOLLAPSE, new XMLPlayerFormSection());
            AddStatement(XMLX.Element.FORMSECTIONEXPAND, new XMLPlayerFormSection());
            AddStatement(XMLX.Element.HIDE, new XMLPlayerSelect());
            AddStatement(XMLX.Element.METHODEDITORCODE, new XMLPlayerMethodEditorCode());
            AddStatement(XMLX.Element.MODELTREE, new XMLPlayerModelTree());
            AddStatement(XMLX.Element.MODELTREECLEAR, new XMLPlayerModelTree());
            AddStatement(XMLX.Element.MODELTREECOLLAPSE, new XMLPlayerModelTree());
            AddStatement(XMLX.Element.MODELTREEEXPAND, new XMLPlayerModelTree());
            AddStatement(XMLX.Element.MODELTREESELECT, new XMLPlayerModelTree());
            AddStatement(XMLX.Element.OPENMODEL, new XMLPlayerOpenModel());
            AddStatement(XMLX.Element.OPTION, new XMLPlayerOption());
            AddStatement(XMLX.Element.RUNTESTMETHOD, new XMLPlayerRunTestMethod());
            AddStatement(XMLX.Element.SAVEIMAGE, new XMLPlayerSaveImage());
            AddStatement(XMLX.Element.SAVEMODELFILE, new XMLPlayerSaveModelFile());
            AddStatement(XMLX.Element.SAVEMODELHISTORY, new XMLPlayerSaveModelHistory());
            AddStatement(XMLX.Element.SAVEMODELTHUMBNAIL, new XMLPlayerSaveModelThumbnail());
            AddStatement(XMLX.Element.SELECT, new XMLPlayerSelect());
            AddStatement(XMLX.Element.SELECTION, new XMLPlayerSelect());
            AddStatement(XMLX.Element.SHOW, new XMLPlayerSelect());
            AddStatement(XMLX.Element.STATE, new XMLPlayerState());
            AddStatement(XMLX.Element.TAB, new XMLPlayerTab());
            AddStatement(XMLX.Element.TABLE, new XMLPlayerTable());
            AddStatement(XMLX.Element.TABLECELLSETVALUE, new XMLPlayerTableCell());
            AddStatement(XMLX.Element.TABLECOLUMN, new XMLPlayerTableColumn());
            AddStatement(XMLX.Element.TABLEROW, new XMLPlayerTableRow());
            AddStatement(XMLX.Element.TEXT, new XMLPlayerText());
            AddStatement(XMLX.Element.TOOLBARCONTEXT, new XMLPlayerToolbarContext());
            AddStatement(XMLX.Element.TREE, new XMLPlayerTree());
            AddStatement(XMLX.Element.TREECLEAR, new XMLPlayerTree());
            AddStatement(XMLX.Element.TREECOLLAPSE, new XMLPlayerTree());
            AddStatement(XMLX.Element.TREEDELETE, new XMLPlayerTree());
            AddStatement(XMLX.Element.TREEEXPAND, new XMLPlayerTree());
            AddStatement(XMLX.Element.TREESELECT, new XMLPlayerTree());
            AddStatement(XMLX.Element.XFILE, new XMLPlayerXFile());
            AddStatement(XMLX.Element.XINFO, new XMLPlayerXInfo());
        }

        /// <summary>Adds support for an XML X-file player statement</summary>
        /// <param name="elem">the element type, see the XML X-file grammar</param>
        /// <param name="statement">the statement implemenation</param>
        public static void AddStatement(XMLX.Element elem, XMLPlayerStatement statement)
        {
            // Indexer assignment, so registering an element twice replaces the earlier statement
            // rather than throwing.
            statements[elem] = statement;
        }

        ///<summary>Standard Constructor</summary>
        public XMLPlayer(string filePath) : this(filePath, true, true)
        {
        }

        /// <summary>Constructor</summary>
        /// <param name="filePath">path to the X-file</param>
        /// <param name="loadPreHook">whether to prepend pre-hook files to player</param>
        /// <param name="loadPostHook">whether to append post-hook files to player</param>
        public XMLPlayer(string filePath, bool loadPreHook, bool loadPostHook)
        {
            this.filePath = filePath;

            // The main file is loaded first, so a missing or malformed file throws here, before
            // any hook is read.
            XDocument xmlDoc = XDocument.Load(filePath);
            rootElement = xmlDoc.Root;

            // Check reset option
            XAttribute resetAttrib = rootElement.Attribute(GetXMLXName("reset"));
            // startfile is only looked at when reset is present and parses as a Boolean; otherwise
            // doReset stays true and startAttrib stays null.
            XAttribute startAttrib = null;
            bool doReset;
            // Boolean.TryParse ignores case and surrounding whitespace: reset="False" gives
            // doReset false and lets startfile be read, while reset="no" falls back to true.
            if (resetAttrib == null || !Boolean.TryParse(resetAttrib.Value, out doReset))
                doReset = true;
            else 
            {
                // Get start file name, if any
                startAttrib = rootElement.Attribute(GetXMLXName("startfile"));
            }

            // Process hooks

            string preHook = null;
            if (loadPreHook) 
            {
                // A null result from GetHook means no pre-hook elements are merged.
                preHook = SystemUtil.GetHook(filePath, PREHOOK_SUFFIX);
                if (preHook != null)
                {
                    XDocument preDoc = XDocument.Load(preHook);
                    XElement preRoot = preDoc.Root;
                    // Copies the hook root's child elements, not the hook root itself, in front of
                    // the main root's first node, so they play before the file's own statements.
                    rootElement.FirstNode.AddBeforeSelf(preRoot.Elements().ToArray());
                }
            }

            string postHook = null;
            if (loadPostHook) 
            {
                postHook = SystemUtil.GetHook(filePath, POSTHOOK_SUFFIX);
                if (postHook != null)
                {
                    XDocument.Load(postHook);
                    XDocument postDoc = XDocument.Load(postHook);
                    XElement postRoot = postDoc.Root;
                    // Post-hook elements go after the main root's last node, so they play after
                    // the file's own statements; again only the hook root's children are copied.
                    rootElement.LastNode.AddAfterSelf(postRoot.Elements().ToArray());
                }
            }

            // Hook files cannot change Reset or StartFilename, because only the main root's
            // attributes were read and hooks contribute child elements only.
            Reset = doReset;

            if (!Reset && startAttrib != null)
            {
                // Check start file name, if any
                string trimVal;
                // StartFilename stays null unless reset was explicitly false and startfile holds
                // non-blank text; for example, startfile="  a.mdl " becomes "a.mdl".
                if ((trimVal = startAttrib.Value.Trim()).Length > 0)
                    StartFilename = trimVal;
            }
        }

        /// <summary>Whether to reset the model before playing the X-file</summary>
        public bool Reset { get; private set; }

        /// <summary>Start file name alternative to doing a reset</summary>
        public string StartFilename { get; private set; }

        /// <summary>Runs the X-file player</summary>
        public void RunX()
        {
            // A new context per call, so state such as Stop set during one run is not seen by the
            // next.
            XMLPlayerContext context = new XMLPlayerContext();

            currentElement = rootElement;
            try
            {
                ProcessElement(currentElement, context);
            }
            catch (Exception e)
            {
                // Not in batch mode?
                if (SystemUtil.GetProperty("cs.testrun") == null) 
                {
                    // Logging is skipped when the cs.testrun property is set; the exception is
                    // rethrown either way.
                    Logger.Log("ERROR: " + e.Message);
                    if (e.InnerException != null)
                        Logger.Log("ERROR: " + e.InnerException.Message);
                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        private void ProcessElement(XElement element, XMLPlayerContext context)
        {
            // Once STOP has set Stop, every later call returns at once, so remaining siblings and
            // children are skipped. Enclosing statements still get their onClose calls as the
            // recursion unwinds.
            if (context.Stop)
                return;

            currentElement = element;

            // Dispatch an XML element matching above instructions

            XMLX.Element x;
            try
            {
                // Only the local name is matched, so the namespace is not considered. Any lookup
                // failure becomes an ArgumentException naming the element, and the original
                // exception is not kept as the inner exception.
                x = XMLX.GetElement(element.Name.LocalName);
            }
            catch (Exception)
            {
                throw new ArgumentException("Found no XML player statement corresponding to " + element.Name + @".");
            }

            switch (x)
            {
                // Sets Stop and turns off output saving on the X-file's info, which dereferences
                // this.x directly.
                case XMLX.Element.STOP:
                    // Stop
                    context.Stop = true;
                    // Disable output from now on, we are also orderd not to save report files
                    this.x.getXInfo().SaveOutput = false;
                    break;
                // The skipped element's children are counted but never processed.
                case XMLX.Element.SKIP:
                {
                    // Skip
                    
                    // Count elements in skipped section
                    int count = element.Elements().Count();

                    // Log comment and element count
                    XAttribute commentAttrib = element.Attribute(GetXMLXName("comment"));
                    string comment = commentAttrib != null ? commentAttrib.Value : null;

                    if (comment != null || !SystemUtil.GetProperty("cs.tdebugdocxml", "false").ToLowerInvariant().Equals("false")) 
                    {
                        string outputLog = null;
                        if (comment == null || comment.Length == 0)
                            outputLog = @"<!-- Skipping " + count + @" XML-X elements. -->";
                        else
                            outputLog = @"<!-- Skipping " + count + @" XML-X elements: " + comment + @" -->";

                        this.x.logToConsole(outputLog);
                    }
                    break;
                }
                // FirstAttribute != LastAttribute holds only with two or more attributes: both are
                // null with none and the same object with one. So a dialog with no children and at
                // most one attribute is ignored entirely, run and onClose included.
                case XMLX.Element.DIALOG:
                    // Do any statements apply to the dialog statement?
                    if (element.HasElements || element.FirstAttribute != element.LastAttribute)
                    {
                        XMLPlayerStatement statement = statements[x];
                        statement.setX(this.x);
                        statement.run(element, context);

                        // Children are processed between run and onClose, the same bracketing as
                        // the default case.
                        foreach (XElement elme in element.Elements())
                            ProcessElement(elme, context);

                        statement.onClose(element, context);
                    }
                    // Else ignore the dialog statement
                    break;
                // The statements[x] lookup throws KeyNotFoundException for an element known to
                // XMLX but never registered through AddStatement.
                default:
                    // Handle element

                    XMLPlayerStatement statementh = statements[x];
                    // The shared statement is pointed at this player's X before each run, since
                    // the same instance serves every player.
                    statementh.setX(this.x);

                    switch (x) 
                    {
                        // These three get run only: their child elements are not dispatched and
                        // onClose is not called.
                        case XMLX.Element.COMMENT:
                        case XMLX.Element.EDITOR:
                        case XMLX.Element.METHODEDITORCODE:
                            // Call without processing child elements
                            statementh.run(element, context);
                            break;
                        default:
                            statementh.run(element, context);

                            // Recursion is depth-first, so a nested statement finishes, including
                            // its onClose, before its next sibling starts.
                            foreach (XElement elme in element.Elements())
                                ProcessElement(elme, context);

                            statementh.onClose(element, context);
                            break;
                    }
                    break;
            }
        }

        /// <summary>Sets the X-file to play commands for</summary>
        /// <param name="x">the X-fle</param> 
        public void SetX(X x)
        {
            // Replaces the X used by later dispatches; each statement receives it again on its
            // next run.
            this.x = x;
        }

        /// <summary>Gets the X-file the player is currently playing commands for</summary>
        /// <returns>the X-file</returns>
        public X GetX()
        {
            return x;
        }

        /// <summary>Gets the error message to show the user when an error has occurred</summary>
        /// <returns>the message</returns>
        public string GetErrorMessage() 
        {
            // Uses currentElement as the last ProcessElement call left it; after a normal run that
            // is the last element processed, not an error site.
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            if (currentElement == null)
                buf.AppendLine("Error occurred while processing XML X-file statement.");
            else 
            {
                buf.AppendLine(@"Error occurred while processing XML X-file statement:");
                // Rebuilds only the start tag: <tab tag="t1"/> prints as   <tab tag="t1"/>, with
                // attribute values written as-is. Children are not printed, and the closing is >
                // when the element has child elements and /> otherwise.
                buf.Append(@"  <").Append(currentElement.Name);
                foreach (XAttribute attrib in currentElement.Attributes())
                    buf.Append(@" " + attrib.Name + @"=""" + attrib.Value + @"""");
                buf.Append(currentElement.HasElements ? @">" : @"/>");
            }

            return buf.ToString();
        }
    }
}
