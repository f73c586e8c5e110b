/*
 * Base type for the command classes here. It gives each instance a process-wide unique ID, records
 * its CommandType, and collects named parameters, each flattened to a string array, plus a list of
 * attachment tags. ToCommandString turns that state into one XML element. Subclasses change how a
 * command is sent through virtual members for blocking, API status, dispose handling, connection
 * closing and attachment bytes. Before sending, CommandIsSendable can drop a command if a dispose
 * was already sent or if an error came after it was enqueued, and CommandProcessed runs an
 * optional one-shot callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Rennetor.CommunicationUtil;
using Rennetor.NData;
using System.Threading;
using Rennetor.Communication;

namespace Rennetor.Command
{
    public class BridgeCommand {
        protected const string DESKTOPTAG = "DesktopTag";
        /// <summary>
        /// Shared by all instances and incremented atomically in the constructor, so the first
        /// command gets ID 1 and commands built concurrently on different threads never get the
        /// same ID.
        /// </summary>
        private static int nextID;

        /// <summary>
        /// Each member name, through ToString, becomes the type attribute of the XML, so renaming a
        /// member changes what is sent.
        /// </summary>
        public enum CommandType {
            ABORTEDCONNECT,
            ACTIVATEVIEW,
            ADDRECORDING,
            APIMETHOD,
            APITESTMETHOD,
            APIUTILMETHOD,
            APPENDLOG,
            AUTHENTICATE,
            CADADDIN,
            CADADDINRESPONSE,
            CADOPERATIONREPLY,
            CLEARCONFLICTS,
            CLIPBOARDRESPONSE,
            CLIPBOARDIMAGERESPONSE,
            CLOSEALLTEMPORARYVIEWS,
            CODECOMPILATION,
            CODECOMPLETION,
            CODETOOLTIP,
            CONFLICTNOTREQUEST,
            CONFLICTREFRESH,
            CONNECT,
            CONNECTFINALIZED,
            DESKTOP,
            DIALOGRESPONSE,
            DISCONNECTGRAPHICS,
            DISPOSE,
            DOCUMENTATIONSERVERSTARTED,
            DOWNLOADMODELS,
            DRAGDROP,
            EXIT,
            FILETRANSFER,
            FORMEDITOR,
            FORMEDITORDOUBLECLICK,
            FORMEDITORGRIDCHANGE,
            FORMEDITORLEAVEGRID,
            FORMEDITORGRIDSELECT,
            FORMEDITORCENTER,
            FORMEDITORSKETCH,
            GETACTIONSTATE,
            GETCONTEXTHELP,
            GETCONTEXTMENU,
            GETPREFERENCE,
            GETSECTION,
            GETTEXTFIELD,
            GETWIDGET,
            GOTOMETHOD,
            GOTOPANE,
            HIDEDIALOGVIEW,
            INITIALIZE,
            INITIALIZE_BASIC,
            INITIALIZE_GRAPHICS,
            INITIALIZE_PREFS,
            INITIALIZE_SYSTEM_PROPS,
            INITX,
            KEYBOARDACCELERATOR,
            LEAVEFULLWINDOWMODE,
            LISTITERATORCSHARP,
            METHODEDITOR,
            METHODEDITOROPEN,
            METHODEDITORUNDOCHANGE,
            METHODPARAMINFO,
            MIFWRITER,
            MODELDATA,
            MODELREPLACED,
            NEWSECONDARYWINDOW,
            OPENCLOSEVIEW,
            OPENLOGFILE,
            OPENMODEL,
            PARSE,
            PERSPECTIVE,
            PREFSERRORCHECK,
            POSTINITIALIZE,
            POSTINITIALIZE_BASIC,
            PROGRESS,
            REFRESHHELP,
            RENDERERMESSAGE,
            RENDERERCANVASMESSAGE,
            RESPONSE,
            RESUMELICCONNREEST,
            UPDATEDESKTOPMENU,
            RUNACTION,
            RUNTESTMETHOD,
            SAVEONLICCONNLOST,
            SAVEPREFERENCES,
            SCREENSIZE,
            SERVICE,
            SETCONTEXT,
            SETEXPANDED,
            SETPREFERENCE,
            TESTGUI,
            TESTRUNAPPLICATION,
            TESTUTIL,
            VIEWSHOWN,
            WIDGETCHANGE,
            WIDGETDATA,
            WIDGETDISPLAYTABLECHANGE,
            WIDGETFOCUS,
            WIDGETKEY,
            WIDGETMOUSE,
            WIDGETTABLECHANGE,
            WIDGETTREECHANGE,
            WINDOWSIZE,
            XDATA,
            XDOCGEN,
            XPLAYER,
            XREFRESHSECTIONMENU,
            XREFRESHWIDGETMENU,
            XSELECT,
            XSHOWHIDE,
            XTCDATA
        }

        public int CommandID { get; private set; }
        public CommandType CommandName { get; protected set; }
        /// <summary>
        /// Returns a fresh array on each call, so changing the result does not alter the command's
        /// own attachment list.
        /// </summary>
        public String[] Attachments { get { return attachments.ToArray(); } }
        public CommandAnswer Answer { get; set; }
        /// <summary>
        /// Zero unless a subclass sets it, and it is not written into the XML built by
        /// ToCommandString.
        /// </summary>
        public int MessageMergeId { get; protected set; }
        public IRunAndWaitResponder Responder { get; set; }
        public List<string> BlockedDesktops { get; set; }
        /// <summary>
        /// Not set anywhere in this class; CommandIsSendable compares it with the last error time
        /// to decide whether an error happened after enqueueing.
        /// </summary>
        internal DateTime EnqueueTimeStamp { get; set; }
        public Action AfterProcessedAction { get; set; }
        /// <summary>
        /// Set, together with revertAction, only through NoSendAfterError; while false, the
        /// error-time check in CommandIsSendable is skipped.
        /// </summary>
        private bool noSendAfterError = false;
        private Action revertAction;

        public virtual bool WillOpenNewDesktop { get { return false; } }

        /// <summary>
        /// Maps a parameter name to its values. Dictionary.Add throws ArgumentException on a
        /// repeated name, so each name can be added only once per command across all AddParameter
        /// overloads.
        /// </summary>
        private Dictionary<string, String[]> parameters = new Dictionary<string, String[]>();
        private List<string> attachments = new List<string>();

        public BridgeCommand(CommandType commandType) {
            CommandID = Interlocked.Increment(ref nextID);
            CommandName = commandType;
            MessageMergeId = 0;

        }

        /// <summary>
        /// A null value is stored as a one-element array holding null, and ToCommandString writes
        /// that as an empty string element.
        /// </summary>
        public BridgeCommand AddParameter(String parameter, String value) {
            parameters.Add(parameter, new String[] { value });
            return this;
        }

        /// <summary>
        /// A null array becomes an empty one, so the parameter element is still written, only with
        /// no string children.
        /// </summary>
        public BridgeCommand AddParameter(String parameter, String[] value) {
            if (value == null) {
                value = new String[0];
            }
            parameters.Add(parameter, value);
            return this;
        }

        /// <summary>
        /// Flattens a jagged array into one list: the row count, then each row's length (-1 for a
        /// null row), then the elements of the non-null rows in order. For example, {{"a","b"},
        /// null, {}} gives "3","2","-1","0","a","b", which lets the receiver rebuild the rows and
        /// tell a null row from an empty one.
        /// </summary>
        public BridgeCommand AddParameter(String parameter, String[][] value) {
            if (value == null) {
                value = new String[0][];
            }
            var values = new List<String>();
            values.Add(value.Length.ToString());
            for(var i=0; i<value.Length; i++) {
                values.Add((value[i] != null ? value[i].Length : -1).ToString());
            }
            for (var i = 0; i < value.Length; i++) {
                if (value[i] != null) {
                    for (var j = 0; j < value[i].Length; j++) {
                        values.Add(value[i][j]);
                    }
                }
            }
            parameters.Add(parameter, values.ToArray());
            return this;
        }

        /// <summary>
        /// Same layout as the jagged string overload, with each int written with ToString.
        /// </summary>
        public BridgeCommand AddParameter(string parameter, int[][] value) {
            if (value == null) {
                value = new int[0][];
            }
            var values = new List<String>();
            values.Add(value.Length.ToString());
            for (var i = 0; i < value.Length; i++) {
                values.Add((value[i] != null ? value[i].Length : -1).ToString());
            }
            for (var i = 0; i < value.Length; i++) {
                if (value[i] != null) {
                    for (var j = 0; j < value[i].Length; j++) {
                        values.Add(value[i][j].ToString());
                    }
                }
            }
            parameters.Add(parameter, values.ToArray());
            return this;
        }

        /// <summary>
        /// Same layout again; values use the invariant culture, so 1.5 is written as "1.5" whatever
        /// the local decimal separator is.
        /// </summary>
        public BridgeCommand AddParameter(string parameter, double[][] value) {
            if (value == null) {
                value = new double[0][];
            }
            var values = new List<String>();
            values.Add(value.Length.ToString());
            for (var i = 0; i < value.Length; i++) {
                values.Add((value[i] != null ? value[i].Length : -1).ToString());
            }
            for (var i = 0; i < value.Length; i++) {
                if (value[i] != null) {
                    for (var j = 0; j < value[i].Length; j++) {
                        values.Add(value[i][j].ToString(System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            }
            parameters.Add(parameter, values.ToArray());
            return this;
        }

        /// <summary>
        /// Same layout; ToLower turns bool's "True"/"False" into "true"/"false", matching the
        /// single-bool overload.
        /// </summary>
        public BridgeCommand AddParameter(string parameter, bool[][] value) {
            if (value == null) {
                value = new bool[0][];
            }
            var values = new List<String>();
            values.Add(value.Length.ToString());
            for (var i = 0; i < value.Length; i++) {
                values.Add((value[i] != null ? value[i].Length : -1).ToString());
            }
            for (var i = 0; i < value.Length; i++) {
                if (value[i] != null) {
                    for (var j = 0; j < value[i].Length; j++) {
                        values.Add(value[i][j].ToString().ToLower());
                    }
                }
            }
            parameters.Add(parameter, values.ToArray());
            return this;
        }

        /// <summary>
        /// Three-level arrays use a nested, interleaved layout: the plane count, then for each
        /// plane its row count, followed for each row by its length (-1 for null) and then that
        /// row's values. For example, {{{1.5, 2}, null}} gives "1","2","2","1.5","2","-1".
        /// </summary>
        public BridgeCommand AddParameter(string parameter, double[][][] Vals) {
            if (Vals == null) {
                Vals = new double[0][][];
            }
            var values = new List<String>();
            values.Add(Vals.Length.ToString());
            for (var i = 0; i < Vals.Length; i++) {
                var Val_i = Vals[i];
                values.Add(Val_i.Length.ToString());
                for (var j = 0; j < Val_i.Length; j++) {
                    values.Add(Val_i[j] != null ? Val_i[j].Length.ToString() : (-1).ToString());
                    if (Val_i[j] != null) {
                        for (var k = 0; k < Val_i[j].Length; k++) {
                            values.Add(Val_i[j][k].ToString(System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                }
            }
            parameters.Add(parameter, values.ToArray());
            return this;
        }

        /// <summary>
        /// Null gives an empty array; otherwise the conversion to strings is left to
        /// CsArrayUtil.toString.
        /// </summary>
        public BridgeCommand AddParameter(String parameter, double[] value) {
            String[] values;
            if (value == null) {
                values = new String[0];
            } else {
                values = RallaVik.CsArrayUtil.toString(value);
            }
            parameters.Add(parameter, values);
            return this;
        }

        public BridgeCommand AddParameter(String parameter, double value) {
            // The invariant culture keeps '.' as the decimal separator, as in the array overloads.
            parameters.Add(parameter, new String[] { value.ToString(System.Globalization.CultureInfo.InvariantCulture) });
            return this;
        }

        public BridgeCommand AddParameter(String parameter, bool value) {
            // Literal lowercase text, matching what the bool array overloads write.
            parameters.Add(parameter, new String[] { value ? "true" : "false" });
            return this;
        }

        public BridgeCommand AddParameter(String parameter, int value) {
            parameters.Add(parameter, new String[] { value.ToString() });
            return this;
        }

        public BridgeCommand AddParameter(string parameter, int[] value) {
            String[] values;
            if (value == null) {
                values = new String[0];
            } else {
                values = RallaVik.CsArrayUtil.toString(value);
            }
            parameters.Add(parameter, values);
            return this;
        }

        public BridgeCommand AddParameter(string parameter, bool[] value) {
            String[] values;
            if (value == null) {
                values = new String[0];
            } else {
                values = RallaVik.CsArrayUtil.toString(value);
            }
            parameters.Add(parameter, values);
            return this;
        }

        /// <summary>
        /// Only the tag is stored here. The number of tags goes into the attachments attribute, and
        /// the bytes for each tag come later from GetAttachmentBlock.
        /// </summary>
        public BridgeCommand AddAttachment(String tag) {
            attachments.Add(tag);
            return this;
        }

        /// <summary>
        /// The default throws, so any subclass that calls AddAttachment must override this to
        /// return the bytes for a tag.
        /// </summary>
        public virtual byte[] GetAttachmentBlock(String tag, int blockSize) {
            throw new NotImplementedException("Commands having attachments must override this method.");
        }

        /// <summary>
        /// Builds a RENNETOR element with type, commandID, blocking and attachments attributes, and
        /// one child per parameter, named after the parameter, holding one string child per value.
        /// Parameter names must therefore be valid XML names, or XName creation throws. The
        /// blocking attribute comes from the virtual IsBlocking, so overrides show up here.
        /// </summary>
        public String ToCommandString() {
            XElement command = new XElement("RENNETOR",
                    new XAttribute("type", CommandName.ToString()),
                    new XAttribute("commandID", CommandID),
                    new XAttribute("blocking", IsBlocking()),
                    new XAttribute("attachments", attachments.Count),
                        from c in parameters
                        select new XElement(
                                c.Key,
                                from v in c.Value
                                select new XElement("string",
                                        v
                                    )
                            )
                );

            return command.ToString();
        }

        /// <summary>
        /// Marks the command to be dropped instead of sent if an error is recorded after it was
        /// enqueued; the given action runs when that drop happens.
        /// </summary>
        public void NoSendAfterError(Action revertAction) {
            noSendAfterError = true;
            this.revertAction = revertAction;
        }

        /// <summary>
        /// Runs AfterProcessedAction at most once: it is cleared after it runs, so a second call
        /// does nothing.
        /// </summary>
        internal void CommandProcessed() {
            if (AfterProcessedAction != null) {
                AfterProcessedAction();
                AfterProcessedAction = null;
            }
        }

        /// <summary>
        /// The dispose check comes first, so a command that is ignored after dispose is dropped
        /// without running revertAction. In the error check, a command enqueued at t=5 with the
        /// last error at t=7 is dropped and reverted. An error at or before t=5 leaves the command
        /// sendable.
        /// </summary>
        public virtual Boolean CommandIsSendable(bool disposeCommandSent, DateTime lastErrorTime) {
            if (disposeCommandSent && IgnoreAfterDispose()) {
                return false;
            }
            if (noSendAfterError && DateTime.Compare(lastErrorTime, EnqueueTimeStamp) > 0) {
                if (revertAction != null) {
                    // Any exception from revertAction is swallowed, so the method still returns
                    // false.
                    try {
                        revertAction();
                    }
                    catch (Exception) {
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Written as the blocking attribute; true unless a subclass overrides it.
        /// </summary>
        public virtual bool IsBlocking() {
            return true;
        }

        public virtual bool IsAPICommand() {
            return false;
        }

        /// <summary>
        /// When this returns true, CommandIsSendable reports false once a dispose command has been
        /// sent.
        /// </summary>
        public virtual bool IgnoreAfterDispose() {
            return false;
        }

        public virtual void AfterServerBusyHook() {
            // Does nothing by default
        }
        public virtual Boolean ClosesConnection() {
            return false;
        }
    }

}
