/*
 * Performs desktop operations and also records them as documentation commands. Most overrides call
 * the base implementation and then, inside Player.Execute, build an XDocGenCommand named after the
 * operation, attach its arguments with CommunicationUtil.AddObjectArguments and run it through
 * MainWindow.CommandManager. startX sends a "Start" command carrying the output file path, and
 * saveOutput sends a "Finish" command, so operations are recorded between those two calls. Three
 * overrides record before the base call: modelTree, deleteTableColumn, and action, which records
 * both before and after it. Some overrides skip recording for calls that are not user actions or
 * depending on system properties.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using IxteTia;
using IxteTia.XFiles;
using Rennetor.Command;
using RallaVik;
using IxteTia.Bridge;
using Communication.Util;

namespace IxteTia.XFiles
{
    /// <summary>
    /// A subclass of the XDesktop class for the Documentation server. The methods of this class records commands in an X-file (.xml) upon executing them on the XPlayer.
    /// </summary>
    public class XDocGen : XDesktop
    {

        /// <summary>
        /// The tag of the desktop (window) that is currently activated.
        /// </summary>
        private string currentActiveDesktop = "mainwindow";

        public XDocGen(MainWindow mainWindow) : base(mainWindow) { }

        /// <summary>
        /// Returns this recording instance, so objects built from getDesktop(), such as the dialog
        /// in dialog(), work against it and not a plain XDesktop.
        /// </summary>
        public override XDesktop getDesktop()
        {
            return this;
        }

        /// <summary>
        /// The base call always runs, but a comment is recorded only when the tag differs from the
        /// last one seen. currentActiveDesktop starts as "mainwindow", so switching to "mainwindow"
        /// first records nothing, and a second switch to the same tag is ignored.
        /// </summary>
        public override void setActiveDesktop(string tag)
        {
            base.setActiveDesktop(tag);
            if (currentActiveDesktop == tag)
            {
                return;
            }

            currentActiveDesktop = tag;

            // Falls back to the tag itself when no matching window has a Window as its MainView.
            string title = tag;

            Player.Execute(delegate()
            {
                // If several windows carry the same XTag, the last matching Window's title wins.
                foreach (MainWindow window in App.DesktopApplication.WindowManager)
                {
                    if (window.XTag == tag)
                    {
                        Window w = window.MainView as Window;
                        if (w != null)
                            title = w.Title;
                    }
                }
            });
            // The recorded text uses the resolved title, e.g. a window titled "Results" gives
            // "Switch to the Results desktop.".
            comment("Switch to the " + title + " desktop.");
        }

        /// <summary>
        /// Builds the output path as directory, separator, info.Name and ".xml". For example,
        /// directory "out" and name "demo" give "out/demo.xml" on Unix and "out\demo.xml" on
        /// Windows. The directory is created first if it is missing.
        /// </summary>
        public override void startX()
        {
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "Start");

                char fileSep = Path.DirectorySeparatorChar;

                XInfo info = getXInfo();
                string parentFolder = info.getDocXMLOutputDirectory();

                //Check if the directory exists, and if not then create it.
                if (!Directory.Exists(parentFolder))
                {
                    // A failure to create the directory surfaces as an Exception naming the
                    // folder, so the Start command is never run.
                    try
                    {
                        Directory.CreateDirectory(parentFolder);
                    }
                    catch (Exception)
                    {
                        throw new Exception("Failed to create directory for storing DocXML file: " + parentFolder + ".");
                    }
                }

                //Create the file path for storing the DocXML file.
                string filepath = parentFolder + fileSep + info.Name + ".xml";
                command.AddParameter("DocXMLFilePath", filepath);

                // The Start command carries the file path as its "DocXMLFilePath" parameter.
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// If property cs.tsave equals "false" in any letter case, the method returns at once, and
        /// neither the Finish command nor base.saveOutput runs. Otherwise Finish runs while X
        /// recording is held. The finally block resumes recording and calls base.saveOutput even
        /// when Finish throws.
        /// </summary>
        public override void saveOutput()
        {
            if (SystemUtil.GetProperty("cs.tsave", "true").ToLowerInvariant().Equals("false"))
            {
                return;
            }

            try
            {

                // Turn off recording of X file
                holdXRecording();

                Player.Execute(delegate()
                {
                    XDocGenCommand command = new XDocGenCommand(MainWindow, "Finish");
                    MainWindow.CommandManager.Run(command);
                });
            }
            finally
            {
                // Restore the recording of X file.
                resumeXRecording();

                // Say bye bye
                base.saveOutput();
            }
        }

        /// <summary>
        /// Creates the XDialogDocGen and records a "dialog" command with the tag. It then waits on
        /// the handle before returning the dialog.
        /// </summary>
        public override XDialog dialog(string tag)
        {
            XDialog dialog = null;
            // Created signaled, so the later WaitOne returns at once unless the handle has been
            // reset in the meantime.
            ManualResetEvent waitHandle = new ManualResetEvent(true);
            Player.Execute(delegate()
            {
                dialog = new XDialogDocGen(tag, getDesktop(), waitHandle);

                XDocGenCommand command = new XDocGenCommand(MainWindow, "dialog");
                CommunicationUtil.AddObjectArguments(command, tag);
                MainWindow.CommandManager.Run(command);
            });

            // Need to make sure the XDialogDocGen has set up the
            // preactioncall or postactioncall before the execution continues.
            waitHandle.WaitOne(10000);

            return dialog;
        }
        
        public override void action(string actionTag)
        {
            // Forwards with a null context. The two shorter overloads both end in the
            // three-argument version.
            action(actionTag, null);
        }

        public override void action(string actionTag, string context)
        {
            action(actionTag, context, null);
        }
        
        /// <summary>
        /// Brackets the base action with a "preActionCall" record before it and a "postActionCall"
        /// record after it. If the base action throws, only the pre record exists.
        /// </summary>
        internal override void action(string actionTag, string context, string menuContext)
        {
            Player.Execute(delegate()
            {
                AddActionInstruction(actionTag, context, menuContext, true);
            });

            base.action(actionTag, context, menuContext);

            Player.Execute(delegate()
            {
                AddActionInstruction(actionTag, context, menuContext, false);
            }); 
        }

        /// <summary>
        /// Null context and menu context become empty strings, so the command always gets four
        /// arguments. For example, action("save") records ("save", "", "", "preActionCall").
        /// </summary>
        private void AddActionInstruction(string actionTag, string context, string menuContext, bool isPreActionCall)
        {
            XDocGenCommand command = new XDocGenCommand(MainWindow, "action");
            string callInstructionTag = isPreActionCall ? "preActionCall" : "postActionCall";
            CommunicationUtil.AddObjectArguments(command, actionTag, context != null ? context : "", menuContext != null ? menuContext : "", callInstructionTag);
            MainWindow.CommandManager.Run(command);
        }

        /// <summary>
        /// The base comment runs first; the same text, type and attr are then recorded as a
        /// "comment" command.
        /// </summary>
        public override void comment(string text, string type, string attr)
        {
            // Comments directly on command level does not synchronize or 
            // split *.docxml files in a correct way. They should be added
            // inside <pre> tags when extracting the x-file into the model-file.
            base.comment(text, type, attr);
            
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "comment");
                CommunicationUtil.AddObjectArguments(command, text, type, attr);
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Only inserted images are recorded. The array from the base call is returned unchanged in
        /// every case.
        /// </summary>
        public override string[] docMainAxisImage(string filename, string sizeLabel, bool graphicsOnly, string thumbnail, bool insert, bool zoomExtents, bool recordOnly)
        {
            string[] imageFilesToDocument = base.docMainAxisImage(filename, sizeLabel, graphicsOnly, thumbnail, insert, zoomExtents, recordOnly);
            // Record the action only if we insert the image.
            if (insert)
            {
                string recordFilename = filename;
                // If pngs were written, record the png since in that case we
                // are no longer interested in the original image, only the
                // splitted up pngs.
                // (This position in the code is not the most suitable, perhaps,
                // but it is hard to get at the filename node otherwise.)
                if (imageFilesToDocument.Length > 0)
                {
                    // Treats the first returned entry as the new extension and drops both the
                    // directory and the old extension. For example, "dir/plot.tif" with first
                    // entry "png" records "plot.png".
                    recordFilename = Path.GetFileNameWithoutExtension(filename) + "." + imageFilesToDocument[0];
                }
                // SkipDoc is saved, set to false while the command runs, and restored in finally,
                // even if recording throws.
                bool skipDoc = MainWindow.SkipDoc;
                try
                {
                    MainWindow.SkipDoc = false;
                    Player.Execute(delegate()
                    {
                        XDocGenCommand command = new XDocGenCommand(MainWindow, "docMainAxisImage");
                        CommunicationUtil.AddObjectArguments(command, recordFilename, sizeLabel);
                        MainWindow.CommandManager.Run(command);
                    });
                }
                finally
                {
                    MainWindow.SkipDoc = skipDoc;
                }
            }

            return imageFilesToDocument;
        }

        /// <summary>
        /// The model is always opened; only calls marked as user actions are recorded, after the
        /// open.
        /// </summary>
        public override void openModel(string filePath, bool isUserAction, bool inApplicationLibrary)
        {
            base.openModel(filePath, isUserAction, inApplicationLibrary);

            if (!isUserAction)
            {
                return;
            }

            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "openModel");
                CommunicationUtil.AddObjectArguments(command, filePath, isUserAction, inApplicationLibrary);
                MainWindow.CommandManager.Run(command);
            });
        }

        // modelTree MUST be handled differently as it might be called
        // as unrecorded actions when saving a file.  
        public override void modelTree(params string[] tags)
        {
            // Unlike most neighbouring overrides, this records before the base call.
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "modelTree");
                // The cast to object passes the whole array as a single argument. Without it, a
                // string[] would bind as the params array itself and each tag would become a
                // separate argument.
                CommunicationUtil.AddObjectArguments(command, (object)tags);
                MainWindow.CommandManager.Run(command);
            });

            base.modelTree(tags);
        }

        /// <summary>
        /// Records after the base expand, with the entity tag as the only argument.
        /// </summary>
        public override void expandTree(string modelEntityTag)
        {
            base.expandTree(modelEntityTag);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "expandTree");
                CommunicationUtil.AddObjectArguments(command, modelEntityTag);
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Mirror of expandTree, recorded as "collapseTree".
        /// </summary>
        public override void collapseTree(string modelEntityTag)
        {
            base.collapseTree(modelEntityTag);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "collapseTree");
                CommunicationUtil.AddObjectArguments(command, modelEntityTag);
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// A null targetAxis is omitted rather than recorded as null, so the command has two
        /// arguments instead of three. The same pattern is used by every select, confirm and
        /// selectAndConfirm overload below.
        /// </summary>
        public override void select(string[] objects, bool confirm, string targetAxis)
        {
            base.select(objects, confirm, targetAxis);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "select");
                if (targetAxis != null)
                {
                    CommunicationUtil.AddObjectArguments(command, objects, confirm, targetAxis);
                }
                else
                {
                    CommunicationUtil.AddObjectArguments(command, objects, confirm);
                }
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Records the objects and, when present, the target axis under "confirm".
        /// </summary>
        public override void confirm(string[] objects, string targetAxis)
        {
            base.confirm(objects, targetAxis);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "confirm");
                if (targetAxis != null)
                {
                    CommunicationUtil.AddObjectArguments(command, objects, targetAxis);
                }
                else
                {
                    CommunicationUtil.AddObjectArguments(command, objects);
                }
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Both name arrays are recorded as separate arguments, in select-then-confirm order.
        /// </summary>
        public override void selectAndConfirm(string[] select, string[] confirm, string targetAxis)
        {
            base.selectAndConfirm(select, confirm, targetAxis);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "selectAndConfirm");
                if (targetAxis != null)
                {
                    CommunicationUtil.AddObjectArguments(command, select, confirm, targetAxis);
                }
                else
                {
                    CommunicationUtil.AddObjectArguments(command, select, confirm);
                }
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Same "select" command name as the name-based overload; the leading edim and the jagged
        /// array tell the recordings apart.
        /// </summary>
        public override void select(int edim, string[][] objects, bool confirm, string targetAxis)
        {
            base.select(edim, objects, confirm, targetAxis);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "select");
                if (targetAxis != null)
                {
                    CommunicationUtil.AddObjectArguments(command, edim, objects, confirm, targetAxis);
                }
                else
                {
                    CommunicationUtil.AddObjectArguments(command, edim, objects, confirm);
                }
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// This select records no confirm flag, only the objects and an optional axis.
        /// </summary>
        public override void select(string[][] objects, string targetAxis)
        {
            base.select(objects, targetAxis);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "select");
                if (targetAxis != null)
                {
                    CommunicationUtil.AddObjectArguments(command, objects, targetAxis);
                }
                else
                {
                    CommunicationUtil.AddObjectArguments(command, objects);
                }
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Jagged-array confirm; edim is recorded first.
        /// </summary>
        public override void confirm(int edim, string[][] objects, string targetAxis)
        {
            base.confirm(edim, objects, targetAxis);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "confirm");
                if (targetAxis != null)
                {
                    CommunicationUtil.AddObjectArguments(command, edim, objects, targetAxis);
                }
                else
                {
                    CommunicationUtil.AddObjectArguments(command, edim, objects);
                }
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Records eDim, the selection and the confirmation arrays, plus the axis when it is not
        /// null.
        /// </summary>
        public override void selectAndConfirm(int eDim, string[][] select, string[][] confirm, string targetAxis)
        {
            base.selectAndConfirm(eDim, select, confirm, targetAxis);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "selectAndConfirm");
                if (targetAxis != null)
                {
                    CommunicationUtil.AddObjectArguments(command, eDim, select, confirm, targetAxis);
                }
                else
                {
                    CommunicationUtil.AddObjectArguments(command, eDim, select, confirm);
                }
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Domain-number variant of select; the int array is recorded as given.
        /// </summary>
        public override void select(int edim, int[] domains, bool confirm, string targetAxis)
        {
            base.select(edim, domains, confirm, targetAxis);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "select");
                if (targetAxis != null)
                {
                    CommunicationUtil.AddObjectArguments(command, edim, domains, confirm, targetAxis);
                }
                else
                {
                    CommunicationUtil.AddObjectArguments(command, edim, domains, confirm);
                }
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Domain-number confirm, with edim leading the arguments.
        /// </summary>
        public override void confirm(int edim, int[] domains, string targetAxis)
        {
            base.confirm(edim, domains, targetAxis);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "confirm");
                if (targetAxis != null)
                {
                    CommunicationUtil.AddObjectArguments(command, edim, domains, targetAxis);
                }
                else
                {
                    CommunicationUtil.AddObjectArguments(command, edim, domains);
                }
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Domain-number selectAndConfirm; argument order follows the parameter order.
        /// </summary>
        public override void selectAndConfirm(int edim, int[] select, int[] confirm, string targetAxis)
        {
            base.selectAndConfirm(edim, select, confirm, targetAxis);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "selectAndConfirm");
                if (targetAxis != null)
                {
                    CommunicationUtil.AddObjectArguments(command, edim, select, confirm, targetAxis);
                }
                else
                {
                    CommunicationUtil.AddObjectArguments(command, edim, select, confirm);
                }
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Hides entities by number. Each hide and show overload below records after the base call,
        /// using its own arguments without reordering.
        /// </summary>
        public override void hide(int edim, int[] entities)
        {
            base.hide(edim, entities);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "hide");
                CommunicationUtil.AddObjectArguments(command, edim, entities);
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Counterpart of hide by entity number, recorded as "show".
        /// </summary>
        public override void show(int edim, int[] entities)
        {
            base.show(edim, entities);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "show");
                CommunicationUtil.AddObjectArguments(command, edim, entities);
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Name-based hide; only the object array is recorded.
        /// </summary>
        public override void hide(string[] objects)
        {
            base.hide(objects);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "hide");
                CommunicationUtil.AddObjectArguments(command, objects);
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Name-based show; only the object array is recorded.
        /// </summary>
        public override void show(string[] objects)
        {
            base.show(objects);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "show");
                CommunicationUtil.AddObjectArguments(command, objects);
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Jagged-array hide, recorded with edim first.
        /// </summary>
        public override void hide(int edim, string[][] objects)
        {
            base.hide(edim, objects);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "hide");
                CommunicationUtil.AddObjectArguments(command, edim, objects);
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Jagged-array show, recorded with edim first.
        /// </summary>
        public override void show(int edim, string[][] objects)
        {
            base.show(edim, objects);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "show");
                CommunicationUtil.AddObjectArguments(command, edim, objects);
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// The context is always applied. It is recorded only when property
        /// cs.trecordtoolbarcontext equals "true" in any letter case, and the default is "false".
        /// </summary>
        public override void setToolbarContext(string name)
        {
            base.setToolbarContext(name);

            string recordToolbarContext = SystemUtil.GetProperty(
                "cs.trecordtoolbarcontext", "false");

            if (recordToolbarContext.ToLowerInvariant().Equals("true"))
            {
                Player.Execute(delegate()
                {
                    XDocGenCommand command = new XDocGenCommand(MainWindow, "setToolbarContext");
                    CommunicationUtil.AddObjectArguments(command, name);
                    MainWindow.CommandManager.Run(command);
                });
            }
        }

        /// <summary>
        /// Records the window tag and menu tag after the base refresh.
        /// </summary>
        public override void refreshMenuInLocalToolbar(string windowTag, string menuTag)
        {
            base.refreshMenuInLocalToolbar(windowTag, menuTag);

            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "refreshMenuInLocalToolbar");
                CommunicationUtil.AddObjectArguments(command, windowTag, menuTag);
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Records the window tag and action name after the base window action.
        /// </summary>
        public override void windowAction(string windowTag, string actionName)
        {
            base.windowAction(windowTag, actionName);
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "windowAction");
                CommunicationUtil.AddObjectArguments(command, windowTag, actionName);
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// The response is always applied through the base call; only user actions are recorded,
        /// with all five arguments including the flag.
        /// </summary>
        public override void setFileChooserResponse(string openOrSave, string filename, string directoryType, string localDirectoryPath, bool isUserAction)
        {
            base.setFileChooserResponse(openOrSave, filename, directoryType, localDirectoryPath, isUserAction);
            
            if (!isUserAction)
            {
                return;
            }

            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "setFileChooserResponse");
                CommunicationUtil.AddObjectArguments(command, openOrSave, filename, directoryType, localDirectoryPath, isUserAction);
                MainWindow.CommandManager.Run(command);
            });
        }

        public override void setFileChooserResponse(string openOrSave, string filename, string directoryType, string localDirectoryPath)
        {
            // Calls without the flag are treated as user actions and therefore recorded.
            setFileChooserResponse(openOrSave, filename, directoryType, localDirectoryPath, true);
        }

        /// <summary>
        /// Short form without directory details. It is recorded with three arguments and only for
        /// user actions.
        /// </summary>
        public override void setFileChooserResponse(string openOrSave, string filename, bool isUserAction)
        {
            base.setFileChooserResponse(openOrSave, filename, isUserAction);
            
            if (!isUserAction)
            {
                return;
            }

            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "setFileChooserResponse");
                CommunicationUtil.AddObjectArguments(command, openOrSave, filename, isUserAction);
                MainWindow.CommandManager.Run(command);
            });
        }

        public override void setFileChooserResponse(string openOrSave, string filename)
        {
             // Defaults to a user action, so the response is recorded.
             setFileChooserResponse(openOrSave, filename, true);
        }

        /// <summary>
        /// Records before the base call deletes the column, so the command is recorded even if the
        /// deletion then fails.
        /// </summary>
        public override void deleteTableColumn(string widgetTag, int colIndex)
        {
            Player.Execute(delegate()
            {
                XDocGenCommand command = new XDocGenCommand(MainWindow, "deleteTableColumn");
                CommunicationUtil.AddObjectArguments(command, widgetTag, colIndex);
                MainWindow.CommandManager.Run(command);
            });
            base.deleteTableColumn(widgetTag, colIndex);
        }
    }
}
